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
		/// Returns a 1-based position. With one project it returns 1 without showing the dialog.
		/// </summary>
		public static int GetProjectIndex(IList<ComboItem> projects)
		{
			if (projects.Count==1)
			{
				return 1;
			}
			else
			{
				var dlg = new SelectProjectForm {Projects={DataSource=projects}};
				dlg.ShowDialog(Shin.MainForm);
				// With nothing selected, SelectedIndex is -1, so this returns 0.
				return dlg.Projects.SelectedIndex+1;				
			}					
		}
	}
}
