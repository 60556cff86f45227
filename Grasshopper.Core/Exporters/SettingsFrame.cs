/*
 * Provides a base settings control whose whole area is a fill-docked panel. It raises Unload once
 * when it is disposed, so subscribers can react before its controls go away.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Grasshopper.Core.Exporters
{
	public class SettingsFrame: UserControl
	{
		/// <summary>
		/// Raised with this frame as sender from the first disposing call of Dispose.
		/// </summary>
		public event EventHandler Unload;
		protected void OnUnload(EventArgs e)
		{
			if (Unload!=null)Unload(this, e);
		}

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Derived frames can reach this panel, which fills the whole control.
		/// </summary>
		protected Dalritia.WinForms.DalritiaPanel dalritiaPanel1;

		protected override void Dispose(bool disposing)
		{
			// Raised once, on the first Dispose call, and not on the finalizer path where disposing
			// is false.
			if (disposing && !IsDisposed)
				OnUnload(EventArgs.Empty);
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dalritiaPanel1 = new Dalritia.WinForms.DalritiaPanel();
			this.SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			this.dalritiaPanel1.Dock = DockStyle.Fill;
			this.dalritiaPanel1.Location = new System.Drawing.Point(0, 0);
			this.dalritiaPanel1.Name = "dalritiaPanel1";
			this.dalritiaPanel1.Size = new System.Drawing.Size(505, 296);
			this.dalritiaPanel1.TabIndex = 0;
			// 
			// ExporterSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.dalritiaPanel1);
			this.DoubleBuffered = true;
			this.Name = "ExporterSettings";
			this.Size = new System.Drawing.Size(505, 296);
			this.ResumeLayout(false);
		}

		public SettingsFrame()
		{
			InitializeComponent();
		}
	}
}
