using System.Drawing;
using System.Windows.Forms;
using Obsalin.Controls;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBusinesslistPh
    {
        private System.ComponentModel.IContainer components = null;
        private Panel PanelTop;
        private SplitContainer Split;
        private Panel PanelBrowser;
        private TabControl TabGrids;
        private TabPage TabLog;
        private TabPage TabResult;
        private UILabel LblCategory;
        private UIComboBox Category;
        private UILabel LblLimitResults;
        private UIComboBox LimitResults;
        private UILabel LblSaveToList;
        private UIComboTreeView SaveToList;
        private UISymbolButton BtnAddList;
        private UISymbolButton BtnRefreshList;
        private UICheckBox IsDebug;
        private UICheckBox IsLoadImages;
        private UISymbolButton BtnProses;
        private UISymbolButton BtnContinue;
        private UISymbolButton BtnOtherOptions;
        private UISymbolButton BtnActions;
        private UISymbolButton BtnExportToExcel;
        private UILinkLabel LinkLabelSetting;
        private UIButton LeadButton;
        private UIButton BtnRelogin;
        private UIProcessBar Progres;
        private UILabel Waiting;
        private GridView<Log> Log;
        private GridView<Lead> Result;
        private Timer TimerWaiting;
        private Timer timerSaveSetting;
        private Timer timerSaveToDb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            PanelTop = new Panel { Dock = DockStyle.Top, Height = 110 };
            Split = new SplitContainer { Dock = DockStyle.Fill };
            PanelBrowser = new Panel { Dock = DockStyle.Fill };
            TabGrids = new TabControl { Dock = DockStyle.Fill };
            TabLog = new TabPage("Log");
            TabResult = new TabPage("Result");
            LblCategory = new UILabel { Text = "Category", Location = new Point(8, 10), AutoSize = true };
            Category = new UIComboBox { Name = "Category", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 6), Width = 220 };
            LblLimitResults = new UILabel { Text = "Limit", Location = new Point(320, 10), AutoSize = true };
            LimitResults = new UIComboBox { Name = "LimitResults", Location = new Point(370, 6), Width = 80, Text = "10" };
            LblSaveToList = new UILabel { Text = "Save to list", Location = new Point(460, 10), AutoSize = true };
            SaveToList = new UIComboTreeView { Name = "SaveToList", Location = new Point(550, 4), Size = new Size(220, 60) };
            BtnAddList = new UISymbolButton { Name = "BtnAddList", Text = "+", Location = new Point(775, 4), Width = 30 };
            BtnRefreshList = new UISymbolButton { Name = "BtnRefreshList", Text = "Refresh", Location = new Point(810, 4), Width = 70 };
            IsDebug = new UICheckBox { Name = "IsDebug", Text = "Debug", Location = new Point(8, 40), AutoSize = true };
            IsLoadImages = new UICheckBox { Name = "IsLoadImages", Text = "Load images", Location = new Point(90, 40), AutoSize = true };
            BtnProses = new UISymbolButton { Name = "BtnProses", Text = "Start", Location = new Point(8, 72), Width = 90 };
            BtnContinue = new UISymbolButton { Name = "BtnContinue", Text = "Continue", Location = new Point(104, 72), Width = 90, Visible = false };
            BtnOtherOptions = new UISymbolButton { Name = "BtnOtherOptions", Text = "Options", Location = new Point(200, 72), Width = 80 };
            BtnActions = new UISymbolButton { Name = "BtnActions", Text = "Actions", Location = new Point(286, 72), Width = 80 };
            BtnExportToExcel = new UISymbolButton { Name = "BtnExportToExcel", Text = "Excel", Location = new Point(372, 72), Width = 70, Visible = false };
            LinkLabelSetting = new UILinkLabel { Name = "LinkLabelSetting", Text = "Settings", Location = new Point(460, 76), AutoSize = true };
            LeadButton = new UIButton { Name = "LeadButton", Text = "Partner leads", Location = new Point(550, 72), Width = 110 };
            BtnRelogin = new UIButton { Name = "BtnRelogin", Text = "Re-login", Location = new Point(666, 72), Width = 80 };
            Progres = new UIProcessBar { Name = "Progres", Location = new Point(760, 76), Width = 150, Visible = false };
            Waiting = new UILabel { Name = "Waiting", Text = "Loading", Location = new Point(920, 76), AutoSize = true };
            Log = new GridView<Log> { Name = "Log", Dock = DockStyle.Fill };
            Result = new GridView<Lead> { Name = "Result", Dock = DockStyle.Fill };
            TimerWaiting = new Timer(components) { Interval = 400, Enabled = true };
            timerSaveSetting = new Timer(components) { Interval = 5000 };
            timerSaveToDb = new Timer(components) { Interval = 5000 };

            LimitResults.Items.AddRange(new object[] { "10", "50", "100", "500", "∞" });
            PanelTop.Controls.AddRange(new Control[] { LblCategory, Category, LblLimitResults, LimitResults, LblSaveToList, SaveToList,
                BtnAddList, BtnRefreshList, IsDebug, IsLoadImages, BtnProses, BtnContinue, BtnOtherOptions, BtnActions,
                BtnExportToExcel, LinkLabelSetting, LeadButton, BtnRelogin, Progres, Waiting });
            TabLog.Controls.Add(Log);
            TabResult.Controls.Add(Result);
            TabGrids.TabPages.Add(TabLog);
            TabGrids.TabPages.Add(TabResult);
            Split.Panel1.Controls.Add(PanelBrowser);
            Split.Panel2.Controls.Add(TabGrids);
            Controls.Add(Split);
            Controls.Add(PanelTop);

            Category.TextChanged += Category_TextChanged;
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnRefreshList.Click += BtnRefreshList_Click;
            LinkLabelSetting.LinkClicked += LinkLabelSetting_LinkClicked;
            LeadButton.Click += LeadButton_Click;
            BtnRelogin.Click += BtnRelogin_ClickAsync;
            TimerWaiting.Tick += TimerWaiting_Tick;
            timerSaveSetting.Tick += timerSaveSetting_Tick;
            timerSaveToDb.Tick += timerSaveToDb_Tick;
            Load += FrmBusinesslistPh_Load;

            ClientSize = new Size(1100, 650);
            Split.SplitterDistance = 600;
            Name = "FrmBusinesslistPh";
            Text = "Businesslist.ph";
        }
    }
}
