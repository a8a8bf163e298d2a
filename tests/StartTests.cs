using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Controls;
using Obsalin.Shared;
using Sunny.UI;
using Xunit;
using static Obsalin.Tests.Harness;

namespace Obsalin.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheFormInTheWindowTheReadyLogAndTheStoresLists() => Run(() =>
        {
            var menu = new FrmMenu();
            var plugin = Launch(menu);
            var form = plugin.FrmPlugin;
            Assert.Same(plugin.PluginForm(), form.Parent);
            Assert.Equal("acc" + SContents.插件 + "1", plugin.Name());
            Assert.Contains(Get<GridView<Log>>(form, "Log").Datas, l => l.Message == BaseConfig<TranslationTexts>.Current.ReadyToStart);
            var nodes = Get<UIComboTreeView>(form, "SaveToList").Nodes.Cast<TreeNode>();
            Assert.Equal(new[] { "L1:Manila", "L2:Cebu" }, nodes.Select(n => n.Name + ":" + n.Text));
            Assert.True(Get<Button>(form, "BtnProses").Enabled);

            plugin.ResetCount();
            Assert.Equal("0", menu.Badges["1"]);
            plugin.PluginForm().Close();
            Assert.True(form.IsDisposed);
        });
    }
}
