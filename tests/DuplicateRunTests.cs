/*
 * Drives the duplicate-removal path by calling ProcessFile with an input vCard file and an output
 * path, then checks the output files, the contactsfound and duplicatesFound counters, and the log
 * in the test folder. Cards come from Wizard.Card. The fourth fixture matches the first in name,
 * mobile and e-mail and differs only in its note, so the default field matching drops it while
 * whole-contact matching keeps it. Several tests also cover the run's limits: a cap of five
 * contacts, cancellation, a cleared memory between runs, and a full start through the window's
 * Next button.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace vCardDuplicateRemover.Tests
{
    public class DuplicateRunTests
    {
        private static readonly string Ann = Wizard.Card("Ann", "Lee", "+1 555 0101", "ann@example.com", "first");
        private static readonly string Bob = Wizard.Card("Bob", "Ray", "+1 555 0102", "bob@example.com", "second");
        private static readonly string Cy = Wizard.Card("Cy", "Dee", "+1 555 0103", "cy@example.com", "third");
        private static readonly string AnnAgain = Wizard.Card("Ann", "Lee", "+1 555 0101", "ann@example.com", "another note");

        /// <summary>
        /// The output folder is created here because a missing folder makes every write fail, which
        /// the unwritable-contact test relies on.
        /// </summary>
        private static string Run(Wizard wizard, string source, string output = "out/a.copy.vcf")
        {
            string input = wizard.Write("in/a.vcf", source);
            string path = Path.Combine(wizard.Folder, output);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            wizard.Call("ProcessFile", input, path);
            return path;
        }

        private static string Log(Wizard wizard)
        {
            return File.ReadAllText(Path.Combine(wizard.Folder, "vCardDuplicateRemoverLog.txt"));
        }

        private static int Cards(string path)
        {
            // A missing file counts as zero cards, so a run that writes nothing can be checked
            // without an exception.
            return File.Exists(path) ? Regex.Matches(File.ReadAllText(path), "BEGIN:VCARD").Count : 0;
        }

        [Fact]
        public void Duplicate_run_keeps_each_card_once_as_the_source_wrote_it()
        {
            using (var wizard = new Wizard())
            {
                string output = Run(wizard, Ann + "\r\n" + Bob + "\r\n" + Cy + "\r\n" + AnnAgain + "\r\n");

                // Kept cards appear byte for byte as in the source, joined by CRLF with no
                // trailing separator. The repeated first card is dropped, which gives three
                // contacts found and one duplicate.
                Assert.Equal(Ann + "\r\n" + Bob + "\r\n" + Cy, File.ReadAllText(output));
                Assert.Equal(3, wizard.Get<int>("contactsfound"));
                Assert.Equal(1, wizard.Get<int>("duplicatesFound"));
            }
        }

        [Fact]
        public void Matching_the_whole_contact_keeps_cards_that_differ_in_a_note()
        {
            using (var wizard = new Wizard())
            {
                // Whole-contact matching compares the full card, so a differing note keeps both.
                wizard.Get<CheckBox>("matchWholeContactBox").Checked = true;

                Assert.Equal(2, Cards(Run(wizard, Ann + "\r\n" + AnnAgain)));
            }
        }

        [Fact]
        public void Text_that_is_not_a_vcard_is_skipped_reported_and_leaves_no_scratch_file()
        {
            using (var wizard = new Wizard())
            {
                // Log looks for the log file in the test folder, so the tests that read it first
                // point applicationFolder there.
                wizard.Set("applicationFolder", wizard.Folder);
                string scratch = wizard.Get<string>("scratchFolder");
                Directory.CreateDirectory(scratch);
                // The file list taken before the run must equal the list after it, so any scratch
                // file left by the skipped text fails the test.
                string[] before = Directory.GetFiles(scratch);

                // The leading line is not a vCard. It must be logged as skipped, and only the two
                // cards reach the output.
                string output = Run(wizard, "Exported contacts\r\n" + Ann + "\r\n" + Bob);

                Assert.Equal(Ann + "\r\n" + Bob, File.ReadAllText(output));
                Assert.Equal(before, Directory.GetFiles(scratch));
                Assert.Contains("Invalid vCard skipped: ", Log(wizard));
            }
        }

        [Fact]
        public void Contacts_that_cannot_be_written_are_reported_and_not_counted_as_duplicates()
        {
            using (var wizard = new Wizard())
            {
                wizard.Set("applicationFolder", wizard.Folder);
                string input = wizard.Write("in/a.vcf", Ann + "\r\n" + AnnAgain);

                // The folder named missing is never created, so both cards fail to save. Two log
                // entries follow, and the second card is not counted as a duplicate of a card that
                // was never written.
                wizard.Call("ProcessFile", input, Path.Combine(wizard.Folder, "missing", "a.copy.vcf"));

                Assert.Equal(0, wizard.Get<int>("duplicatesFound"));
                Assert.Equal(2, Regex.Matches(Log(wizard), "Contact not saved to ").Count);
            }
        }

        [Fact]
        public void Contacts_whose_names_differ_only_in_letters_outside_ascii_are_both_kept()
        {
            using (var wizard = new Wizard())
                Assert.Equal(2, Cards(Run(wizard, Wizard.Card("Иван", "Петров", "", "", "") + "\r\n" + Wizard.Card("Олег", "Козлов", "", "", ""))));
        }

        [Fact]
        public void Unticked_one_file_option_gives_each_kept_card_its_own_numbered_file()
        {
            using (var wizard = new Wizard())
            {
                // With one file per card, the first kept card takes the plain name and the next
                // ones _1 and _2. The dropped duplicate takes no number, so the fourth source card
                // lands in _2.
                wizard.Get<CheckBox>("singleVCardBox").Checked = false;
                string output = Run(wizard, Ann + "\r\n" + Bob + "\r\n" + AnnAgain + "\r\n" + Cy);

                string folder = Path.GetDirectoryName(output);
                Assert.Equal(new[] { "a.copy.vcf", "a.copy_1.vcf", "a.copy_2.vcf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(Cy, File.ReadAllText(Path.Combine(folder, "a.copy_2.vcf")));
            }
        }

        [Fact]
        public void Run_stops_at_the_demo_limit_and_when_cancelled()
        {
            // Seven distinct cards are used. The first run must stop at five, and the second,
            // cancelled before it starts, must write none.
            string seven = string.Join("\r\n", Enumerable.Range(1, 7).Select(i => Wizard.Card("N" + i, "F" + i, "55" + i, i + "@example.com", "")));
            using (var wizard = new Wizard())
                Assert.Equal(5, Cards(Run(wizard, seven)));
            using (var wizard = new Wizard())
            {
                wizard.Set("cancelRequested", true);
                Assert.Equal(0, Cards(Run(wizard, seven)));
            }
        }

        [Fact]
        public void Second_run_does_not_count_the_first_runs_contacts_as_duplicates()
        {
            using (var wizard = new Wizard())
            {
                Run(wizard, Ann + "\r\n" + Bob, "first/a.copy.vcf");
                // ClearMemory forgets the first run's cards, so the second run, into a different
                // folder, keeps both again.
                wizard.Call("ClearMemory");

                Assert.Equal(2, Cards(Run(wizard, Ann + "\r\n" + Bob, "second/a.copy.vcf")));
            }
        }

        [Fact]
        public void Run_started_with_Next_after_a_cancelled_run_writes_its_contacts()
        {
            using (var wizard = new Wizard())
            {
                string source = Path.GetDirectoryName(wizard.Write("in/a.vcf", Ann + "\r\n" + Bob));
                string output = Path.Combine(wizard.Folder, "out");
                wizard.Set("strSourceDirectory", source);
                SourceAndTreeTests.Scan(wizard, source).Nodes[0].Checked = true;
                wizard.Next();
                wizard.Get<TextBox>("outputPathBox").Text = output;
                // A cancel flag left set, as after a cancelled run, must not stop a run that Next
                // starts afresh.
                wizard.Set("cancelRequested", true);

                // The run shows message boxes on its own thread, so they are closed on each pass
                // until the worker field is null.
                wizard.Next(() => { wizard.DismissMessageBoxes(); return wizard.Get<Thread>("worker") == null; });

                // The output mirrors the source's subfolder in and names the file a.copy.vcf.
                Assert.Equal(2, Cards(Path.Combine(output, "in", "a.copy.vcf")));
            }
        }
    }
}
