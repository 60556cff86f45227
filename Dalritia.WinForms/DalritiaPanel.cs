using System.Windows.Forms;

namespace Dalritia.WinForms
{
    /// <summary>
    /// The double-buffered panel that frames and dialogs place their controls on.
    /// </summary>
    public class DalritiaPanel : Panel
    {
        public DalritiaPanel()
        {
            DoubleBuffered = true;
        }
    }
}
