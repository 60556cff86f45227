/*
 * Edits the TxtGlobalSettings output choice through a binding handle. Load fills the handle from
 * app storage, or from the defaults, and Unload stores the handle's element back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Dalritia.Framework;
using Grasshopper.Core.Exporters;

namespace Grasshopper.BasicFormatter {
	public partial class TxtSettings : SettingsFrame {
		
		public TxtSettings() {
			InitializeComponent();
		}

		#region Events

		private void TxtSettings_Load(object sender, System.EventArgs e) {
			khTxtGlobalSettings.SetElement(new List<object>() { DalritiaFramework.AppStorage.GetValue(TxtGlobalSettings.StorageKey, TxtGlobalSettings.Default) });
		}

		private void TxtSettings_Unload(object sender, System.EventArgs e) {
			DalritiaFramework.AppStorage.SetValue(TxtGlobalSettings.StorageKey, khTxtGlobalSettings.GetElement());
		}

		private void File_CheckedChanged(object sender, System.EventArgs e) {
			// Open after creating file only applies to file output.
			OpenAfterCreatingFile.Enabled = File.Checked;
		}

		#endregion

	}
}
