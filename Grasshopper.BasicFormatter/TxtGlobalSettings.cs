using System;
using Dalritia.Framework;
using Dalritia.Framework.Services;

namespace Grasshopper.BasicFormatter {

	/// <summary>
	/// Stored in app storage under StorageKey and read back by ProcessWizard on every export.
	/// </summary>
	[Serializable]
	public class TxtGlobalSettings {

		#region Properties

		/// <summary>
		/// Gets whether the result will be stored in a file, otherwise it'll appear on the clipboard.
		/// </summary>
		/// <value><c>true</c> if result goes through the file, otherwise <c>false</c>.</value>
		public bool StoreInFile { get; set; }

		/// <summary>
		/// Gets whether the file will be opened after creation.
		/// </summary>
		/// <value><c>true</c> if file will be opened after creation, otherwise, <c>false</c>.</value>
		public bool OpenFileAfterCreation { get; set; }

		#endregion


		#region Methods

		/// <summary>
		/// Return Default TxtGlobalSettings.
		/// </summary>
		public static TxtGlobalSettings Default
		{

			get {

				// Both flags start false, so without stored settings the output goes to the
				// clipboard and no file is opened.
				TxtGlobalSettings settings = new TxtGlobalSettings();
				settings.OpenFileAfterCreation = false;
				settings.StoreInFile = false;

				return settings;

			}

		}

		/// <summary>
		/// Return the key for retrieving and storing settings in custom-data object.
		/// </summary>
		public static AppStorageKey StorageKey
		{

			// The key must stay the same across builds, or settings saved earlier can no longer be
			// found.
			get {
				return new AppStorageKey("17566039-e4be-4203-9ddc-c94266a46060");
			}

		}

		#endregion

	}

}
