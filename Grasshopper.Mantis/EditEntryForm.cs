/*
 * Dialog that shows a field panel built by the caller.
 */
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Framework.Forms;

namespace Grasshopper.Mantis
{
	public partial class EditEntryForm : OkCancelForm
	{
		public EditEntryForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adds the panel to the General tab, docks it to fill, and shows the dialog modally over
		/// KeyController.MainForm.
		/// </summary>
		public DialogResult ShowDialog(TableLayoutPanel panel)
		{
			this.tpGeneral.Controls.Add(panel);
			panel.Dock = DockStyle.Fill;
			return this.ShowDialog(KeyController.MainForm);
		}
	}
}
