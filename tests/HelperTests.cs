/*
 * Checks that the helper button, clicked from a working folder holding Helper.exe, sets the
 * destination box back to its default. The test walks up from the test binaries to the folder that
 * has stubs/Helper.exe and makes it the current directory for the click. It restores the directory
 * in finally, so a failing click cannot leave later tests in the wrong folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace vCardDuplicateRemover.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Helper_runs_from_the_working_folder_and_puts_the_defaults_back()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(stubs, "stubs", "Helper.exe")))
                stubs = Path.GetDirectoryName(stubs);
            string working = Environment.CurrentDirectory;
            using (var wizard = new Wizard())
            {
                var destination = wizard.Get<TextBox>("outputPathBox");
                destination.Text = "elsewhere";
                Environment.CurrentDirectory = Path.Combine(stubs, "stubs");
                try
                {
                    wizard.Get<Button>("helperButton").PerformClick();
                }
                finally
                {
                    Environment.CurrentDirectory = working;
                }

                // The default ends in Duplicate_removed_ followed by eight digits, an underscore
                // and six digits.
                Assert.Matches(@"\\Duplicate_removed_\d{8}_\d{6}$", destination.Text);
            }
        }
    }
}
