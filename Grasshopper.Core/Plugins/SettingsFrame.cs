using System.ComponentModel;
using System.Windows.Forms;
using Dalritia.WinForms;

namespace Grasshopper.Core.Plugins {
    /// <summary>
    /// Parent of all Grasshopper settings frames.
    /// </summary>
    public class SettingsFrame : UserControl {

        protected DalritiaPanel dalritiaPanel1;
        private IContainer components;

        /// <summary>
        /// Instantiate a new settings frame.
        /// </summary>
        public SettingsFrame() {
            InitializeComponent();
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
            dalritiaPanel1.Location = new System.Drawing.Point(0, 0);
            dalritiaPanel1.Name = "dalritiaPanel1";
            dalritiaPanel1.Size = new System.Drawing.Size(505, 296);
            dalritiaPanel1.TabIndex = 0;
            // 
            // SettingsFrame
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dalritiaPanel1);
            DoubleBuffered = true;
            Name = "ExporterSettings";
            Size = new System.Drawing.Size(505, 296);
            ResumeLayout(false);
        }

        #endregion
    }
}
