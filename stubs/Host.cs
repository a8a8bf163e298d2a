// Stand-in for the host program's own types that the plug-in compiles against: the account,
// the plug-in contract, the host's text constants, the template form that holds a plug-in's form,
// the base form of plug-in forms, the menu form that shows a count beside each account, and the
// host's App (open forms to translate, debug output). Only what src/ calls is here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin.Models.Facebook;
using Sunny.UI;

namespace Obsalin.Models.Facebook
{
    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
    }
}

namespace Obsalin.Shared
{
    public interface IPlugin2
    {
        string Name();
        FrmTemplate PluginForm();
        Task Start();
        void Stop();
        void ResetCount();
    }

    public static class SContents
    {
        public const string 插件 = "-Plugin-";
    }

    /// <summary>The host's window around a plug-in's working form.</summary>
    public class FrmTemplate : Form
    {
        public FrmTemplate(Account account, dynamic frmMenu, Form form)
        {
            Text = account.Code;
            ClientSize = new System.Drawing.Size(1100, 700);
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            Controls.Add(form);
            form.Show();
        }
    }
}

namespace Obsalin
{
    /// <summary>The host's base of plug-in forms: the account and the menu the form works for.</summary>
    public class FrmWithCallBack : UIForm
    {
        public Account Account;
        public dynamic FrmMenu;

        /// <summary>Picks the Indonesian or the English text by the UI language.</summary>
        public string LRS(string id, string en)
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "id" ? id : en;
        }
    }

    /// <summary>The host's menu: a line per account, with the count a plug-in shows beside it.</summary>
    public class FrmMenu : Form
    {
        public readonly Dictionary<string, string> Badges = new Dictionary<string, string>();
        public readonly Dictionary<string, string> LastUse = new Dictionary<string, string>();
        private readonly ListBox Accounts = new ListBox { Dock = DockStyle.Fill };

        public FrmMenu()
        {
            Text = "Menu";
            Controls.Add(Accounts);
        }

        public void DisplayBadgeCount(Account account, string count)
        {
            Badges[account.Id] = count;
            Accounts.Items.Clear();
            foreach (var badge in Badges) Accounts.Items.Add($"{badge.Key}  [{badge.Value}]");
        }

        public void CheckUpdateAccount(Account account, string tool)
        {
            LastUse[account.Id] = $"{tool} {DateTime.Now:s}";
        }
    }

    public static class CsDebug
    {
        public const string AppProjName = "Obsalin";
    }

    public static class App
    {
        /// <summary>Forms open for translation; a form leaves the list when it closes.</summary>
        public static readonly OpenForms TranslateForms = new OpenForms();

        public static string DebugFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "debug.log");

        public static void Debug(string message)
        {
            File.AppendAllText(DebugFile, $"{DateTime.Now:s} {message}{Environment.NewLine}");
        }

        public class OpenForms : List<Form>
        {
            public new void Add(Form form)
            {
                base.Add(form);
                form.FormClosed += (s, e) => Remove(form);
            }
        }
    }
}
