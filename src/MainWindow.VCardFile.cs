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
        private void saveinvalidvcard(MapiContact c1, string str)
        {
            try
            {
                string path = applicationFolder + Path.DirectorySeparatorChar + "invalidvcard.vcf";

                byte[] ar = File.ReadAllBytes(path);

                string s = Encoding.UTF8.GetString(ar, 0, ar.Length);
                string str1;
                string str2;
                 try
                {
                    str1 = string.Empty;
                    str2 = string.Empty; 

                    try
                    {
                    if(c1.BodyType == BodyContentType.Html)
                {

                        string body;
                    
                    body = c1.BodyHtml;
                    if (body.Length > 0)
                    {
                          body = body.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"Notes\">";
                        str2 = "</div>";
                       int position = s.IndexOf(str1);
                        int endpos = s.IndexOf(str2, position);
                        endpos = endpos + str2.Length;
                        s = s.Remove(position, endpos - position); 
                        string ss = string.Empty;
                       
                        body = body.Replace("&", "&amp;");
                        body = body.Replace("<", "&lt;"); 
                        ss = str1 + body + str2;
                        s = s.Insert(position, ss); 
                        
                      
                    }
                }
                    }
                    catch { }
                    try
                    {
                        
                      
                        string body;

                        body = c1.Body; 
                        
                        if (body.Length > 0)
                        {
                             body = body.Replace("\r\r\n", "\r\n");
                            str1 = "<div data-key=\"Body\">";
                            str2 = "</div>";

                            int position = s.IndexOf(str1, 0);
                            int endpos = s.IndexOf(str2, position);
                            endpos = endpos + str2.Length;
                            s = s.Remove(position, endpos - position);

                            string ss = string.Empty;

                            body = body.Replace("&", "&amp;");
                            body = body.Replace("<", "&lt;");
                            ss = str1 + body + str2;
                            s = s.Insert(position, ss);
                           
                        }
                    }
                    catch { }
                }
                catch { }

                string City;

                try
                {
                    City = c1.PhysicalAddresses.WorkAddress.City;
                    if (City.Length > 0)
                    {
                        City = City.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"WorkAddress_City\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + City + "]]>" + str2;
                        s = s.Insert(position, ss);
                       
                    }   
                }
                catch { }

                 try
                            {
string CompanyName = c1.ProfessionalInfo.CompanyName;
                    if (CompanyName.Length > 0)
                    {
                        CompanyName = CompanyName.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"ProfessionalInfo_CompanyName\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + CompanyName + "]]>" + str2;
                        s = s.Insert(position, ss);

                      
                    }
                            }
                            catch { }

                string Country;

                try
                {
                    Country = c1.PhysicalAddresses.WorkAddress.Country;
                    if (Country.Length > 0)
                    {
                        Country = Country.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"WorkAddress_Country\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + Country + "]]>" + str2;
                        s = s.Insert(position, ss);

                     
                    }
                }
                catch { }

                string BusinessFax;

                try
                {
                    BusinessFax = c1.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (BusinessFax.Length > 0)
                    {
                        BusinessFax = BusinessFax.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"BusinessFax_FaxNumber\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + BusinessFax + "]]>" + str2;
                        s = s.Insert(position, ss);

                       
                    }
                }
                catch { }

                string DepartmentName;

                try
                {
                    DepartmentName = c1.ProfessionalInfo.DepartmentName;
                    if (DepartmentName.Length > 0)
                    {
                        DepartmentName = DepartmentName.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"ProfessionalInfo_DepartmentName\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + DepartmentName + "]]>" + str2;
                        s = s.Insert(position, ss);

                       
                    }
                }
                catch { }

                string BusinessPhone;

                try
                {
                    BusinessPhone = c1.Telephones.BusinessTelephoneNumber;
                    if (BusinessPhone.Length > 0)
                    {
                        BusinessPhone = BusinessPhone.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"Telephones_BusinessTelephoneNumber\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + BusinessPhone + "]]>" + str2;
                        s = s.Insert(position, ss);

                      
                    }
                }
                catch { }

                string StateOrProvince;

                try
                {
                    StateOrProvince = c1.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (StateOrProvince.Length > 0)
                    {
                        StateOrProvince = StateOrProvince.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"WorkAddress_StateOrProvince\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + StateOrProvince + "]]>" + str2;
                        s = s.Insert(position, ss);

                    }
                }
                catch { }

                string Street;

                try
                {
                    Street = c1.PhysicalAddresses.WorkAddress.Street;
                    if (Street.Length > 0)
                    {
                        Street = Street.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"WorkAddress_Street\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + Street + "]]>" + str2;
                        s = s.Insert(position, ss);
                       
                    }
                }
                catch { }

                string Title;

                try
                {
                    Title = c1.ProfessionalInfo.Title;
                    if (Title.Length > 0)
                    {
                        Title = Title.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"ProfessionalInfo_Title\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + Title + "]]>" + str2;
                        s = s.Insert(position, ss);
                      
                    }
                }
                catch { }

                string Email1;

                try
                {
                    Email1 = c1.ElectronicAddresses.Email1.EmailAddress;
                    if (Email1.Length > 0)
                    {
                        Email1 = Email1.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"Email1_EmailAddress\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);
                        
                        string ss = string.Empty;
                        string email = Email1;
                        ss = str1 + email + str2 + "\r\n" + "<div data-key=\"Email1_AddressType\">" + 
                            "SMTP" + str2 + "\r\n" + "<div data-key=\"Email1_DisplayName\">"   + email + str2
                            + "\r\n" + "<div data-key=\"Email1_Label\">Default Work Email:" +  str2;
                        s = s.Insert(position, ss);
                        
                    }
                }
                catch { }

                string GivenName;

                try
                {
                    GivenName = c1.NameInfo.GivenName;
                    if (GivenName.Length > 0)
                    {
                        GivenName = GivenName.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"NameInfo_GivenName\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + GivenName + "]]>" + str2;
                        s = s.Insert(position, ss);

                      
                    }
                }
                catch { }

                string HomeFax;

                try
                {
                    HomeFax = c1.ElectronicAddresses.HomeFax.FaxNumber;
                    if (HomeFax.Length > 0)
                    {
                        HomeFax = HomeFax.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"HomeFax_FaxNumber\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + HomeFax + "]]>" + str2;
                        s = s.Insert(position, ss);
                       
                    }
                }
                catch { }

                string HomePhone;

                try
                {
                    HomePhone = c1.Telephones.HomeTelephoneNumber;
                    if (HomePhone.Length > 0)
                    {
                        HomePhone = HomePhone.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"Telephones_HomeTelephoneNumber\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + HomePhone + "]]>" + str2;
                        s = s.Insert(position, ss);
                      
                    }
                }
                catch { }

                string Surname;

                try
                {
                    Surname = c1.NameInfo.Surname;
                    if (Surname.Length > 0)
                    {
                        Surname = Surname.Replace("\r\r\n", "\r\n");
                        str1 = "<div data-key=\"NameInfo_Surname\">";
                        str2 = "</div>";

                        int position = s.IndexOf(str1, 0);
                        int endpos = s.IndexOf(str2, position);
                        endpos=endpos + str2.Length;
                        s = s.Remove(position, endpos - position);

                        string ss = string.Empty;

                        ss = str1 + "<![CDATA[" + Surname + "]]>" + str2;
                        s = s.Insert(position, ss);

                    }
                }
                catch { }

                try
                {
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

        private void WriteLog(string strTotal)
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

                    



                StreamWriter w = new StreamWriter(fs);
                w.WriteLine(strTotal);
                w.Close();
            }
            catch { }
        }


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
                    sb.Append(outputBytes[i].ToString("x2"));
                }
                return sb.ToString();
                }
            }
            catch { }
            return message.Trim();
        }


        private void ProcessFile( string inputFile, string outputFileDirectory )
        {
            try
            {

                  Guid gui;
                  string savepath1 = outputFileDirectory;
                  string temppath = Path.GetFileNameWithoutExtension(inputFile);

                  string strTotal = File.ReadAllText(inputFile);
                  string separator = "BEGIN:VCARD";

                  string[] sep ={ separator };

                  string[] strContacts = strTotal.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                  
                  string tempFilePath = tempDirectory;


                  foreach (string str in strContacts)
                  {
                      
                      if (cancelRequested == true)
                          break;

                      if (close_if_complete == true && contactsfound >= 5)
                          break;

                      UpdateProgress(contactsfound);

                          if (singleVCardBox.Checked == false)
                          {
                              outputFileDirectory = savepath1;

                              if (File.Exists(outputFileDirectory) == true)
                              {
                                  int v = 1;
                                  while (v < 20000)
                                  {
                                      outputFileDirectory = savepath1;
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
                          gui = Guid.NewGuid();
                          string tempPath = tempFilePath + scratchFolderName + Path.DirectorySeparatorChar + gui.ToString() + ".vcf";
                          tempPath = tempPath.Replace(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar, Path.DirectorySeparatorChar.ToString());

                          if (Directory.Exists(tempFilePath + scratchFolderName) == false)
                          {
                              Directory.CreateDirectory(tempFilePath + scratchFolderName);
                          }

                          File.WriteAllText(tempPath, separator + str); 

                          try
                          {
                              MapiContact.FromVCard(tempPath, System.Text.Encoding.UTF8);
                              SaveContact(tempPath, outputFileDirectory);

                              try
                              {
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
                              WriteLog("Invalid vCard skipped: " + inputFile + ": " + ex.Message);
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
