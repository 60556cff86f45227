/*
 * Provides a base wizard control whose content panel is docked inside a 1-pixel padding. The
 * padding leaves a margin of the silver back color around the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Core.ServicesImplementation;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Core.Exporters
{
	public class WizardFrame: UserControl
	{
		public event EventHandler AcceptSettings;

		/// <summary>
		/// This is public, so code outside the frame can raise AcceptSettings; it always passes
		/// this frame as sender and empty arguments.
		/// </summary>
		public void OnAcceptSettings()
		{
			if (AcceptSettings != null) AcceptSettings(this, EventArgs.Empty);
		}

		private System.ComponentModel.IContainer components= null;
		protected Dalritia.WinForms.DalritiaPanel dalritiaPanel1;

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.dalritiaPanel1 = new Dalritia.WinForms.DalritiaPanel();
			this.SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			this.dalritiaPanel1.Dock = DockStyle.Fill;
			this.dalritiaPanel1.Location = new System.Drawing.Point(1, 1);
			this.dalritiaPanel1.Name = "dalritiaPanel1";
			this.dalritiaPanel1.Size = new System.Drawing.Size(424, 166);
			this.dalritiaPanel1.TabIndex = 0;
			// 
			// ExporterFrame
			// 
			this.BackColor = Color.Silver;
			this.Controls.Add(this.dalritiaPanel1);
			this.Name = "ExporterFrame";
			this.Padding = new Padding(1);
			this.Size = new System.Drawing.Size(426, 168);
			this.ResumeLayout(false);
		}

		public WizardFrame()
		{
			InitializeComponent();
		}
	}
}
