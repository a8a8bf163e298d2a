/*
 * Wraps one account as a plugin: the constructor builds a worker form and a template form that
 * holds it, and the lifecycle methods forward to the worker.
 */
using Obsalin.Models.Facebook;
using Obsalin.Shared;
using System.Threading.Tasks;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;

        public readonly FrmBusinesslistPh FrmPlugin;
        public readonly FrmTemplate FrmTemplate;

        public AppPlugin(Account account, dynamic frmMenu)
        {
            this.Account = account;
            this.FrmPlugin = new FrmBusinesslistPh(account, frmMenu);
            // Must follow the previous line, since FrmTemplate takes the FrmPlugin instance.
            this.FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }


        public string Name()
        {
            // Joins Code, SContents.插件 and Id with no separator.
            return $"{Account.Code}{SContents.插件}{Account.Id}";
        }

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public async Task Start()
        {
            FrmPlugin.Start();
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
            FrmPlugin.ResetCount();
        }
    }
}
