/*
 * Covers the source page and the folder tree. Source writes three vCard files, one of them in a
 * subfolder, and a text file. Scan moves from the options page to the tree and waits until
 * scanWorker is idle and scanGroup is hidden, so the tree is complete when it returns. The tests
 * check the tree's contents in folder and file modes, how ticks spread and which files Next takes,
 * and that the two matching options exclude each other. DuplicateRunTests reuses Scan.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace vCardDuplicateRemover.Tests
{
    public class SourceAndTreeTests
    {
        private static string Source(Wizard wizard)
        {
            // Writing b.vcf before a.vcf checks that the tree sorts, and notes.txt checks that
            // only .vcf files are listed.
            foreach (string name in new[] { "src/b.vcf", "src/a.vcf", "src/notes.txt", "src/sub/c.vcf" })
                wizard.Write(name, Wizard.Card("Ann", "Lee", "1", "a@example.com", ""));
            return Path.Combine(wizard.Folder, "src");
        }

        /// <summary>From the options page to the tree, scanned on the worker as Next starts it.</summary>
        internal static TreeView Scan(Wizard wizard, string source)
        {
            // The first Next leaves the options page. The second, with the source path filled in,
            // starts the scan and pumps messages until it has finished, for at most 30 seconds.
            wizard.Next();
            wizard.Get<TextBox>("sourcePathBox").Text = source;
            var scan = wizard.Get<BackgroundWorker>("scanWorker");
            wizard.Next(() => !scan.IsBusy && !wizard.Get<GroupBox>("scanGroup").Visible);
            return wizard.Get<TreeView>("folderTree");
        }

        private static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        [Fact]
        public void Folder_scan_shows_the_vcf_files_under_the_source_folder()
        {
            using (var wizard = new Wizard())
            {
                string source = Source(wizard);
                wizard.Set("strSourceDirectory", source);

                TreeView tree = Scan(wizard, source);

                Assert.Equal(2, wizard.Get<TabControl>("wizardTabs").SelectedIndex);
                Assert.True(wizard.Get<Button>("backButton").Enabled);
                Assert.Equal(new[] { source }, Texts(tree.Nodes));
                // Files and the subfolder appear sorted, and notes.txt is absent.
                Assert.Equal(new[] { "a.vcf", "b.vcf", "sub" }, Texts(tree.Nodes[0].Nodes));
                Assert.Equal(new[] { "c.vcf" }, Texts(tree.Nodes[0].Nodes[2].Nodes));
            }
        }

        [Fact]
        public void File_scan_lists_the_picked_files_flat_under_their_folder()
        {
            using (var wizard = new Wizard())
            {
                string source = Source(wizard);
                var dialog = wizard.Get<OpenFileDialog>("openFileDialog");
                // Filling the dialog's private fileNames field gives it a picked-file list without
                // showing it. sourceIsFiles then makes the scan list those files.
                typeof(FileDialog).GetField("fileNames", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(dialog, new[] { Path.Combine(source, "b.vcf"), Path.Combine(source, "sub", "c.vcf") });
                wizard.Set("sourceIsFiles", true);

                TreeView tree = Scan(wizard, source);

                Assert.Equal(new[] { source }, Texts(tree.Nodes));
                // A file from the subfolder appears flat beside b.vcf under the source node.
                Assert.Equal(new[] { "b.vcf", "c.vcf" }, Texts(tree.Nodes[0].Nodes));
            }
        }

        [Fact]
        public void Ticking_the_root_ticks_all_below_and_Next_takes_exactly_the_ticked_files()
        {
            using (var wizard = new Wizard())
            {
                string source = Source(wizard);
                wizard.Set("strSourceDirectory", source);
                TreeView tree = Scan(wizard, source);

                tree.Nodes[0].Checked = true;
                // Ticking the root reaches the grandchild c.vcf, two levels down.
                Assert.True(tree.Nodes[0].Nodes[2].Nodes[0].Checked);
                tree.Nodes[0].Nodes[1].Checked = false;
                wizard.Next();

                Assert.Equal(3, wizard.Get<TabControl>("wizardTabs").SelectedIndex);
                // With b.vcf unticked, sourceFiles holds only the ticked paths, in tree order.
                Assert.Equal(new[] { Path.Combine(source, "a.vcf"), Path.Combine(source, "sub", "c.vcf") }, wizard.Get<System.Collections.Generic.List<string>>("sourceFiles"));
            }
        }

        [Fact]
        public void Matching_fields_and_matching_the_whole_contact_stay_opposite()
        {
            using (var wizard = new Wizard())
            {
                var fields = new[] { "firstNameBox", "lastNameBox", "mobileBox", "emailBox" }.Select(name => wizard.Get<CheckBox>(name)).ToArray();

                // Ticking whole-contact matching unticks the fields option and all four field
                // boxes. Ticking the fields option reverses both.
                wizard.Get<CheckBox>("matchWholeContactBox").Checked = true;
                Assert.False(wizard.Get<CheckBox>("matchFieldsBox").Checked);
                Assert.All(fields, box => Assert.False(box.Checked));

                wizard.Get<CheckBox>("matchFieldsBox").Checked = true;
                Assert.False(wizard.Get<CheckBox>("matchWholeContactBox").Checked);
                Assert.All(fields, box => Assert.True(box.Checked));
            }
        }
    }
}
