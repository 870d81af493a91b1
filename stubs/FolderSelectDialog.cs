/*
 * Stand-in for the FolderSelect.FolderSelectDialog helper, outside code that is not here. It has
 * only the members this program calls and shows the folder picker of Windows Forms.
 */
using System;
using System.Windows.Forms;

namespace FolderSelect
{
    public class FolderSelectDialog
    {
        /// <summary>
        /// The chosen folder after ShowDialog returned true.
        /// </summary>
        public string FileName = "";

        /// <summary>
        /// Shows the picker above the window with the given handle; true when a folder was chosen.
        /// </summary>
        public bool ShowDialog(IntPtr owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = FileName;
                if (dialog.ShowDialog(Control.FromHandle(owner)) != DialogResult.OK) return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
