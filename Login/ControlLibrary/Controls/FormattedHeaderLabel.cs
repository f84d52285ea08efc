using System.Windows.Forms;

namespace Login.ControlLibrary.Controls
{
    /// <summary>
    /// Label for a page's step header; its font and colour come from the form that uses it.
    /// </summary>
    public class FormattedHeaderLabel : Label
    {
    }
}
