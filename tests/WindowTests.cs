/*
 * Checks the window's state right after Load: the options tab is selected, Back is disabled, the
 * format and source lists are on their first entries, and the output path defaults to a
 * Duplicate_removed_ folder on the desktop, stamped with eight and six digits.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace vCardDuplicateRemover.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Window_starts_on_the_options_page_with_its_defaults()
        {
            using (var wizard = new Wizard())
            {
                Assert.Equal(0, wizard.Get<TabControl>("wizardTabs").SelectedIndex);
                Assert.False(wizard.Get<Button>("backButton").Enabled);
                Assert.Equal(0, wizard.Get<ComboBox>("formatComboBox").SelectedIndex);
                Assert.Equal(0, wizard.Get<ComboBox>("sourceComboBox").SelectedIndex);
                // Escaping is needed because the desktop path holds backslashes and possibly other
                // regex characters.
                string desktop = Regex.Escape(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                Assert.Matches("^" + desktop + @"\\Duplicate_removed_\d{8}_\d{6}$", wizard.Get<TextBox>("outputPathBox").Text);
            }
        }
    }
}
