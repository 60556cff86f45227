using System.Windows.Forms;

namespace Dalritia.WinForms
{
    /// <summary>
    /// The double-buffered grid that lists bound data in frames and windows.
    /// </summary>
    public class DalritiaGrid : DataGridView
    {
        public DalritiaGrid()
        {
            DoubleBuffered = true;
        }
    }
}
