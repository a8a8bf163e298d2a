using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBusinesslistPhSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TabSettings = new UITabControl { Name = "TabSettings", Dock = DockStyle.Fill };
            TabOptions = new TabPage { Name = "TabOptions" };
            TabFilters = new TabPage { Name = "TabFilters" };
            LblLogin = new UILabel { Name = "LblLogin", Location = new Point(10, 10), AutoSize = true };
            LblUsername = new UILabel { Name = "LblUsername", Location = new Point(20, 38), Size = new Size(90, 20) };
            Username = new UITextBox { Name = "Username", Location = new Point(120, 35), Width = 200 };
            LblPassword = new UILabel { Name = "LblPassword", Location = new Point(20, 66), Size = new Size(90, 20) };
            Password = new UITextBox { Name = "Password", Location = new Point(120, 63), Width = 200, UseSystemPasswordChar = true };
            LblOptions = new UILabel { Name = "LblOptions", Location = new Point(10, 100), AutoSize = true };
            IsSaveOnlyHasPhone = new UICheckBox { Name = "IsSaveOnlyHasPhone", Location = new Point(20, 125), Width = 330 };
            LblPhoneFormat = new UILabel { Name = "LblPhoneFormat", Text = "Phone format", Location = new Point(20, 158), Size = new Size(90, 20) };
            PhoneFormat = new UIComboBox { Name = "PhoneFormat", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 155), Width = 200 };
            LblFilterPhoneInitial = new UILabel { Name = "LblFilterPhoneInitial", Text = "Phone initials", Location = new Point(20, 190), Size = new Size(90, 20) };
            FilterPhoneInitial = new UITextBox { Name = "FilterPhoneInitial", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(120, 187), Size = new Size(120, 90) };
            FilterPhoneInitialInfo = new UILabel { Name = "FilterPhoneInitialInfo", Location = new Point(250, 187), Size = new Size(260, 90) };
            LblInterval = new UILabel { Name = "LblInterval", Location = new Point(10, 290), AutoSize = true };
            LblIntervalList = new UILabel { Name = "LblIntervalList", Location = new Point(20, 318), Size = new Size(90, 20) };
            IntervalListMin = new UITextBox { Name = "IntervalListMin", Location = new Point(120, 315), Width = 50 };
            LblIntervalListTo = new UILabel { Name = "LblIntervalListTo", Text = "-", Location = new Point(175, 318), Size = new Size(12, 20) };
            IntervalListMax = new UITextBox { Name = "IntervalListMax", Location = new Point(190, 315), Width = 50 };
            LblSecond1 = new UILabel { Name = "LblSecond1", Location = new Point(250, 318), AutoSize = true };
            LblIntervalNextPage = new UILabel { Name = "LblIntervalNextPage", Location = new Point(20, 346), Size = new Size(90, 20) };
            IntervalNextPageMin = new UITextBox { Name = "IntervalNextPageMin", Location = new Point(120, 343), Width = 50 };
            LblIntervalNextPageTo = new UILabel { Name = "LblIntervalNextPageTo", Text = "-", Location = new Point(175, 346), Size = new Size(12, 20) };
            IntervalNextPageMax = new UITextBox { Name = "IntervalNextPageMax", Location = new Point(190, 343), Width = 50 };
            LblSecond2 = new UILabel { Name = "LblSecond2", Location = new Point(250, 346), AutoSize = true };
            LblIntervalDetail = new UILabel { Name = "LblIntervalDetail", Location = new Point(20, 374), Size = new Size(90, 20) };
            IntervalDetailMin = new UITextBox { Name = "IntervalDetailMin", Location = new Point(120, 371), Width = 50 };
            LblIntervalDetailTo = new UILabel { Name = "LblIntervalDetailTo", Text = "-", Location = new Point(175, 374), Size = new Size(12, 20) };
            IntervalDetailMax = new UITextBox { Name = "IntervalDetailMax", Location = new Point(190, 371), Width = 50 };
            LblSecond3 = new UILabel { Name = "LblSecond3", Location = new Point(250, 374), AutoSize = true };
            BtnReset = new UISymbolButton { Name = "BtnReset", Location = new Point(20, 410), Width = 150 };
            LblFilterUrls = new UILabel { Name = "LblFilterUrls", Location = new Point(10, 10), AutoSize = true };
            FilterUrls = new UITextBox { Name = "FilterUrls", Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 35), Size = new Size(490, 380) };

            PhoneFormat.Items.AddRange(new object[] { "International <+63>", "Local <0>" });
            TabOptions.Controls.AddRange(new Control[] { LblLogin, LblUsername, Username, LblPassword, Password, LblOptions,
                IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
                LblInterval, LblIntervalList, IntervalListMin, LblIntervalListTo, IntervalListMax, LblSecond1, LblIntervalNextPage,
                IntervalNextPageMin, LblIntervalNextPageTo, IntervalNextPageMax, LblSecond2, LblIntervalDetail, IntervalDetailMin, LblIntervalDetailTo,
                IntervalDetailMax, LblSecond3, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            TabSettings.TabPages.Add(TabOptions);
            TabSettings.TabPages.Add(TabFilters);
            Controls.Add(TabSettings);
            TabSettings.BringToFront();

            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
            Load += FrmBusinesslistPhSetting_Load;

            ClientSize = new Size(530, 520);
            Name = "FrmBusinesslistPhSetting";
        }
    }
}
