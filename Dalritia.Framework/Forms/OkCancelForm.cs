/*
 * Builds a modal dialog frame in code: one tab control that fills the form and holds a single
 * "General" page, above a bar docked at the bottom that holds the OK and Cancel buttons. Because
 * the fields are protected, derived forms can add their own controls to tpGeneral or to the bar.
 * Each button closes the dialog with its DialogResult, and Enter and Escape are mapped to them.
 */
using System.Collections;
using System.Windows.Forms;
using Dalritia.Core.Forms;

namespace Dalritia.Framework.Forms
{
	/// <summary>
	/// Dialog with one tab page (tpGeneral) for its content and a bottom bar (panel1) whose
	/// panel2 holds the OK and Cancel buttons.
	/// </summary>
	public class OkCancelForm : DalritiaForm
	{
		public OkCancelForm()
		{
			InitializeOkCancel();
		}

		/// <summary>
		/// Ignores extendedProperties and builds the same layout as the parameterless constructor.
		/// </summary>
		public OkCancelForm(IDictionary extendedProperties) : this()
		{
		}

		protected Panel panel1;
		protected TabControl tabControl1;
		protected TabPage tpGeneral;
		protected Panel panel2;
		protected Button button1;
		protected Button button2;

		private void InitializeOkCancel()
		{
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.button1 = new Button();
			this.button2 = new Button();
			this.tabControl1 = new TabControl();
			this.tpGeneral = new TabPage();
			// Layout stays suspended on every container until all children and properties are set,
			// and is resumed at the end.
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(300, 41);
			// 
			// panel2
			// 
			this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.button2);
			this.panel2.Location = new System.Drawing.Point(130, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(165, 27);
			// 
			// button1
			// 
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(3, 2);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			// 
			// button2
			// 
			this.button2.DialogResult = DialogResult.Cancel;
			// x 84 = 3 + 75 + 6, so Cancel sits 6 pixels to the right of OK.
			this.button2.Location = new System.Drawing.Point(84, 2);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "Cancel";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpGeneral);
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			// 
			// tpGeneral
			// 
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new Padding(3);
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// OkCancelForm
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			// The tab control is added before panel1, and WinForms docks the control added later
			// first, so the bar takes its bottom strip and the tab control fills the rest.
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
