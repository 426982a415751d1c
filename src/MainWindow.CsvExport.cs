/*
 * Turns vCard files into contact CSV output. ExportContacts walks sourceFiles, picks a destination
 * folder for each file and passes the file to ReadFolderStructure. ReadFolderStructure splits the
 * file's text into BEGIN:VCARD to END:VCARD blocks and writes each block to a scratch .vcf file.
 * It loads that file as a MapiContact and, for saving type 1, hands it to SaveCSV. The two methods
 * share cancelRequested, fileCounter, close_if_complete and FinalreportName. After all files,
 * ExportContacts moves and deletes folders, calls ZipDirectory, shows a message and opens
 * Explorer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Mapi;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {

        #region CSV export
        /// <summary>
        /// Exports the contacts of the run's files to Contacts.csv in the destination folder.
        /// </summary>
        private void ExportContacts()
        {
            try
            {
                //loop 
                int mboxCount = strSourceDirectory.Length;
                // cancelRequested is checked at the start of each iteration. Once it is set, no
                // further files are read, but the steps after the loop still run.
                for (int count = 0; count < sourceFiles.Count; count++)
                {
                    // An error on one file is swallowed here, so the remaining files are still
                    // processed.
                    try
                    {
                        if (cancelRequested == false)
                        {
                            string strFileName = string.Empty;
                            // For example, "C:\in\a.vcf" sets FinalreportName to "a.vcf" and
                            // strFileName to "a". Without a separator, strFileName stays empty and
                            // FinalreportName is left unchanged.
                            int position = sourceFiles[count].LastIndexOf(Path.DirectorySeparatorChar);
                            if (position != -1)
                            {
                                strFileName = sourceFiles[count].Substring(position + 1);
                                FinalreportName = strFileName;
                                position = strFileName.LastIndexOf('.');
                                if (position != -1) strFileName = strFileName.Substring(0, position);
                            }


                            string destDir = string.Empty;
                            string strNewDirectory = string.Empty;
                            //with file name folder
                            int index = strSourceDirectory.LastIndexOf(Path.DirectorySeparatorChar);
                            // The Contacts subfolder is used only when strSourceDirectory contains
                            // a separator. Otherwise destDir is the output folder itself.
                            if (index != -1)
                            {
                                strNewDirectory = strSourceDirectory.Substring(index + 1);
                                destDir = strNewDirectory;
                                try
                                {
                                    destDir = outputPathBox.Text + '\\' + "Contacts";
                                    if (!System.IO.Directory.Exists(destDir))
                                    {
                                        // Any error while creating the folder is ignored by the
                                        // empty catch.
                                        System.IO.Directory.CreateDirectory(Path.GetFullPath(destDir));
                                    }
                                }
                                catch { }
                            }
                            else { destDir = outputPathBox.Text; }

                            //read source vCard file
                            ReadFolderStructure(1, null, null, destDir, sourceFiles[count], "");
                        }
                        else break;
                    }
                    catch { }
                }


                // Each step after the loop has its own empty catch, so a failure in one step does
                // not skip the later ones.
                try
                {
                    UpdateStatus(-3);
                    string directoryToRemoveLastDateVcf = outputPathBox.Text + "\\Contacts";
                    string directoryToRemoveLastDateVcf_Dest = outputPathBox.Text + "\\mbox_Contacts_Backup";
                    FMove(directoryToRemoveLastDateVcf, directoryToRemoveLastDateVcf_Dest);
                }
                catch
                { }
                //Save Report
                try
                {
                    UpdateStatus(-1);
                    string reportName = FinalreportName;
                    // Cuts from a case-insensitive ".PST" match to the end, so "box.pst" becomes
                    // "box". Without a match the name is unchanged.
                    int index = reportName.LastIndexOf(".PST", StringComparison.OrdinalIgnoreCase);
                    if (index != -1)
                    {
                        reportName = reportName.Remove(index, reportName.Length - index);
                    }

                    // Hyphens replace colons in the time, so the report file name holds no colon.
                    string date = System.DateTime.Now.ToString("dd-MM-yyyy HH-mm-ss");
                    string fileName = "Report_" + date + ".csv";
                    string outputPath = outputPathBox.Text + "\\" + fileName;

                    ZipDirectory(outputPathBox.Text, outputPath);
                }
                catch { }

                try
                {
                    string strdestDirectoryName = outputPathBox.Text + "\\" + "mbox_Contacts_Backup";
                    UpdateStatus(-2);
                    // Deletes recursively the backup folder that FMove filled above. If the folder
                    // is missing, the exception is ignored.
                    Directory.Delete(strdestDirectoryName, true);
                }
                catch { }

                string MessageBoxText = "";
                if (!cancelRequested) MessageBoxText = "Operation Complete"; else MessageBoxText = "Operation stop.";

                MessageBoxText += "\nCheck Folder: " + outputPathBox.Text.Trim();

                string final_Destination_Path = outputPathBox.Text;
                MakeTopMost();
                TopMostMessageBox.Show(MessageBoxText, messageCaption);

                // close_if_complete also makes ReadFolderStructure stop after five contacts.
                if (close_if_complete)
                {
                    MessageBoxText = "Next time pausing, x61 will ask about destination and your lastly scanned data will be shown.";
                    TopMostMessageBox.Show(MessageBoxText, messageCaption);
                }

                // Explorer opens only if the output folder still exists.
                if (Directory.Exists(final_Destination_Path))
                    System.Diagnostics.Process.Start("explorer.exe", final_Destination_Path);
            }
            catch (Exception err)
            {
                // Only errors thrown outside the inner guards reach this handler.
                MessageBox.Show(err.Message);
            }
        }


        /// <summary>
        /// Reads each vCard of the file at strTreePath and, for saving type 1, appends it to the
        /// Contacts.csv in folderPath.
        /// </summary>
        /// <param name="folderInfo_Write"></param>
        public void ReadFolderStructure(int iSavingType, MboxrdStorageReader objMStorageReader, Aspose.Email.Storage.Pst.FolderInfo folderInfo_Write, string folderPath, string strTreePath, string strCurrentFolder)
        {
            try
            {
                // The name is shortened to its last 40 characters. A 45-character name keeps its
                // last 40 behind "...", giving 43.
                int index = strTreePath.LastIndexOf(Path.DirectorySeparatorChar);
                if (index != -1)
                {
                    string path = strTreePath.Substring(index + 1);
                    string path1 = path;
                    if (path1.Length > 40)
                    {
                        path1 = path1.Remove(0, path1.Length - 40);
                        path1 = "..." + path1;
                    }
                    FinalreportName = path1;
                }

                try
                {
                    byte[] oMessageBytes = File.ReadAllBytes(strTreePath);
                    string oVCardData = System.Text.Encoding.Default.GetString(oMessageBytes);


                    bool blnRead = true;
                    // The loop ends on cancel, when no BEGIN:VCARD is left, when no END:VCARD
                    // follows it, or at the five-contact limit.
                    while (blnRead)
                    {

                        if (cancelRequested == true) break;
                        int iBeginIndex = oVCardData.IndexOf("BEGIN:VCARD", 0);
                        if (iBeginIndex == -1) break;

                        int iEndIndex = oVCardData.IndexOf("END:VCARD", iBeginIndex);
                        if (iEndIndex == -1) break;

                        // fileCounter is not reset here, so the limit of five counts contacts
                        // across all files of the run.
                        if (fileCounter >= 5 && close_if_complete == true) break;

                        UpdateStatus(fileCounter + 1);
                        fileCounter++;

                        // The block includes "END:VCARD". With BEGIN at 10 and END at 100, the
                        // length is 100+9-10=99, covering indexes 10 to 108.
                        string oSingleVCardData = oVCardData.Substring(
                                iBeginIndex, iEndIndex + "END:VCARD".Length - iBeginIndex);
                        // A card with no \n gets its \r characters replaced by \n, so files using
                        // bare CR still have line breaks.
                        if (oSingleVCardData.IndexOf("\n", 0) == -1)
                        {
                            oSingleVCardData = oSingleVCardData.Replace("\r", "\n");
                        }
                        // The text is removed only up to iEndIndex, so the remainder starts with
                        // "END:VCARD". The next search from 0 then reaches the following card.
                        oVCardData = oVCardData.Remove(0, iEndIndex);
                        // The same scratch file is rewritten for every card, so cards are handled
                        // one at a time.
                        string filename = scratchFolder + @"\item" + ".vcf";
                        if (File.Exists(filename))
                            File.Delete(filename);

                        File.WriteAllText(filename, oSingleVCardData, System.Text.Encoding.UTF8);


                        try
                        {
                            // If the card cannot be parsed, the error is logged and the loop goes
                            // on to the next card.
                            MapiContact objMapiContact = MapiContact.FromVCard(filename, Encoding.UTF8);
                            if (iSavingType == 1)
                            {
                                // Every contact is passed to SaveCSV with the same Contacts.csv
                                // path in folderPath.
                                string final_Path = folderPath + @"\" + "Contacts.csv";
                                SaveCSV(objMapiContact, final_Path);
                            }

                         
                        }
                        catch (Exception ex)
                        {
                            WriteLog("Contact not exported from " + strTreePath + ": " + ex.Message);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // If the file cannot be read, the error is logged and this file produces no
                    // contacts.
                    WriteLog("File not exported: " + strTreePath + ": " + ex.Message);
                }
            }
            catch { }
        }
        #endregion
    }
}
