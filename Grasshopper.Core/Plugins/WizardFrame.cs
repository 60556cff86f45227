using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dalritia.WinForms;

namespace Grasshopper.Core.Plugins {

    /// <summary>
    /// Parent of all Grasshopper wizard frames.
    /// </summary>
    public class WizardFrame : UserControl {

        protected DalritiaPanel dalritiaPanel1;
        private IContainer components;

        /// <summary>
        /// Instantiate a new wizard frame.
        /// </summary>
        public WizardFrame() {
            InitializeComponent();
        }

        /// <summary>
        /// Fired when this frame has finished its work.
        /// </summary>
        public event EventHandler AcceptSettings;

        /// <summary>
        /// Calls upon the AcceptSettings event.
        /// </summary>
        public void OnAcceptSettings() {
            if (AcceptSettings != null) {
                AcceptSettings(this, EventArgs.Empty);
            }
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Initialization of this control. Do not edit.
        /// </summary>
        private void InitializeComponent() {
            dalritiaPanel1 = new DalritiaPanel();
            SuspendLayout();
            // 
            // dalritiaPanel1
            // 
            dalritiaPanel1.Dock = DockStyle.Fill;
            dalritiaPanel1.Location = new System.Drawing.Point(1, 1);
            dalritiaPanel1.Name = "dalritiaPanel1";
            dalritiaPanel1.Size = new System.Drawing.Size(424, 166);
            dalritiaPanel1.TabIndex = 0;
            // 
            // ExporterFrame
            // 
            BackColor = System.Drawing.Color.Silver;
            Controls.Add(dalritiaPanel1);
            Name = "ExporterFrame";
            Padding = new Padding(1);
            Size = new System.Drawing.Size(426, 168);
            ResumeLayout(false);
        }

        #endregion
    }
}
