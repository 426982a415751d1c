/*
 * Splits a vCard file into single cards and hands each card that Aspose's MapiContact.FromVCard
 * can parse to SaveContact, logging a line for each card that fails. ProcessFile drives this.
 * Between cards it reads the shared flags cancelRequested, close_if_complete and contactsfound.
 * Unless singleVCardBox is checked, it picks a free output name, and it stages each card as a
 * GUID-named file under tempDirectory plus scratchFolderName. saveinvalidvcard fills a separate
 * template, invalidvcard.vcf in applicationFolder, with a contact's fields, then writes or appends
 * the result to a given path and counts each write in invalidCardsSaved. WriteLog appends lines to
 * a log file in applicationFolder, and CalculateMD5 turns a string into a lowercase hex MD5
 * digest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using MBOXConverterWizard.Properties;
using System.Security.Cryptography; 

using Thought.vCards;
using Microsoft.SqlServer.Server;

using Aspose.Email.Mapi;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Builds one record from the template, field by field, by replacing the element &lt;div
        /// data-key="KEY"&gt;...&lt;/div&gt; with a copy that holds the contact's value, then
        /// writes or appends the record to path str. Each field has its own try/catch. A null value
        /// (its Length throws) or a key missing from the template (IndexOf gives -1 and the next
        /// IndexOf throws) skips just that field and leaves the template's own content there. Empty
        /// values are skipped too.
        /// </summary>
        private void saveinvalidvcard(MapiContact contact, string str)
        {
            try
            {
                string path = applicationFolder + Path.DirectorySeparatorChar + "invalidvcard.vcf";

                // If the template cannot be read, the outer catch ends the method with nothing
                // written and invalidCardsSaved unchanged.
                byte[] ar = File.ReadAllBytes(path);

                // GetString keeps a leading byte order mark as a character, so if the template
                // file has one it goes into every record.
                string s = Encoding.UTF8.GetString(ar, 0, ar.Length);
                string startTag;
                string endTag;
                 try
                {
                    startTag = string.Empty;
                    endTag = string.Empty; 

                    try
                    {
                    // Notes is filled from BodyHtml only when the body type is Html, while Body
                    // below is filled whatever the type, so an HTML contact can fill both
                    // elements.
                    if(contact.BodyType == BodyContentType.Html)
                {

                        string body;
                    
                    body = contact.BodyHtml;
                    if (body.Length > 0)
                    {
                          // Collapses a doubled carriage return before a line feed, e.g.
                          // "a\r\r\nb" becomes "a\r\nb"; every field below does the same.
                          body = body.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"Notes\">";
                        endTag = "</div>";
                       // Takes the first start tag and the first "</div>" after it, cuts out that
                       // whole element and inserts the new one at the same index, so the
                       // template's order is kept. Example: <div data-key="Notes">x</div> at index
                       // 100 gives endpos 123 + 6 = 129, so Remove(100, 29) drops all 29
                       // characters of the element.
                       int position = s.IndexOf(startTag);
                        int endpos = s.IndexOf(endTag, position);
                        endpos = endpos + endTag.Length;
                        s = s.Remove(position, endpos - position); 
                        string element = string.Empty;
                       
                        // Ampersands are escaped before "<" so the "&" of each new "&lt;" is not
                        // escaped again; ">" and quotes stay as they are. Example: "a<b & c"
                        // becomes "a&lt;b &amp; c".
                        body = body.Replace("&", "&amp;");
                        body = body.Replace("<", "&lt;"); 
                        element = startTag + body + endTag;
                        s = s.Insert(position, element); 
                        
                      
                    }
                }
                    }
                    catch { }
                    try
                    {
                        
                      
                        string body;

                        body = contact.Body; 
                        
                        if (body.Length > 0)
                        {
                             body = body.Replace("\r\r\n", "\r\n");
                            startTag = "<div data-key=\"Body\">";
                            endTag = "</div>";

                            int position = s.IndexOf(startTag, 0);
                            int endpos = s.IndexOf(endTag, position);
                            endpos = endpos + endTag.Length;
                            s = s.Remove(position, endpos - position);

                            string element = string.Empty;

                            body = body.Replace("&", "&amp;");
                            body = body.Replace("<", "&lt;");
                            element = startTag + body + endTag;
                            s = s.Insert(position, element);
                           
                        }
                    }
                    catch { }
                }
                catch { }

                string City;

                try
                {
                    // Only the work address is read; the home address fields are not written to
                    // the record.
                    City = contact.PhysicalAddresses.WorkAddress.City;
                    if (City.Length > 0)
                    {
                        City = City.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"WorkAddress_City\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        // Fields other than the bodies and Email1 go in as a CDATA section instead
                        // of escaped text, e.g. City "Paris" gives <div
                        // data-key="WorkAddress_City"><![CDATA[Paris]]></div>.
                        element = startTag + "<![CDATA[" + City + "]]>" + endTag;
                        s = s.Insert(position, element);
                       
                    }   
                }
                catch { }

                 try
                            {
string CompanyName = contact.ProfessionalInfo.CompanyName;
                    if (CompanyName.Length > 0)
                    {
                        CompanyName = CompanyName.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"ProfessionalInfo_CompanyName\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + CompanyName + "]]>" + endTag;
                        s = s.Insert(position, element);

                      
                    }
                            }
                            catch { }

                string Country;

                try
                {
                    Country = contact.PhysicalAddresses.WorkAddress.Country;
                    if (Country.Length > 0)
                    {
                        Country = Country.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"WorkAddress_Country\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + Country + "]]>" + endTag;
                        s = s.Insert(position, element);

                     
                    }
                }
                catch { }

                string BusinessFax;

                try
                {
                    // Fax numbers come from ElectronicAddresses, not from Telephones.
                    BusinessFax = contact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (BusinessFax.Length > 0)
                    {
                        BusinessFax = BusinessFax.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"BusinessFax_FaxNumber\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + BusinessFax + "]]>" + endTag;
                        s = s.Insert(position, element);

                       
                    }
                }
                catch { }

                string DepartmentName;

                try
                {
                    DepartmentName = contact.ProfessionalInfo.DepartmentName;
                    if (DepartmentName.Length > 0)
                    {
                        DepartmentName = DepartmentName.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"ProfessionalInfo_DepartmentName\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + DepartmentName + "]]>" + endTag;
                        s = s.Insert(position, element);

                       
                    }
                }
                catch { }

                string BusinessPhone;

                try
                {
                    BusinessPhone = contact.Telephones.BusinessTelephoneNumber;
                    if (BusinessPhone.Length > 0)
                    {
                        BusinessPhone = BusinessPhone.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"Telephones_BusinessTelephoneNumber\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + BusinessPhone + "]]>" + endTag;
                        s = s.Insert(position, element);

                      
                    }
                }
                catch { }

                string StateOrProvince;

                try
                {
                    StateOrProvince = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (StateOrProvince.Length > 0)
                    {
                        StateOrProvince = StateOrProvince.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"WorkAddress_StateOrProvince\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + StateOrProvince + "]]>" + endTag;
                        s = s.Insert(position, element);

                    }
                }
                catch { }

                string Street;

                try
                {
                    Street = contact.PhysicalAddresses.WorkAddress.Street;
                    if (Street.Length > 0)
                    {
                        Street = Street.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"WorkAddress_Street\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + Street + "]]>" + endTag;
                        s = s.Insert(position, element);
                       
                    }
                }
                catch { }

                string Title;

                try
                {
                    Title = contact.ProfessionalInfo.Title;
                    if (Title.Length > 0)
                    {
                        Title = Title.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"ProfessionalInfo_Title\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + Title + "]]>" + endTag;
                        s = s.Insert(position, element);
                      
                    }
                }
                catch { }

                string Email1;

                try
                {
                    // Only Email1 is written. It fills four elements joined by "\r\n" in place of
                    // the single Email1_EmailAddress element: the address, the fixed type SMTP,
                    // the address again as display name, and a fixed label. Unlike the other
                    // fields, the address is neither escaped nor wrapped in CDATA.
                    Email1 = contact.ElectronicAddresses.Email1.EmailAddress;
                    if (Email1.Length > 0)
                    {
                        Email1 = Email1.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"Email1_EmailAddress\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);
                        
                        string element = string.Empty;
                        string email = Email1;
                        element = startTag + email + endTag + "\r\n" + "<div data-key=\"Email1_AddressType\">" + 
                            "SMTP" + endTag + "\r\n" + "<div data-key=\"Email1_DisplayName\">"   + email + endTag
                            + "\r\n" + "<div data-key=\"Email1_Label\">Default Work Email:" +  endTag;
                        s = s.Insert(position, element);
                        
                    }
                }
                catch { }

                string GivenName;

                try
                {
                    GivenName = contact.NameInfo.GivenName;
                    if (GivenName.Length > 0)
                    {
                        GivenName = GivenName.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"NameInfo_GivenName\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + GivenName + "]]>" + endTag;
                        s = s.Insert(position, element);

                      
                    }
                }
                catch { }

                string HomeFax;

                try
                {
                    HomeFax = contact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (HomeFax.Length > 0)
                    {
                        HomeFax = HomeFax.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"HomeFax_FaxNumber\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + HomeFax + "]]>" + endTag;
                        s = s.Insert(position, element);
                       
                    }
                }
                catch { }

                string HomePhone;

                try
                {
                    HomePhone = contact.Telephones.HomeTelephoneNumber;
                    if (HomePhone.Length > 0)
                    {
                        HomePhone = HomePhone.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"Telephones_HomeTelephoneNumber\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + HomePhone + "]]>" + endTag;
                        s = s.Insert(position, element);
                      
                    }
                }
                catch { }

                string Surname;

                try
                {
                    Surname = contact.NameInfo.Surname;
                    if (Surname.Length > 0)
                    {
                        Surname = Surname.Replace("\r\r\n", "\r\n");
                        startTag = "<div data-key=\"NameInfo_Surname\">";
                        endTag = "</div>";

                        int position = s.IndexOf(startTag, 0);
                        int endpos = s.IndexOf(endTag, position);
                        endpos=endpos + endTag.Length;
                        s = s.Remove(position, endpos - position);

                        string element = string.Empty;

                        element = startTag + "<![CDATA[" + Surname + "]]>" + endTag;
                        s = s.Insert(position, element);

                    }
                }
                catch { }

                try
                {
                    // A new file gets the record as UTF-8 bytes. An existing file has the record
                    // appended, and File.AppendAllText also writes UTF-8 without a byte order
                    // mark, so one path can collect many records. The counter rises only after a
                    // write returns without throwing.
                    if (File.Exists(str) == false)
                    {
                        File.WriteAllBytes(str, Encoding.UTF8.GetBytes(s));
                        invalidCardsSaved++;
                    }
                    else
                    {
                        File.AppendAllText(str, s);
                        invalidCardsSaved++;
                    }
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Appends message as one line to vCardDuplicateRemoverLog.txt in applicationFolder and
        /// creates the file on first use. Every exception inside is swallowed, so a failed write,
        /// such as one on a locked file, never reaches the caller.
        /// </summary>
        private void WriteLog(string message)
        {

            try
            {
                FileStream fs = null;

                string path = applicationFolder + Path.DirectorySeparatorChar + "vCardDuplicateRemoverLog.txt";
               
                   
                    FileInfo f = new FileInfo(path);
                    if (!f.Exists)
                    {
                        fs = f.Create();
                    }
                    else
                    {
                        fs = new FileStream(path, FileMode.Append);
                    }

                    



                // Closing the writer flushes it and also closes fs, which releases the file for
                // the next call.
                StreamWriter w = new StreamWriter(fs);
                w.WriteLine(message);
                w.Close();
            }
            catch { }
        }


        /// <summary>
        /// Hashes the UTF-8 bytes of message with MD5 and returns the 16-byte digest as 32
        /// lowercase hex digits, e.g. "abc" gives 900150983cd24fb0d6963f7d28e17f72. If hashing
        /// throws, the trimmed input is returned instead.
        /// </summary>
        public static string CalculateMD5(string message)
        {
            try
            {
                using (MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(message);
                byte[] outputBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < outputBytes.Length; i++)
                {
                    // "x2" writes two lowercase digits per byte with a leading zero, e.g. 0x0A
                    // becomes "0a", so every digest has the same length.
                    sb.Append(outputBytes[i].ToString("x2"));
                }
                return sb.ToString();
                }
            }
            catch { }
            return message.Trim();
        }


        /// <summary>
        /// Splits inputFile into cards, checks each card by parsing a staged copy with
        /// MapiContact.FromVCard, and passes the staged path with the chosen output path to
        /// SaveContact. outputFileDirectory is tested with File.Exists and given "_N.vcf" names, so
        /// it is used as an output file path. A failure on one card is logged or swallowed and the
        /// loop goes on to the next card. A failure before the loop, such as an unreadable input
        /// file, ends the method without a log line.
        /// </summary>
        private void ProcessFile( string inputFile, string outputFileDirectory )
        {
            try
            {

                  Guid guid;
                  string savepath1 = outputFileDirectory;
                  string temppath = Path.GetFileNameWithoutExtension(inputFile);

                  string fileText = File.ReadAllText(inputFile);
                  string separator = "BEGIN:VCARD";

                  string[] sep ={ separator };

                  // The split is case-sensitive and removes the header from each piece, which then
                  // still ends with its own END:VCARD and line break. Any non-empty text before
                  // the first header becomes a piece of its own. Example:
                  // "BEGIN:VCARD\nA\nEND:VCARD\nBEGIN:VCARD\nB\nEND:VCARD\n" gives
                  // "\nA\nEND:VCARD\n" and "\nB\nEND:VCARD\n", and the empty leading piece is
                  // dropped.
                  string[] strContacts = fileText.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                  
                  string tempFilePath = tempDirectory;


                  foreach (string str in strContacts)
                  {
                      
                      // Checked once per card, so a cancel takes effect before the next card is
                      // staged.
                      if (cancelRequested == true)
                          break;

                      // With close_if_complete set, the loop stops once contactsfound reaches 5;
                      // this method only reads contactsfound and never changes it.
                      if (close_if_complete == true && contactsfound >= 5)
                          break;

                      UpdateProgress(contactsfound);

                          // When singleVCardBox is checked the path is left as passed, so every
                          // card is saved to the same output path.
                          if (singleVCardBox.Checked == false)
                          {
                              // Reset to the path as passed for each card, so a numbered name
                              // chosen for the previous card is not numbered again.
                              outputFileDirectory = savepath1;

                              if (File.Exists(outputFileDirectory) == true)
                              {
                                  int v = 1;
                                  while (v < 20000)
                                  {
                                      outputFileDirectory = savepath1;
                                      // Example: if "out\c.vcf" exists, the loop tries
                                      // "out\c_1.vcf", "out\c_2.vcf" and so on and keeps the first
                                      // that does not exist. Replace drops every ".vcf" in the
                                      // path, not only a trailing one. If every name up to _19999
                                      // exists, the loop ends holding the _19999 name.
                                      outputFileDirectory = outputFileDirectory.Replace(".vcf", "");
                                      outputFileDirectory = outputFileDirectory + "_" + v.ToString() + ".vcf";

                                      if (File.Exists(outputFileDirectory) == false)
                                          break;

                                      v = v + 1;
                                  }
                              }
                          }


                      try
                      {
                          guid = Guid.NewGuid();
                          // A new GUID for each card gives each staged card a file of its own.
                          string tempPath = tempFilePath + scratchFolderName + Path.DirectorySeparatorChar + guid.ToString() + ".vcf";
                          // Collapses each doubled directory separator, e.g. where tempDirectory
                          // ends with a separator and scratchFolderName starts with one.
                          tempPath = tempPath.Replace(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar, Path.DirectorySeparatorChar.ToString());

                          if (Directory.Exists(tempFilePath + scratchFolderName) == false)
                          {
                              Directory.CreateDirectory(tempFilePath + scratchFolderName);
                          }

                          // Puts back the header that the split removed, so the staged file holds
                          // one whole card.
                          File.WriteAllText(tempPath, separator + str); 

                          try
                          {
                              // The parsed contact is discarded. The call only serves as a check,
                              // and a card it rejects goes to the catch below without reaching
                              // SaveContact.
                              MapiContact.FromVCard(tempPath, System.Text.Encoding.UTF8);
                              // An exception from SaveContact lands in the same catch, so it is
                              // also logged as an invalid card and the staged file is deleted.
                              SaveContact(tempPath, outputFileDirectory);

                              try
                              {
                                  // The staged file is deleted only when its path ends in .vcf and
                                  // contains tempFilePath; a failed delete is ignored.
                                  if (tempPath.EndsWith(".vcf") == true)
                                  {
                                      if (tempPath.Contains(tempFilePath) == true)
                                      {
                                          File.Delete(tempPath);
                                      }
                                  }
                              }
                              catch (Exception ex)
                              {
                              }
                          }
                          catch (Exception ex)
                          {
                              // The log line names the input file and the exception message, but
                              // not which card in the file failed.
                              WriteLog("Invalid vCard skipped: " + inputFile + ": " + ex.Message);
                              // If this delete throws, the per-card catch below swallows it and
                              // the loop moves on.
                              File.Delete(tempPath);
                          }
                      }
                      catch (Exception ex)
                      {
                      }
                    } 

                }   
                catch (Exception ex)
                {
                }
        }

    }
}
