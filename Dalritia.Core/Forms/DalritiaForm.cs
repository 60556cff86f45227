/*
 * Base form that, once its handle exists, walks every nested child control and applies the
 * Explorer visual theme through uxtheme's SetWindowTheme. Reading each Handle creates that
 * control's window if it has none yet.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dalritia.Core.Forms
{
    public class DalritiaForm : Form
    {
        [DllImport("uxtheme", CharSet = CharSet.Unicode)]
        public extern static int SetWindowTheme(System.IntPtr hWnd, string textSubAppName, string textSubIdList);

        protected static void ApplyStyle(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                SetWindowTheme(control.Handle, "explorer", null);
                ApplyStyle(control);
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyStyle(this);
        }
    }
}
