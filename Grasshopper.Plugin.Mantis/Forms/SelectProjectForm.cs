using System.Collections.Generic;
using System.Windows.Forms;
using Dalritia.Framework.Forms;
using Dalritia.Core;
using Grasshopper.Plugin.Mantis.Common;

namespace Grasshopper.Plugin.Mantis.Forms
{
    public partial class SelectProjectForm : OkCancelForm
    {
		public SelectProjectForm()
        {
			InitializeComponent();
        }
		
		/// <summary>
		/// Returns a 1-based position. With one project it returns 1 without showing the dialog;
		/// when the dialog is cancelled or closed it returns 0, and no project is chosen.
		/// </summary>
		public static int GetProjectIndex(IList<ComboItem> projects)
		{
			if (projects.Count==1)
			{
				return 1;
			}
			else
			{
				using (var dlg = new SelectProjectForm {Projects={DataSource=projects}})
				{
					if (dlg.ShowDialog(Shin.MainForm) != DialogResult.OK)
						return 0;
					// With nothing selected, SelectedIndex is -1, so this returns 0.
					return dlg.Projects.SelectedIndex+1;
				}
			}					
		}
	}
}
