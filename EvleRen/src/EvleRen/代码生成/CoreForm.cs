/*
 * Declares the message kinds, the contract a content form hosted by FrmMain implements, and
 * smaller edit and save contracts. ICoreForm exposes a shared toolbar, text and message inputs,
 * Exe entry points and a DataChanged flag checked before Save. A region marked as unused holds two
 * plain structs for interop and ranges.
 */
using System;
using ICSharpCode.TextEditor.Document;
using DevExpress.XtraBars;
using EvleRen.ILEngine;
using System.Windows.Forms;
using EvleRen.ProjectManage;
using ICSharpCode.TextEditor;

namespace EvleRen.代码生成
{
    public enum MessageType
    {
        /// <summary>
        /// Starting at 1 makes TemplateFileOpen 2 and so on through WebPageOpen 9, so no member has
        /// the value 0.
        /// </summary>
        ExploreOpen = 1,//打开资源管理
        TemplateFileOpen,//打开模板文件
        TemplateChangeView,//模板视图变更
        TemplateManagerOpen,//打开模板管理器
        EntityDefinitionOpen,//打开实体定义实体
        EntityUsed,//实体使用
        EntityCreate,//实体创建
        CsFileOpen,//C#编辑器打开
        WebPageOpen,//Web页打开
    }

    /// <summary>
    /// 主体内容接口
    /// </summary>
    public interface ICoreForm
    {
        Bar publicbar { get; set; }

        string SendText { get; set; }

        BaseMessage Message { set; }

        void Exe();
        void Exe(FrmMain frm);


        bool DataChanged { get; }
        void Save();
    }

    /// <summary>
    /// 编辑接口
    /// </summary>
    interface IEdit
    {
        void Cut();

        void Copy();

        void Paste();

        void Undo();
        void Delete();
    }

    /// <summary>
    /// 保存接口
    /// </summary>
    interface ISave
    {
        bool NeedSave { get;}
        void Save();
    }


    #region 不用的系统功能
   

    public struct COPYDATASTRUCT
    {
        //传递参数说明
        //dwData:            要传递的长整数，就是一个单纯的数值
        //cbData:            要传递数据块的长度
        //*lpdata:            要传递数据块的指针
        public IntPtr dwData;
        public int cbData;
        /// <summary>
        /// Marshals lpData as a pointer to a null-terminated ANSI string, and cbData carries the
        /// length of that data block.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public string lpData;
    }

    struct Group
    {
        public int Start;
        public int End;
    }


    #endregion

   
}
