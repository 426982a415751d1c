/*
 * Checks the CSV export path of the main window. Each test picks a layout under Save as, writes a
 * vCard source into the test folder, calls ReadFolderStructure directly and reads back
 * Contacts.csv from a Contacts folder. Columns splits each CSV line into fields, and AssertColumns
 * compares chosen one-based column positions against expected text. Card fills nearly every field
 * the layouts map (prefix, middle name, suffix, organisation, six phone types, two addresses), so
 * any field sent to the wrong column shows up as a mismatch.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace vCardDuplicateRemover.Tests
{
    public class CsvExportTests
    {
        /// <summary>
        /// The work address is optional in Card so that a test can check that a card without it
        /// leaves those columns empty instead of shifting later fields left.
        /// </summary>
        private const string WorkAddress = "ADR;TYPE=work:;;1 Work St;Worktown;WS;11111;Workland\r\n";

        private static string Card(string given, bool withWorkAddress = true)
        {
            // The N parts are family, given, middle, prefix and suffix, which is why layout one's
            // first five columns read Dr., given name, Marie, Lee, Jr. Each TEL type carries its
            // own number, 111 to 666, so a phone column shows which line fed it.
            return "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Lee;" + given + ";Marie;Dr.;Jr.\r\nFN:" + given + " Lee\r\nNICKNAME:Nick\r\n" +
                "ORG:Acme;Sales\r\nTITLE:Manager\r\nNOTE:Met at the fair\r\nGENDER:F\r\n" +
                "EMAIL;TYPE=work:" + given + "@acme.example\r\nEMAIL;TYPE=home:" + given + "@home.example\r\n" +
                "TEL;TYPE=home:111\r\nTEL;TYPE=work:222\r\nTEL;TYPE=cell:333\r\nTEL;TYPE=pager:444\r\n" +
                "TEL;TYPE=work,fax:555\r\nTEL;TYPE=home,fax:666\r\n" + (withWorkAddress ? WorkAddress : "") +
                "ADR;TYPE=home:;;2 Home Rd;Hometown;HS;22222;Homeland\r\nEND:VCARD\r\n";
        }

        /// <summary>Picks the layout under Save as, then reads the source as the CSV run does.</summary>
        private static List<string[]> Export(Wizard wizard, int layout, string source)
        {
            // Setting SelectedIndex runs the window's own change handler, as the Save as test
            // shows by reading runMode after each choice.
            wizard.Get<ComboBox>("saveAsComboBox").SelectedIndex = layout;
            // The run writes each card to item.vcf in this folder, as the quoted-note test reads
            // back, so the folder must exist first.
            Directory.CreateDirectory(wizard.Get<string>("scratchFolder"));
            string input = wizard.Write("in/a.vcf", source);
            string contacts = Path.Combine(wizard.Folder, "Contacts");
            Directory.CreateDirectory(contacts);
            // The CSV file is written into the folder passed here, under the name Contacts.csv
            // read on the next line.
            wizard.Call("ReadFolderStructure", 1, null, null, contacts, input, "");
            return File.ReadAllLines(Path.Combine(contacts, "Contacts.csv")).Select(Columns).ToList();
        }

        /// <summary>Each field ends with a comma: a quoted value, its own quotes doubled, or none.</summary>
        private static string[] Columns(string line)
        {
            // Each match is either a quoted field followed by its comma or a bare comma for an
            // empty field. For example, "a""b",, gives two fields: a"b and an empty one. The row
            // length is therefore the number of field-ending commas, and a comma inside quotes
            // does not split the value.
            return Regex.Matches(line, "\"((?:[^\"]|\"\")*)\",|,").Cast<Match>().Select(m => m.Groups[1].Value.Replace("\"\"", "\"")).ToArray();
        }

        private static void AssertColumns(string[] row, string expected)
        {
            foreach (string pair in expected.Split('|'))
            {
                // Splitting on the first '=' only lets an expected value hold '='. An empty value
                // after '=' asserts an empty column.
                string[] parts = pair.Split(new[] { '=' }, 2);
                // Column numbers in the expected text are one-based, hence the minus one.
                Assert.True(parts[1] == row[int.Parse(parts[0]) - 1], "column " + parts[0] + " holds '" + row[int.Parse(parts[0]) - 1] + "', not '" + parts[1] + "'");
            }
        }

        /// <summary>
        /// Three cards give three rows of 78 columns. Row[1] is column two, the given name. Layout
        /// one puts work fax 555 in 31, work 222 in 32, home 111 in 38 and cell 333 in 41, and the
        /// pager and home fax numbers in no checked column.
        /// </summary>
        [Fact]
        public void Csv_export_writes_one_line_a_contact_in_layout_one()
        {
            using (var wizard = new Wizard())
            {
                List<string[]> rows = Export(wizard, 1, Card("Ann") + Card("Bob") + Card("Cy"));

                Assert.Equal(new[] { "Ann", "Bob", "Cy" }, rows.Select(row => row[1]));
                Assert.All(rows, row => Assert.Equal(78, row.Length));
                AssertColumns(rows[0], "1=Dr.|2=Ann|3=Marie|4=Lee|5=Jr.|6=Acme|7=Sales|8=Manager|9=1 Work St|12=Worktown|13=WS|14=11111|15=Workland" +
                    "|16=2 Home Rd|19=Hometown|20=HS|21=22222|22=Homeland|31=555|32=222|38=111|41=333|50=Business|53=Business|58=Ann@acme.example|67=F|78=Met at the fair");
            }
        }

        /// <summary>
        /// Each case gives the layout, its column count, the expected columns of the card with a
        /// work address, and those of the card without one. For the second card, the work street
        /// and country must be empty while the neighbouring columns, such as the home country and
        /// the title in layout two, stay in place.
        /// </summary>
        [Theory]
        [InlineData(2, 33, "1=Ann|2=Lee|3=Ann Lee|4=Nick|5=Ann@acme.example|6=Ann@home.example|8=222|9=111|10=555|12=333" +
            "|13=2 Home Rd|14=Hometown|17=Homeland|18=1 Work St|22=Workland" +
            "|23=Manager|24=Sales|25=Acme|33=Met at the fair", "17=Homeland|18=|22=|23=Manager")]
        [InlineData(3, 29, "1=Ann|2=Lee|3=Marie|4=Ann Lee|5=Nick|6=Ann@acme.example|7=2 Home Rd|8=Hometown|9=22222|10=HS|11=Homeland" +
            "|12=111|13=666|14=333|16=1 Work St|17=Worktown|18=11111|19=WS|20=Workland|22=222|23=555|24=444|25=Acme|26=Manager|27=Sales|29=Met at the fair", "11=Homeland|16=|20=|22=222")]
        [InlineData(4, 54, "1=Ann|2=Marie|3=Lee|4=Nick|5=Ann@acme.example|9=111|10=222|11=555|12=333|15=Ann@acme.example|16=Ann@home.example" +
            "|20=Manager|21=Acme|22=1 Work St|23=Worktown|26=Workland|27=2 Home Rd|31=Homeland", "22=|26=|31=Homeland")]
        public void Csv_layouts_place_each_field_in_its_column(int layout, int columns, string expected, string expectedWithoutWorkAddress)
        {
            using (var wizard = new Wizard())
            {
                List<string[]> rows = Export(wizard, layout, Card("Ann") + Card("Bob", withWorkAddress: false));

                Assert.All(rows, row => Assert.Equal(columns, row.Length));
                AssertColumns(rows[0], expected);
                AssertColumns(rows[1], expectedWithoutWorkAddress);
            }
        }

        [Fact]
        public void Csv_export_reads_each_card_whole_and_keeps_a_quoted_note_in_its_column()
        {
            using (var wizard = new Wizard())
            {
                string[] row = Export(wizard, 1, Card("Ann").Replace("Met at the fair", "He said \"hi\""))[0];

                // The scratch item.vcf ending in END:VCARD shows that the card was handed on
                // whole, up to its last line.
                Assert.EndsWith("END:VCARD", File.ReadAllText(Path.Combine(wizard.Get<string>("scratchFolder"), "item.vcf")));
                Assert.Equal(78, row.Length);
                // The note's quotes come back after the doubled quotes are undone, and the note
                // stays in column 78 instead of splitting the row.
                AssertColumns(row, "78=He said \"hi\"");
            }
        }

        [Fact]
        public void Csv_export_stops_at_the_demo_limit()
        {
            using (var wizard = new Wizard())
                Assert.Equal(5, Export(wizard, 1, string.Concat(Enumerable.Range(1, 7).Select(i => Card("N" + i)))).Count);
        }

        [Fact]
        public void Save_as_switches_between_the_csv_run_and_the_duplicate_run()
        {
            using (var wizard = new Wizard())
            {
                var saveAs = wizard.Get<ComboBox>("saveAsComboBox");
                // Index 3 switches the run to the CSV mode, held as runMode 11, and index 0
                // switches it back to 0.
                saveAs.SelectedIndex = 3;
                Assert.Equal(11, wizard.Get<int>("runMode"));
                saveAs.SelectedIndex = 0;
                Assert.Equal(0, wizard.Get<int>("runMode"));
            }
        }
    }
}
