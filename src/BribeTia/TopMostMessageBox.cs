/*
 * A message box that stays above every other window, the main window included. It may be called
 * from any thread: the box gets its own hidden, top-most owner on the calling thread.
 */
using System.Windows.Forms;

namespace BribeTia
{
    internal static class TopMostMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            using (Form owner = new Form())
            {
                owner.TopMost = true;
                owner.ShowInTaskbar = false;
                return MessageBox.Show(owner, text, caption);
            }
        }
    }
}
