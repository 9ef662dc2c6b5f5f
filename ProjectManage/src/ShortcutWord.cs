/*
 * Plain serializable shortcut-word record, stored as a list in shortcutword.xml.
 */
using System;

namespace ProjectManage
{
    [Serializable ]
   public class ShortcutWord
    {
       
            public string Type = string.Empty;
            public string Name = string.Empty;
            public string Value1 = string.Empty;
            public string Value2 = string.Empty;

    }
}
