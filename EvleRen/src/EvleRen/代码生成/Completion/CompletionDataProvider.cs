/*
 * Feeds the template editor's completion window. GenerateCompletionData builds the list and
 * remembers which opener was typed, and InsertAction later uses that opener to insert the chosen
 * entry, so GenerateCompletionData must run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EvleRen.ProjectManage;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Gui.CompletionWindow;

namespace EvleRen.代码生成.Completion
{
    /// <summary>
    /// 模板编辑器的自动完成: {% 之后列出模板语言的关键字, {%= 之后列出系统变量, 两处都列出快捷词
    /// </summary>
    public class CompletionDataProvider : ICompletionDataProvider
    {
        static readonly string[] Keywords = { "foreach", "if", "when", "case", "otherwise", "end", "define", "function", "call", "var", "const", "include" };
        static readonly string[] Values = { "$count", "$pos", "$split", "SYSNAME", "SYSNAMESPACE", "NAMESPACE", "SYSDESC", "SYSPATH", "SYSARCHITECTURE", "SYSCREATEDATE", "SYSVERSION", "SYSCONN", "SYSDBTYPE", "DATE", "DATETIME" };

        private ImageList imageList;
        private string preSelection;
        private int defaultIndex;
        public bool InsertSpace;
        private string opener;

        public ImageList ImageList { get { return imageList; } set { imageList = value; } }
        public string PreSelection { get { return preSelection; } set { preSelection = value; } }
        public int DefaultIndex { get { return defaultIndex; } set { defaultIndex = value; } }

        public ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped)
        {
            opener = charTyped == '=' ? "{%=" : "{%";
            List<ICompletionData> ls = new List<ICompletionData>();
            // Only '=' selects the variables, and any other typed character lists the keywords.
            // Both lists show and insert the same text.
            foreach (string s in charTyped == '=' ? Values : Keywords)
                ls.Add(new CompletionData(s, s));
            // Shortcut words come from the project settings and are added in both cases, shown by
            // Name and inserting Value1; entries named "-" are skipped.
            foreach (ShortcutWord sw in ProjectHelper.Instance.GetALLShortcutWord())
                if (sw.Name != "-")
                    ls.Add(new CompletionData(sw.Name, sw.Value1));
            return ls.ToArray();
        }

        /// <summary>
        /// 快捷词的文本已带{%或{%=时, 去掉已经输入的部分
        /// </summary>
        public bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key)
        {
            string text = ((CompletionData)data).Value;
            // For example, after "{%=" a value "{%=SYSNAME%}" inserts "SYSNAME%}", while a value
            // without the opener goes in unchanged.
            if (text.StartsWith(opener))
                text = text.Substring(opener.Length);
            if (InsertSpace)
                text += " ";
            textArea.Document.Insert(insertionOffset, text);
            return true;
        }

        class CompletionData : ICompletionData
        {
            string text;
            public string Value;

            public CompletionData(string text, string value)
            {
                this.text = text;
                Value = value;
            }

            /// <summary>
            /// Every entry uses image 0 of ImageList.
            /// </summary>
            public int ImageIndex { get { return 0; } }
            public string Text { get { return text; } }
        }
    }
}
