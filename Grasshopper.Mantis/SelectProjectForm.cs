/*
 * Dialog that lets the user pick one project from a drop-down list bound to ComboItem entries. The
 * static GetProjectIndex creates, shows and disposes the form and turns the selection into a page
 * position.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Framework.Forms;

namespace Grasshopper.Mantis
{
	public class SelectProjectForm : OkCancelForm
	{
		private IContainer components;
		private ComboBox Projects;
		private Label label1;
		private CheckBox checkBox1;

		public SelectProjectForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns a 1-based position to match the page's project list, where index 0 is skipped. A
		/// single project returns 1 without showing the dialog; a cancelled or closed dialog returns
		/// 0, and no project is chosen.
		/// </summary>
		public static int GetProjectIndex(IList<ComboItem> projects)
		{
			if (projects.Count == 1)
				return 1;

			using (SelectProjectForm instance = new SelectProjectForm())
			{
				instance.Projects.DataSource = projects;
				if (instance.ShowDialog(KeyController.MainForm) != DialogResult.OK)
					return 0;
				// With DataSource bound, SelectedIndex is the list position, so the first item
				// gives 1. An empty list still shows the dialog, and pressing OK with nothing
				// selected gives -1 + 1 = 0.
				return instance.Projects.SelectedIndex + 1;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.Projects = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(0, 108);
			this.panel1.Size = new System.Drawing.Size(460, 41);
			// 
			// tabControl1
			// 
			this.tabControl1.Size = new System.Drawing.Size(460, 108);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.checkBox1);
			this.tpGeneral.Controls.Add(this.Projects);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Size = new System.Drawing.Size(452, 82);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(139, 8);
			// 
			// button2
			// 
			this.button2.Visible = false;
			// 
			// Projects
			// 
			this.Projects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Projects.FormattingEnabled = true;
			this.Projects.Location = new System.Drawing.Point(102, 20);
			this.Projects.Name = "comboBox1";
			this.Projects.Size = new System.Drawing.Size(318, 21);
			this.Projects.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select project:";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(102, 47);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(88, 17);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Make default";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// SelectProjectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 149);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SelectProjectForm";
			this.Text = "Select project...";
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
