/*
 * Shows message boxes owned by Shin.MainForm and captioned with the product name, with helpers
 * that fix the icon and buttons.
 */
using System.Windows.Forms;
using Dalritia.Core.Services;

namespace Dalritia.Core.ServicesImplementation
{
    internal class CoreDialogUI: IDialogUI
    {
        public DialogResult ShowQuestion(string message)
        {
            return Show(message, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
        }

        public DialogResult Show(string message, MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            return MessageBox.Show(Shin.MainForm, message, Application.ProductName, buttons, icon);
        }

        public DialogResult ShowInformation(string message)
        {
            return Show(message, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
        }

        /// <summary>
        /// string.Format merges args first, so a placeholder index past args.Length throws
        /// FormatException.
        /// </summary>
        public DialogResult ShowInformation(string format, params string[] args)
        {
            return ShowInformation(string.Format(format, args));
        }
    }
}
