using System.Windows.Forms;

namespace Dalritia.Core.Services
{
    /// <summary>
    /// Shows messages and questions to the user.
    /// </summary>
    public interface IDialogUI : ICoreService
    {
        DialogResult Show(string message, MessageBoxIcon icon, MessageBoxButtons buttons);
        DialogResult ShowQuestion(string message);
        DialogResult ShowInformation(string message);
        DialogResult ShowInformation(string format, params string[] args);
    }
}
