/*
 * Category edits are saved to the session, turned into an id and used to send the browser to a URL
 * built from it, while RefreshDataList reloads the data list.
 */
using System;
using System.Windows.Forms;

namespace Obsalin {
	public partial class FrmBusinesslistPh : Obsalin.FrmWithCallBack {
		private async void RefreshDataList() {
			await SetDataList(true);
		}

		private async void Category_TextChanged(object sender, EventArgs e) {
			// step records the last stage reached, so the log entry shows where a failure
			// happened.
			int step = 0;
			try {
				step = 1;
				Session.Category = Category.Text;
				step = 2;
				string categoryId = GetCategoryId(Session.Category);
				step = 3;
				string url = UrlUtama + Module1.SERT("潐", 237531007) + categoryId;
				step = 4;
				if (Browser != null) {
					// Any navigation still running is stopped before the new one starts.
					Browser.WebView.Stop();
					await Browser.NavigateAndWaitAsync(url, 30000);
				}
			} catch (Exception ex) {
				AddLog(string.Format(Module1.SERT("", 259553619), step, ex.Message), Module1.SERT("腩腞腞腃腞", 1442611500), true);
			}
		}
	}
}
