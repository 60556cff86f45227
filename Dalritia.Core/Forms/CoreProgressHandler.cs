/*
 * A small modal window that runs an IProgressTask and shows its progress. RunTask opens the
 * dialog. The Shown handler then subscribes to the task's events and starts it, Progress updates
 * the bar and the title, and Completed unsubscribes and closes the window. After that, RunTask
 * rethrows any task error with its original stack trace. FormClosing refuses to close until
 * DialogResult is OK or Abort, so the user cannot dismiss the window mid-run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Dalritia.Core.Factory.Tasks;

namespace Dalritia.Core.Forms
{
    [Factory(typeof(IProgressHandler), typeof(IProgressTask))]
    public class CoreProgressHandler : DalritiaForm, IProgressHandler
    {
        private IProgressTask _task;
        private Exception _error;
        private IContainer components;
        private ProgressBar ProgressBar;

        public CoreProgressHandler()
        {
            InitializeComponent();
            StartPosition = Shin.MainForm != null
                ? FormStartPosition.CenterParent
                : FormStartPosition.CenterScreen;
        }

        public bool CanClose
        {
            get { return DialogResult == DialogResult.OK || DialogResult == DialogResult.Abort; }
        }

        /// <summary>
        /// ShowDialog blocks, so this returns only after the task completes and the window closes;
        /// the task's error is then thrown to the caller.
        /// </summary>
        public void RunTask(IProgressTask task)
        {
            _task = task;
            if (Shin.MainForm != null)
                ShowDialog(Shin.MainForm);
            else
                ShowDialog();
            if (_error != null) ExceptionDispatchInfo.Capture(_error).Throw();
        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            _task.Progress -= Progress;
            _task.Completed -= Completed;
            // OK must be set first, or the FormClosing check would cancel the Close below.
            DialogResult = DialogResult.OK;
            Close();
            // Kept for RunTask, which throws it once the window has closed, so the dialog is never
            // left open.
            _error = e.Error;
        }

        private void CoreProgressHandler_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !CanClose;
        }

        private void CoreProgressHandler_Shown(object sender, System.EventArgs e)
        {
            // Handlers are attached before Run, so no event can be raised before they are in
            // place; DoEvents lets the window paint before the work starts.
            _task.Completed += Completed;
            _task.Progress += Progress;
            Application.DoEvents();
            _task.Run();
        }

        private void Progress(object sender, ProgressUpdateArgs e)
        {
            // Equal counts, such as the 0 of 0 sent by ReportProgress(state) or 100 of 100, switch
            // to a marquee; a lower MarqueeAnimationSpeed animates faster.
            if (e.Value == e.Total)
            {
                ProgressBar.Style = ProgressBarStyle.Marquee;
                ProgressBar.MarqueeAnimationSpeed = 25;
            }
            else
            {
                ProgressBar.MarqueeAnimationSpeed = 100;
                ProgressBar.Style = ProgressBarStyle.Continuous;
                // Maximum is set before Value because a Value above the current Maximum throws:
                // going from a maximum of 100 to 150 of 200 works only in this order.
                ProgressBar.Maximum = e.Total;
                ProgressBar.Value = e.Value;
            }
            Text = e.State;
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ProgressBar = new ProgressBar();
            SuspendLayout();
            // 
            // ProgressBar
            // 
            ProgressBar.Location = new Point(12, 12);
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new Size(262, 17);
            ProgressBar.Style = ProgressBarStyle.Continuous;
            ProgressBar.TabIndex = 0;
            // 
            // CoreProgressHandler
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(286, 41);
            Controls.Add(ProgressBar);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "CoreProgressHandler";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += CoreProgressHandler_FormClosing;
            Shown += CoreProgressHandler_Shown;
            ResumeLayout(false);
        }
    }
}
