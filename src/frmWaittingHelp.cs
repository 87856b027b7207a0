/*
 * Keeps one shared frmWaitting instance that Instance creates on first use. Show displays it with
 * a message and repaints it. Dispose closes it and clears the field, so the next use builds a new
 * form.
 */
using System.Windows.Forms;

namespace TalnoVan
{
    public class frmWaittingHelp
    { 
        //单例
        private static frmWaitting frm = null;
        private frmWaittingHelp()
        { }
        public static frmWaitting Instance
        {
            get
            {
                if (frm == null)
                {
                    frm = new frmWaitting();
                }
                return frm;
            }
            set { frm = value; }
        }
        
        //---------------标准函数
        public static void Show(string msg)
        {
            Instance.Show();
            Instance.m_message = msg;
            Instance.Refresh();
        } 

        public static void Dispose()
        {
            Instance.Close();
            Instance = null;
        }
    }
}
