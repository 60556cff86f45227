/*
 * Shows a borderless modal progress window over KeyController.MainForm while DoWork handlers run.
 * Run raises DoWork on the UI thread from the Shown event and closes the form afterwards. RunAsync
 * runs DoWork on a BackgroundWorker, whose completion handler stores any error and closes the
 * form. RunAsync then rethrows that error. ReportProgress writes the state text into the label
 * unless Silent is set, and NewInstance hands out a fresh notifier for each run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Core.ServicesImplementation
{
	public class HopperNotifier : Form, IProgressNotifier, IProgressProvider
	{
		/// <summary>
		/// Holds Run's arguments until the Shown handler passes them to DoWork.
		/// </summary>
		IDictionary _Args;
		public StringBuilder Status { get; private set; }
		public int Progress { get; set; }
		public int TotalSteps { get; set; }
		public Boolean Silent { get; set; }
		BackgroundWorker worker;
		/// <summary>
		/// Set by the completion handler and read by RunAsync once ShowDialog returns.
		/// </summary>
		Exception _Error;
		public event DoWorkEventHandler DoWork;
		public event ProgressChangedEventHandler ProgressChanged;

		private System.ComponentModel.IContainer components = null;
		private Dalritia.WinForms.DalritiaPanel dalritiaPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;

		public HopperNotifier()
		{
			InitializeComponent();
			Status = new StringBuilder();
		}

		/// <summary>
		/// Because DoWork runs on the UI thread here, the window only repaints when the work calls
		/// ReportProgress.
		/// </summary>
		void IProgressNotifier.Run(IDictionary args)
		{
			_Args = args;
			this.Shown += new EventHandler(HopperNotifier_Shown);
			ShowDialog(KeyController.MainForm);
		}

		/// <summary>
		/// The worker is started before ShowDialog because ShowDialog blocks until the completion
		/// handler closes the form. The work's error, if any, then goes on to the caller.
		/// </summary>
		void IProgressNotifier.RunAsync(IDictionary args)
		{
			this.worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

			worker.RunWorkerAsync(args);
			ShowDialog(KeyController.MainForm);
			// ExceptionDispatchInfo rethrows the worker's exception with its original stack trace
			// kept.
			if (_Error != null) ExceptionDispatchInfo.Capture(_Error).Throw();
		}

		void HopperNotifier_Shown(object sender, EventArgs e)
		{
			// In Run the sender is this form; in RunAsync it is the BackgroundWorker, so handlers
			// must not assume one sender type.
			// The window closes also when the work fails, and the error goes on to Run's caller.
			try {
				if (DoWork != null) DoWork(this, new DoWorkEventArgs(_Args));
			} finally {
				Close();
			}
		}

		/// <summary>
		/// Raised when the work reports progress through the worker, which RunAsync lets it do.
		/// </summary>
		void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null) ProgressChanged(this, e);
		}

		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			_Error = e.Error;
			this.Close();
		}

		void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (DoWork != null) DoWork(worker, e);
		}

		/// <summary>
		/// When Silent is false, state must not be null. DoEvents lets the label repaint and input
		/// be handled while UI-thread work is running.
		/// </summary>
		void IProgressNotifier.ReportProgress(int progress, object state)
		{
			if (!Silent)
			{
				this.label1.Text = state.ToString();
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Each read creates a new, unshown form, so separate runs never share state.
		/// </summary>
		IProgressNotifier IProgressProvider.NewInstance
		{
			get { return new HopperNotifier(); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HopperNotifier));
			this.dalritiaPanel1 = new Dalritia.WinForms.DalritiaPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dalritiaPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			this.dalritiaPanel1.Controls.Add(this.label1);
			this.dalritiaPanel1.Controls.Add(this.pictureBox1);
			this.dalritiaPanel1.Dock = DockStyle.Fill;
			this.dalritiaPanel1.Location = new System.Drawing.Point(1, 1);
			this.dalritiaPanel1.Name = "dalritiaPanel1";
			this.dalritiaPanel1.Padding = new Padding(8);
			this.dalritiaPanel1.Size = new System.Drawing.Size(282, 61);
			this.dalritiaPanel1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Dock = DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(53, 45);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = Color.Transparent;
			this.label1.Dock = DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(61, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(213, 45);
			this.label1.TabIndex = 1;
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// HopperNotifier
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DarkGray;
			this.ClientSize = new System.Drawing.Size(284, 63);
			this.Controls.Add(this.dalritiaPanel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "HopperNotifier";
			this.Padding = new Padding(1);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "HopperNotifier";
			this.dalritiaPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
