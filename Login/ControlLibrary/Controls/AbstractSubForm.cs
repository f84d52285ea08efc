/*
 * Base form whose IsFormValid accepts every form unless a subclass overrides it.
 */
using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    public class AbstractSubForm : System.Windows.Forms.Form
    {
        public virtual bool IsFormValid()
        {
            return true;
        }
    }
}
