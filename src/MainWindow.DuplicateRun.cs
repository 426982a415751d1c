/*
 * Walks the source vCard files, works out a mirrored output folder for each one under the chosen
 * output path, and hands each source and output pair to ProcessFile. SaveContact keeps a card only
 * when its MD5 key is not already in contactHashes. The key is either the whole card text or the
 * ticked name, mobile and email fields. SaveContact raises contactsfound or duplicatesFound, which
 * RemoveDuplicates resets before its loop and logs after it. RemoveDuplicates then shows the
 * result, calls ClearMemory and opens the output folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Aspose.Email;
using System.Resources;
using System.Security.Policy;
using System.Security.Cryptography;
using Aspose.Email.Mail;
using MBOXConverterWizard.Properties;
using Thought.vCards;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Appends the card in INFileName to OUTFileName unless an equal key is already in
        /// contactHashes. Any exception that reaches the outer catch is only logged with the output
        /// name, and the card is then neither counted nor recorded.
        /// </summary>
        private void SaveContact(string INFileName, string OUTFileName)
        {
            try
            {
                StringBuilder sb;
                string hash;

                // Unticked, the key is built only from the chosen fields, so two cards that differ
                // elsewhere but share these fields count as duplicates.
                if (!this.matchWholeContactBox.Checked)
                {
                    // Each field read below sits in its own try, so a missing part, such as no
                    // email list or no name, leaves that property unset instead of ending the
                    // method.
                    vCard card = new vCard(INFileName);
                    VCardClass vc = new VCardClass();

                    try
                    {
                        // Only the first email address enters the key. An empty list throws here
                        // and the catch leaves EmailAddress unset.
                        vc.EmailAddress = card.EmailAddresses[0].Address;
                    }
                    catch
                    { }

                    try
                    {
                        vc.FirstName = card.GivenName;
                    }
                    catch
                    { }
                    try
                    {
                        vc.LastName = card.FamilyName;
                    }
                    catch
                    { }

                    // Scans phone slots 0 to 5 and takes the first one marked cellular. An index
                    // past the end throws, is caught, and the loop moves on, so a card with two
                    // phones just finds nothing at slots 2 to 5.
                    for (int i = 0; i <= 5; i++)
                    {
                        try
                        {
                            if (card.Phones[i].IsCellular)
                            {
                                vc.MobileTelephoneNumber = card.Phones[i].FullNumber;
                                break;
                            }
                        }
                        catch
                        { }
                    }

                    // Key parts are appended with no separator: ticked first name "Ann", last name
                    // "Lee" and mobile "555" give the key "AnnLee555".
                    sb = new StringBuilder();

                    try
                    {
                        // A null field makes Trim throw, and the catch then leaves that part out
                        // of the key.
                        if (firstNameBox.Checked && vc.FirstName.Trim() != string.Empty)
                            sb.Append(vc.FirstName.Trim());
                    }
                    catch
                    { }

                    try
                    {
                        if (lastNameBox.Checked && vc.LastName.Trim() != string.Empty)
                            sb.Append(vc.LastName.Trim());
                    }
                    catch
                    { }

                    try
                    {
                        if (mobileBox.Checked && vc.MobileTelephoneNumber.Trim() != string.Empty)
                            sb.Append(vc.MobileTelephoneNumber.Trim());
                    }
                    catch
                    { }

                    try
                    {
                        if (emailBox.Checked && vc.EmailAddress.Trim() != string.Empty)
                            sb.Append(vc.EmailAddress.Trim());
                    }
                    catch
                    { }

                    // When no ticked field has a value, a fixed marker becomes the key, so all
                    // such cards share one hash: the first is kept and the rest are counted as
                    // duplicates.
                    if (sb.ToString().Trim() == string.Empty)
                        sb.Append("NO_CONTACT_INFO_FOUND");

                    // CalculateMD5 turns the trimmed key into the value that is looked up in and
                    // added to contactHashes.
                    hash = CalculateMD5(sb.ToString().Trim());

                    // contactHashes is a List, so each lookup scans every hash kept so far in this
                    // run.
                    if (contactHashes.Contains(hash))
                    {
                        this.duplicatesFound++;
                    }
                    else
                    {
                        // What gets written is the whole original file, trimmed, not just the key
                        // fields.
                        sb = new StringBuilder();
                        sb.Append(File.ReadAllText(INFileName).Trim());

                        // The first kept card creates the file. Later ones are appended after a
                        // CRLF so each card starts on its own line.
                        if (!File.Exists(OUTFileName))
                            File.WriteAllText(OUTFileName, sb.ToString());
                        else
                        {
                            File.AppendAllText(OUTFileName,"\r\n");
                            File.AppendAllText(OUTFileName, sb.ToString());
                        }
                        // The hash is recorded only after the write has succeeded, so a card whose
                        // write threw is not treated as seen.
                        contactHashes.Add(hash);
                        this.contactsfound++;
                    }
                }
                else
                {
                    // Ticked, the key is the whole trimmed file text, so only cards whose trimmed
                    // text is identical count as duplicates.
                    sb = new StringBuilder();
                    sb.Append(File.ReadAllText(INFileName).Trim());

                    hash = CalculateMD5(sb.ToString().Trim());

                    if (contactHashes.Contains(hash))
                    {
                        this.duplicatesFound++;
                    }
                    else
                    {
                        if (!File.Exists(OUTFileName))
                            File.WriteAllText(OUTFileName, sb.ToString());
                        else
                        {
                            File.AppendAllText(OUTFileName, "\r\n");
                            File.AppendAllText(OUTFileName, sb.ToString());
                        }
                        contactHashes.Add(hash);
                        this.contactsfound++;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("Contact not saved to " + OUTFileName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Processes sourceFiles in order and then reports the totals and opens the results. Any
        /// exception not caught per file ends up in a message box.
        /// </summary>
        private void RemoveDuplicates()
        {
            try
            {
                // Counters are reset here and logged after the loop. contactHashes is emptied only
                // by ClearMemory at the end.
                this.duplicatesFound = 0;
                this.contactsfound = 0;
                int len = this.strSourceDirectory.Length;
                string lastParentDir = String.Empty;
                int numFolders = 0;

                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    try
                    {
                        // Cancel is checked before each file, so it takes effect between files,
                        // and the report below still runs.
                        if (cancelRequested)
                        {
                            break;
                        }

                        // With close_if_complete set, the loop stops once five contacts have been
                        // kept. Duplicates do not count toward this.
                        if (this.close_if_complete && this.contactsfound >= 5)
                            break;

                        try
                        {
                            // With no run source directory, the base comes from each file's own
                            // path: everything before the first separator at or after index 3. For
                            // example, C:\Cards\Work\a.vcf gives C:\Cards, and C:\a.vcf has none,
                            // so Substring(0, 3) gives C:\.
                            if (this.runSourceDirectory.Length == 0)
                            {
                                int index = this.sourceFiles[i].IndexOf(Path.DirectorySeparatorChar, 3);

                                if (index != -1)
                                {
                                    this.strSourceDirectory = this.sourceFiles[i].Substring(0, index);
                                    len = this.strSourceDirectory.Length;
                                }
                                else
                                {
                                    this.strSourceDirectory = this.sourceFiles[i].Substring(0, 3);
                                    len = this.strSourceDirectory.Length;
                                }
                            }
                        }
                        catch
                        { }

                        string strFileName = String.Empty;

                        // strFileName becomes the name without its last extension, so a.b.vcf
                        // gives a.b.
                        int slashPos = this.sourceFiles[i].LastIndexOf(Path.DirectorySeparatorChar);

                        if (slashPos != -1)
                        {
                            strFileName = this.sourceFiles[i].Substring(slashPos + 1);
                            
                            // messagePrefix holds the parent folder, cut to its last 40 characters
                            // behind "..." when it is longer.
                            this.messagePrefix = this.sourceFiles[i].Substring(0, slashPos);

                            string st = this.messagePrefix;

                            if (st.Length > 40)
                            {
                                st = st.Remove(0, st.Length - 40);
                                st = "..." + st;
                            }

                            this.messagePrefix = st;
                            slashPos = strFileName.LastIndexOf('.');
                            if (slashPos != -1)
                                strFileName = strFileName.Substring(0, slashPos);
                        }

                        string strOutputDir = String.Empty;
                        string strOutputInitialDir = String.Empty;

                        // The output root is the base's last folder name under the output path:
                        // base C:\Cards and output D:\Out give D:\Out\Cards.
                        slashPos = this.strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);

                        if (slashPos != -1)
                        {
                            strOutputInitialDir = this.strSourceDirectory.Substring(slashPos + 1);

                            strOutputDir = strOutputInitialDir;
                            
                            try
                            {
                                strOutputDir = outputPathBox.Text + "\\" + strOutputDir;

                                if (!Directory.Exists(strOutputDir))
                                {
                                    Directory.CreateDirectory(strOutputDir);
                                }
                            }
                            catch
                            { }
                        }
                        else
                            strOutputDir = outputPathBox.Text;

                        // strSubItems is the path below the base. With base C:\Cards (len 8),
                        // C:\Cards\Work\a.vcf gives Work\a.vcf.
                        string strSubItems = sourceFiles[i].Substring(len + 1);

                        slashPos = this.strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);

                        // Check if output subdirs are needed
                        if (slashPos != -1)
                        {
                            // Each pass peels one leading folder off strSubItems and appends it to
                            // strOutputDir, creating it if needed, until only the file name
                            // remains. Work\a.vcf thus yields D:\Out\Cards\Work.
                            while (slashPos != -1)
                            {
                                slashPos = strSubItems.IndexOf(Path.DirectorySeparatorChar);

                                if (slashPos != -1)
                                {
                                    string firstItem = strSubItems.Substring(0, slashPos);
                                    if (!Directory.Exists(strOutputDir + "\\" + firstItem))
                                    {
                                        strOutputDir = strOutputDir + "\\" + firstItem;
                                        Directory.CreateDirectory(strOutputDir);
                                    }
                                    else
                                        strOutputDir = strOutputDir + "\\" + firstItem;
                                    strSubItems = strSubItems.Remove(0, slashPos + 1);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        string strLastParentDir = string.Empty;
                        
                        // numFolders counts consecutive files that share a parent folder and
                        // restarts at 1 when the parent changes.
                        slashPos = this.sourceFiles[i].LastIndexOf(Path.DirectorySeparatorChar);
                        
                        if (slashPos != -1)
                        {
                            strLastParentDir = this.sourceFiles[i].Substring(0, slashPos);
                            
                            if (strLastParentDir == lastParentDir || lastParentDir.Length==0)
                                numFolders++;
                            else
                                numFolders = 1;
                            
                            lastParentDir = strLastParentDir;
                        }
                        else
                            numFolders = i;

                        string strOutputFile=string.Empty;

                        // The output is the base name plus .copy.vcf in the mirrored folder, so
                        // a.vcf becomes a.copy.vcf.
                        if (this.singleVCardBox.Checked && i == 0)
                            strOutputFile = (strOutputDir + "\\" + strFileName + ".copy.vcf");
                        else 
                            strOutputFile = (strOutputDir + "\\" + strFileName + ".copy.vcf");
                        
                        // An exception for one file is swallowed here, so the loop goes on with
                        // the next file.
                        ProcessFile(this.sourceFiles[i], strOutputFile);
                    }
                    catch
                    { }
                }

                try
                {
                    // Totals are logged however the loop ended: normally, by cancel, or by the
                    // five-contact limit.
                    string msg = "Parent Directory: " + strSourceDirectory;
                    WriteLog(msg);

                    msg = "Contacts: " + "\t" + this.contactsfound.ToString();
                    WriteLog(msg);

                    msg = "Duplicates: " + "\t" + this.duplicatesFound.ToString();
                    WriteLog(msg);
                }
                catch
                { }

                string dstDir;

                // The wording tells the user whether the run finished or was cancelled.
                if (cancelRequested)
                    dstDir = "Files are saved at: ";
                else
                    dstDir = "Files have been saved at: ";

                dstDir += "\r\n" + "\r\n" + outputPathBox.Text.Trim();

                try
                {
                    string msg = "Output Directory: " + outputPathBox.Text.Trim();
                    WriteLog(msg);
                    
                    if(cancelRequested)
                        WriteLog("\r\n");
                    else
                        WriteLog("STATUS_MESSAGE");
                }
                catch
                { }

                // The output path is read before the message boxes, which block, and the folder is
                // opened only after they are closed.
                string dstOutputDir = outputPathBox.Text;
                // Clear memory
                ClearMemory();
                // Popup message box
                MainWindow.TopMostMessageBox.Show(dstDir, messageCaption);
                // Popup another message box
                if (this.close_if_complete)
                {
                    dstDir = "Now resulting files can be renamed!";
                    MainWindow.TopMostMessageBox.Show(dstDir, messageCaption);
                }

                // If a file by this name lies in the application folder, explorer opens it before
                // the output folder.
                String lookfile = applicationFolder + "\\2committx.html";

                if (File.Exists(lookfile))
                {
                    System.Diagnostics.Process.Start("explorer", lookfile);
                }

                // Open output directory for browsing
                if (Directory.Exists(dstOutputDir))
                {
                    // Opens the output folder only if it exists.
                    System.Diagnostics.Process.Start ("explorer", dstOutputDir);
                }
            }
            catch (Exception ex)
            {
                // Failures outside the per-file and log blocks are shown to the user rather than
                // logged.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
