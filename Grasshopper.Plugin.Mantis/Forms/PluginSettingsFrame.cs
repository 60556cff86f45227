/*
 * Loads the stored Mantis connection settings into a binding handle that feeds the URL, user and
 * password boxes, and writes them back to app storage whenever the frame is left or a credential
 * check starts. A credential check runs through CheckCredentials, and its completion either
 * confirms success or shows the error in the hidden exception panel. A button opens the exporter's
 * log in a modal read-only window.
 */
using System;
using System.Windows.Forms;
using Grasshopper.Plugin.Mantis.Helpers;
using Dalritia.Core.Forms;
using static Dalritia.Core.Shin;
using static Dalritia.Framework.DalritiaFramework;
using System.Linq;
using Grasshopper.Plugin.Mantis.Settings;

namespace Grasshopper.Plugin.Mantis.Forms
{
    using Plugin = Grasshopper.Mantis.MantisExporter;

    public partial class PluginSettingsFrame : Grasshopper.Core.Exporters.SettingsFrame
    {
        public PluginSettingsFrame()
        {
            InitializeComponent();
        }

        private void MantisSettings_Load(object sender, EventArgs e)
        {
            // When nothing is stored under the key, MantisConfig.Default is bound instead.
            dhConfig.SetElement(AppStorage.GetValue(MantisConfig.StorageKey, MantisConfig.Default));
            // An exception already held by the exporter is shown as soon as the frame opens.
            if (Plugin.Exception != null)
            {
                ExceptionPanel.Show();
                ExceptionRichTextBox.Text = Plugin.Exception.Message;
            }
        }

        private void ShowLog_Click(object sender, EventArgs e)
        {
            var form = new DalritiaForm
            {
                Text = "Grasshopper.Mantis Log",
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                StartPosition = FormStartPosition.CenterParent,
                Controls =
                {
                    new RichTextBox
                    {
                        Dock = DockStyle.Fill,
                        Text = Plugin.Log.ToString(),
                        ReadOnly = true
                    }
                }
            };
            // ShowDialog blocks until the window closes, and a modal form is not disposed on
            // close, hence the explicit Dispose.
            form.ShowDialog();
            form.Dispose();
        }

        private void VerifyCredentials_Click(object sender, EventArgs e)
        {
            // Commits the pending text-box edit to the bound element, so what was just typed is
            // saved rather than the last validated value.
            dhConfig.GetCurrencyManager(this.BindingContext).EndCurrentEdit();
            AppStorage.SetValue(MantisConfig.StorageKey, dhConfig.Elements.Cast<MantisConfig>().ToList());

            try
            {
                // Clears an earlier error; LogInCompleted shows the panel again on failure.
                ExceptionPanel.Hide();

                var checker = new CheckCredentials();
                checker.Completed += LogInCompleted;
                checker.Run();
            }
            catch (Exception ex)
            {
                // Exceptions thrown while starting the check end up here, while errors the checker
                // reports arrive through e.Error.
                ExceptionHandler.Handle(ex);
            }
        }

        private void LogInCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                DialogUI.ShowInformation("Verification was successful.");
            }
            else
            {
                ExceptionPanel.Show();
                ExceptionRichTextBox.Text = e.Error.Message;
            }
        }

        private void PluginSettingsFrame_Leave(object sender, EventArgs e)
        {
            // Saves the same way as the verify button, so edits persist even without a check.
            dhConfig.GetCurrencyManager(this.BindingContext).EndCurrentEdit();
            AppStorage.SetValue(MantisConfig.StorageKey, dhConfig.Elements.Cast<MantisConfig>().ToList());
        }
    }
}
