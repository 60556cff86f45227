/*
 * Shows a panel built by the caller as the general tab of an OK/Cancel dialog owned by the main
 * form.
 */
using System.Windows.Forms;
using Dalritia.Framework.Forms;
using Dalritia.Core;

namespace Grasshopper.Plugin.Mantis.Forms
{
    public partial class EditEntryForm : OkCancelForm
    {
		public EditEntryForm()
        {
			InitializeComponent();
        }
		
		public DialogResult ShowDialog(TableLayoutPanel panel)
		{
			tpGeneral.Controls.Add(panel);
			panel.Dock = DockStyle.Fill;			
			return ShowDialog(Shin.MainForm);
		}
	}
}
