/*
 * Shows a folder browser and keeps the chosen path, so callers check the returned flag before
 * reading FileName.
 */
using System.Windows.Forms;

namespace FolderSelect
{
    /// <summary>Asks for a folder through a FolderBrowserDialog.</summary>
    public class FolderSelectDialog
    {
        /// <summary>
        /// Stays null until a selection is confirmed, and a cancelled dialog keeps the earlier
        /// value.
        /// </summary>
        public string FileName { get; private set; }

        public bool ShowDialog()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
