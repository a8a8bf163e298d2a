// Stand-in for Sunny.UI (not served here): its controls as thin subclasses of the WinForms ones,
// its forms with the ask / warning dialogs and the edit form's OK button, the message tip, the
// style names and BaseConfig<T>.Current. Only the members the plug-in calls.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Blue, Orange, Red, Green }

    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        private static T current;
        public static T Current => current ??= new T();
    }

    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UILinkLabel : LinkLabel { }
    /// <summary>Its text follows the chosen item, and each choice raises TextChanged.</summary>
    public class UIComboBox : ComboBox
    {
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnTextChanged(e);
        }
    }
    public class UICheckBox : CheckBox { }
    public class UITabControl : TabControl { }
    public class UIButton : Button { }
    public class UISymbolButton : Button { }
    public class UIProcessBar : ProgressBar { }

    /// <summary>A drop-down of checkable tree nodes; its text names the checked nodes.</summary>
    public class UIComboTreeView : UserControl
    {
        private readonly TreeView Tree = new TreeView { CheckBoxes = true, Dock = DockStyle.Fill };

        public UIComboTreeView()
        {
            Controls.Add(Tree);
        }

        public TreeNodeCollection Nodes => Tree.Nodes;

        public override string Text
        {
            get => string.Join("; ", Obsalin.TreeviewHelper.Descendants(Nodes).Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }

    /// <summary>The dialog behind ShowAskDialog and ShowWarningDialog.</summary>
    public class UIMessageForm : Form
    {
        public readonly Button BtnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        public readonly Button BtnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIMessageForm(string title, string message, bool ask, UIStyle style)
        {
            Text = title;
            ClientSize = new Size(420, 160);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = style == UIStyle.Orange ? Color.Moccasin : SystemColors.Control;
            Controls.Add(new Label { Text = message, Location = new Point(12, 12), Size = new Size(396, 90) });
            BtnOK.Location = new Point(ask ? 220 : 320, 115);
            BtnCancel.Location = new Point(320, 115);
            Controls.Add(BtnOK);
            if (ask) Controls.Add(BtnCancel);
            AcceptButton = BtnOK;
        }
    }

    public class UIForm : Form
    {
        public bool ShowAskDialog(string title, string message, UIStyle style, bool showMask)
        {
            using var dialog = new UIMessageForm(title, message, true, style);
            return dialog.ShowDialog() == DialogResult.OK;
        }

        public void ShowWarningDialog(string message)
        {
            using var dialog = new UIMessageForm("", message, false, UIStyle.Orange);
            dialog.ShowDialog();
        }
    }

    /// <summary>A dialog with OK and Cancel at its foot; IsOK tells which closed it. As on Windows, an OK
    /// handler that sets DialogResult back to None keeps the dialog open: Mono closes a modal form as soon
    /// as its result is set, so OK sets this form's own result and closes after the form's handlers.</summary>
    public class UIEditForm : UIForm
    {
        protected UIButton btnOK = new UIButton { Name = "btnOK", Text = "OK" };
        protected UIButton btnCancel = new UIButton { Name = "btnCancel", Text = "Cancel" };
        protected Panel pnlBtm = new Panel { Dock = DockStyle.Bottom, Height = 45 };

        public bool IsOK => base.DialogResult == DialogResult.OK;

        public new DialogResult DialogResult { get; set; }

        public UIEditForm()
        {
            btnOK.Location = new Point(10, 8);
            btnCancel.Location = new Point(100, 8);
            pnlBtm.Controls.Add(btnOK);
            pnlBtm.Controls.Add(btnCancel);
            Controls.Add(pnlBtm);
            StartPosition = FormStartPosition.CenterScreen;
            btnOK.Click += (s, e) => DialogResult = DialogResult.OK;
            btnCancel.Click += (s, e) => base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>Adds the closing OK handler after those of the form's own.</summary>
        protected override void OnLoad(EventArgs e)
        {
            btnOK.Click += (s, a) => { if (DialogResult == DialogResult.OK) base.DialogResult = DialogResult.OK; };
            base.OnLoad(e);
        }

        /// <summary>Applies the style's colours to the form.</summary>
        public void Render()
        {
            BackColor = Color.White;
            pnlBtm.BackColor = Color.AliceBlue;
        }
    }

    public static class UIMessageTip
    {
        /// <summary>Shows the text in a small window that closes itself after the delay (a second when not above zero).</summary>
        public static void ShowOk(string text, int delay = 1000, Control owner = null, object style = null, bool floating = false)
        {
            var tip = new Form
            {
                Text = "OK",
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(260, 50),
                TopMost = true,
            };
            tip.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            var timer = new Timer { Interval = delay > 0 ? delay : 1000 };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
            timer.Start();
        }
    }
}
