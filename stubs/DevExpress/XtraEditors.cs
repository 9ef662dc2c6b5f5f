// Stand-in for the vendor's DevExpress.XtraEditors controls, which are not served here. Written from
// the program's callers only: each editor is the plain WinForms control it looks like, and its
// Properties object passes the settings the callers make on to that control.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor keeps a Properties object that holds its owning control. TextEdit keeps
    /// EditValue and Text in step through OnTextChanged. A button added to a ButtonEdit's
    /// Properties.Buttons reaches AddButton through the ItemList callback, which docks a plain
    /// WinForms button at the editor's right.
    /// </summary>
    public class XtraForm : Form
    {
        /// <summary>Kept apart from the form's own, so the designers' pixel layout stands unscaled
        /// whatever the fonts of this machine measure (their fixed ClientSizes would clip it).</summary>
        public new AutoScaleMode AutoScaleMode { get; set; }
    }

    public class SimpleButton : Button { }

    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public LabelControl()
        {
            AutoSize = true;
        }

        /// <summary>
        /// Appearance is only stored here: its Font and BackColor never reach the label, unlike
        /// DevExpress, where LabelControl draws with them.
        /// </summary>
        public AppearanceObject Appearance { get { return appearance; } }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public AppearanceObject Appearance { get { return appearance; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A text box whose EditValue and Text stay in step.</summary>
    public class TextEdit : TextBox
    {
        private object editValue;
        protected RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                string text = Convert.ToString(value);
                if (Text != text)
                    Text = text;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Text != Convert.ToString(editValue))
            {
                editValue = Text;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
        }
    }

    /// <summary>A text box with a button at its right for each EditorButton; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            properties = new RepositoryItemButtonEdit(this);
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        internal void AddButton(EditorButton button)
        {
            Button b = new Button();
            // The button shows a plain "v" or "..." caption where DevExpress draws a glyph for the
            // kind.
            b.Text = button.Kind == ButtonPredefines.Combo ? "v" : "...";
            b.Dock = DockStyle.Right;
            b.Width = 22;
            b.Cursor = Cursors.Default;
            b.Click += delegate
            {
                if (ButtonClick != null)
                    ButtonClick(this, new ButtonPressedEventArgs(button));
            };
            Controls.Add(b);
        }
    }

    /// <summary>An editable drop-down list; Properties.Items is its list.</summary>
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox properties;

        public ComboBoxEdit()
        {
            properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get { return properties; } }
    }

    /// <summary>A check box whose Checked follows EditValue.</summary>
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties;

        public CheckEdit()
        {
            properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && Convert.ToBoolean(value); }
        }
    }

    /// <summary>A progress bar; Position is kept within Properties.Minimum..Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar properties;

        public ProgressBarControl()
        {
            properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get { return properties; } }

        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Ellipsis,
        Combo
    }

    public enum BorderStyles
    {
        Default,
        Simple,
        Office2003
    }

    public enum PopupBorderStyles
    {
        Default,
        Style3D
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; those that show are passed on to the editor that owns them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        protected readonly Control owner;

        public RepositoryItem() { }

        internal RepositoryItem(Control owner)
        {
            this.owner = owner;
        }

        public string Name { get; set; }
        /// <summary>
        /// AutoHeight and Name are only stored and nothing in this stub reads them, unlike
        /// DevExpress, where AutoHeight sizes the editor.
        /// </summary>
        public bool AutoHeight { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool readOnly;
        private char passwordChar;

        public RepositoryItemTextEdit() { }
        internal RepositoryItemTextEdit(Control owner) : base(owner) { }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                TextBox box = owner as TextBox;
                if (box != null)
                    box.ReadOnly = value;
            }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set
            {
                passwordChar = value;
                TextBox box = owner as TextBox;
                if (box != null)
                    box.PasswordChar = value;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly ItemList<EditorButton> buttons;

        internal RepositoryItemButtonEdit(Control owner) : base(owner)
        {
            buttons = new ItemList<EditorButton>(delegate(EditorButton b)
            {
                ButtonEdit edit = owner as ButtonEdit;
                if (edit != null)
                    edit.AddButton(b);
            });
        }

        public ItemList<EditorButton> Buttons { get { return buttons; } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox.ObjectCollection items;

        internal RepositoryItemComboBox(ComboBox owner) : base(owner)
        {
            items = owner.Items;
        }

        public ComboBox.ObjectCollection Items { get { return items; } }
        /// <summary>
        /// PopupBorderStyle is only stored, so the drop-down keeps the ComboBox's own border.
        /// </summary>
        public PopupBorderStyles PopupBorderStyle { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal RepositoryItemCheckEdit(Control owner) : base(owner) { }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum;
        private int maximum = 100;

        public RepositoryItemProgressBar() { }
        internal RepositoryItemProgressBar(ProgressBar owner) : base(owner) { }

        internal event EventHandler Changed;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; Apply(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; Apply(); }
        }

        private void Apply()
        {
            ProgressBar bar = owner as ProgressBar;
            if (bar != null)
            {
                bar.Minimum = minimum;
                bar.Maximum = maximum;
            }
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
