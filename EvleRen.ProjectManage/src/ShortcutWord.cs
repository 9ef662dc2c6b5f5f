/*
 * Plain serializable holder of a type, a name and two string values, all defaulting to empty.
 */
using System;

namespace EvleRen.ProjectManage
{
    [Serializable()]
    public class ShortcutWord
    {
        public string Type=string.Empty;
        public string Name=string.Empty;
        public string Value1 = string.Empty;
        public string Value2 = string.Empty;
        public ShortcutWord()
        {
        }
    }
}
