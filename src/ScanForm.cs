using System.Windows.Forms;

namespace TalnoVan
{
    /// <summary>
    /// Base of the scanning screens: powers the scanner on and off, and on the scanner's trigger
    /// key reads the barcode and hands it to ScanHandler. Other keys go to onKeyDown. Screens set
    /// KeyPreview so that the form sees the keys first.
    /// </summary>
    public class ScanForm : Form
    {
        /// <summary>
        /// The handheld's scan trigger key.
        /// </summary>
        public const Keys TriggerKey = Keys.F12;

        protected void openScanner()
        {
            Device.OpenScan();
        }

        protected void closeScanner()
        {
            Device.CloseScan();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == TriggerKey)
            {
                e.Handled = true;
                string code = Device.ReadScan();
                if (code.Length > 0)
                {
                    ScanHandler(code);
                }
            }
            else
            {
                onKeyDown(e);
            }
            base.OnKeyDown(e);
        }

        protected virtual void ScanHandler(string barText)
        {
        }

        protected virtual void onKeyDown(KeyEventArgs e)
        {
        }
    }
}
