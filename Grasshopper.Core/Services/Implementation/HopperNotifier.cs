using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Factory.Tasks;
using Dalritia.Core.Forms;
using Dalritia.WinForms;

namespace Grasshopper.Core.Services.Implementation {
	/// <summary>
	/// Notifier window to be shown while a task is running.
	/// </summary>
	[Factory(typeof(IProgressHandler), typeof(IProgressTask))]
	public class HopperNotifier : DalritiaForm, IProgressHandler {
		private IContainer components;
		private DalritiaPanel dalritiaPanel1;
		private Label label1;
		private PictureBox pictureBox1;
		private IProgressTask _task;

		/// <summary>
		/// Clean this object up.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Initialization of this form. Do not edit.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HopperNotifier));
			dalritiaPanel1 = new DalritiaPanel();
			label1 = new Label();
			pictureBox1 = new PictureBox();
			dalritiaPanel1.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			dalritiaPanel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("dalritiaPanel1.BackgroundImage");
			dalritiaPanel1.Controls.Add(label1);
			dalritiaPanel1.Controls.Add(pictureBox1);
			dalritiaPanel1.Dock = DockStyle.Fill;
			dalritiaPanel1.Location = new System.Drawing.Point(1, 1);
			dalritiaPanel1.Name = "dalritiaPanel1";
			dalritiaPanel1.Padding = new Padding(8);
			dalritiaPanel1.Size = new System.Drawing.Size(282, 61);
			dalritiaPanel1.TabIndex = 0;
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.Dock = DockStyle.Fill;
			label1.Location = new System.Drawing.Point(61, 8);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(213, 45);
			label1.TabIndex = 1;
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			pictureBox1.BackColor = System.Drawing.Color.Transparent;
			pictureBox1.Dock = DockStyle.Left;
			pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new System.Drawing.Point(8, 8);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(53, 45);
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			// 
			// HopperNotifier
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = System.Drawing.Color.DarkGray;
			ClientSize = new System.Drawing.Size(284, 63);
			Controls.Add(dalritiaPanel1);
			FormBorderStyle = FormBorderStyle.None;
			Name = "HopperNotifier";
			Padding = new Padding(1);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "HopperNotifier";
			Shown += hopperNotifierShown;
			dalritiaPanel1.ResumeLayout(false);
			((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Instantiates a new notifier.
		/// </summary>
		public HopperNotifier() {
			InitializeComponent();
		}

		/// <summary>
		/// Executes the task and notifies with progress info.
		/// </summary>
		/// <param name="task">The executable.</param>
		public void RunTask(IProgressTask task) {
			_task = task;
			ShowDialog(Shin.MainForm);
		}

		/// <summary>
		/// Event handler for progress update.
		/// </summary>
		/// <param name="sender">The task that updates its progress.</param>
		/// <param name="e">Custom event args (progress info).</param>
		private void TaskProgress(object sender, ProgressUpdateArgs e) {
			label1.Text = e.State;
			Application.DoEvents();
		}

		/// <summary>
		/// Start working on the task.
		/// </summary>
		/// <param name="sender">Not applicable.</param>
		/// <param name="e">Not applicable.</param>
		private void hopperNotifierShown(object sender, EventArgs e) {
			_task.Progress += TaskProgress;
			_task.Completed += TaskCompleted;
			_task.Run();
		}

		/// <summary>
		/// Event handler for the completiton event of the task.
		/// </summary>
		/// <param name="sender">The task completed.</param>
		/// <param name="e">Not used.</param>
		private void TaskCompleted(object sender, AsyncCompletedEventArgs e) {
			_task.Progress -= TaskProgress;
			_task.Completed -= TaskCompleted;
			if (e.Error != null) {
				Shin.ExceptionHandler.Handle(e.Error);
			}
			Close();
		}
	}
}
