using System.ComponentModel;
using System.Windows.Forms;

namespace Dalritia.Core.Factory
{
    /// <summary>
    /// a default implementation of the IProgressHandler using a simple form.
    /// </summary>
    [Factory(typeof(IProgressHandler), typeof(IProgressTask))]
    public partial class CoreProgressHandler : Form, IProgressHandler
    {
        /// <summary>
        /// Set by RunTask before the form is shown; the Shown handler depends on it.
        /// </summary>
        IProgressTask _task;

        /// <summary>
        /// ctor
        /// </summary>
        public CoreProgressHandler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Run the Task
        /// </summary>
        /// <param name="task"></param>
        public void RunTask(IProgressTask task)
        {
            _task = task;
            // Modal, so this returns only after the Completed handler sets DialogResult to OK.
            ShowDialog();
        }

        /// <summary>
        /// Event handler for the exectuting task's Progress event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Progress(object sender, ProgressUpdateArgs e)
        {
            // Value equal to Total, which includes 0 of 0, means no measurable progress, so a
            // marquee is shown.
            if (e.Value == e.Total)
            {
                ProgressBar.Style = ProgressBarStyle.Marquee;
                ProgressBar.MarqueeAnimationSpeed = 25;
            }
            else
            {
                ProgressBar.MarqueeAnimationSpeed = 100;
                ProgressBar.Style = ProgressBarStyle.Continuous;

                // Maximum is set before Value so that Value is checked against the new range. A
                // Value above Maximum still throws.
                ProgressBar.Maximum = e.Total;
                ProgressBar.Value = e.Value;
            }

            Text = e.State;
        }

        /// <summary>
        /// Event handler for the exectuing task's Completed event
        /// </summary>
        void Completed(object sender, RunWorkerCompletedEventArgs e)
        {

            // Setting DialogResult to OK lets CanClose allow the close.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Attach event handlers to the task and make it run
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CoreProgressHandler_Shown(object sender, System.EventArgs e)
        {
            // Handlers are attached before the task starts so that no event is missed.
            _task.Completed += Completed;
            _task.Progress += Progress;
            _task.RunAsync();
        }

        void CoreProgressHandler_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks the user from closing the window while the task runs.
            e.Cancel = !CanClose;
        }

        /// <summary>
        /// Check to see wether we are allowed to close
        /// </summary>
        public bool CanClose 
        { 
            get
            {
                return DialogResult == DialogResult.OK || DialogResult == DialogResult.Abort;
            }
        }
    }
}
