/*
 * The main window, whose title joins the product name with Module's version, formatted with the
 * invariant culture so the decimal separator ignores the user's locale.
 */
using System.Globalization;
using System.Windows.Forms;

namespace LinkChecker
{
    public class Form1 : Form
    {
        public Form1()
        {
            Text = "LinkChecker " + Module.GetLCVersion().ToString(CultureInfo.InvariantCulture);
        }
    }
}
