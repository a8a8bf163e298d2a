// Stand-in for the host program's start: it does the host's part and no more. It creates the
// account and the menu form, builds the plug-in with new AppPlugin(account, frmMenu), shows its
// PluginForm() and calls Start(); closing the window calls Stop(). Given a site data file, it
// first starts the site stand-in at the address of the setting UrlUtama.
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Obsalin.Models.Facebook;
using Obsalin.Site;

namespace Obsalin
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0) new SiteServer(File.ReadAllText(args[0])).Start(ConfigurationManager.AppSettings["UrlUtama"]);
            var menu = new FrmMenu();
            menu.Show();
            var plugin = Launch(new Account { Code = "demo", Id = "1" }, menu);
            Application.Run(plugin.PluginForm());
        }

        public static AppPlugin Launch(Account account, FrmMenu menu)
        {
            var plugin = new AppPlugin(account, menu);
            var window = plugin.PluginForm();
            window.Text = plugin.Name();
            window.FormClosed += (s, e) => plugin.Stop();
            window.Show();
            plugin.Start();
            return plugin;
        }
    }
}
