/*
 * Fills an HTML template, copied from the application's Data folder, with one mail's attachments,
 * body, addresses, subject and times, and writes the result over the copy. Sections are found by
 * their marker tags and then replaced, or preceded, by generated markup. Each section has its own
 * try, so a missing marker or field skips only that section. Attachments from both the MapiMessage
 * and the MailMessage are saved under mail_data\attachments below FileDIR, and IsPathInsideFolder
 * drops any whose name would resolve elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Aspose.Email;
using Aspose.Email.Mapi;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Returns true only when filePath resolves to a path strictly below baseFolder. The base
        /// gets exactly one trailing separator, case is ignored, and the folder itself does not
        /// count. With base C:\Out\att, the file C:\Out\att\..\x.txt resolves to C:\Out\x.txt and
        /// gives false. C:\Out\attic\a.txt also gives false, because the separator is part of the
        /// prefix.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string filePath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) && fullPath.Length > basePath.Length;
        }

        /// <summary>
        /// Attachments come from both messages. Body, subject and times come from msg, and the
        /// address lists from mailMessage. A failure outside the inner blocks, such as a missing
        /// template, ends the method silently.
        /// </summary>
        private void ExportMessageToHtml(MailMessage mailMessage, MapiMessage msg, string FilePath, string FileDIR)
        {
            try
            {
                // The template is copied over FilePath, overwriting it, and read back as UTF-8.
                // Every later step edits this string in memory until the single write at the end.
                string resourcePath = applicationFolder + @"\" + @"Data\MsgHtmlResources";
                File.Copy(resourcePath, FilePath, true);
                byte[] readFilecontent = File.ReadAllBytes(FilePath);
                string xmlContent = System.Text.Encoding.UTF8.GetString(readFilecontent);

                #region Element Attachments Creation

                try
                {

                    string AttachmentsHtml = string.Empty;
                    // The attachment folder is created only when either message has attachments,
                    // and the same test later decides whether the table is closed and inserted.
                    string AttachmentsOutputPath = FileDIR + @"\" + @"mail_data\attachments";

                    #region Attachments Folder and Table

                    // Create the attachments folder and start the attachments table

                    if (mailMessage.Attachments.Count > 0 || msg.Attachments.Count > 0)
                    {
                        if (System.IO.Directory.Exists(AttachmentsOutputPath) == false)
                        {
                            System.IO.Directory.CreateDirectory(AttachmentsOutputPath);
                        }

                        try
                        {
                            // Opens the attachment table with a header spanning four columns. One
                            // row per saved attachment is appended below, and the table is closed
                            // near the end of this section.
                            string TheadElement = "<table width=" + "\"" + "100%" + "\"" + " border=" + "\"" + 1 + "\"" + " cellspacing=" + "\"" + 0 + "\"" + " cellpadding=" + "\"" + 0 + "\"" + " align=" + "\"" + "center" + "\"" + "><thead><tr><th colspan=" + "\"" + 4 + "\"" + " bgcolor=" + "\"" + "#DCDCDC" + "\"" + ">Attachments</th></tr></thead><tbody>";

                            AttachmentsHtml = TheadElement + "\n";

                        }
                        catch { }

                    }

                    #endregion Attachments Folder and Table

                    #region Attachments from MapiMessage

                    MapiAttachmentCollection mapiAttachmentColl = msg.Attachments;

                    // MAPI attachments are walked by index. Each one that is saved adds a row
                    // holding extension, size, optional content id, MIME type, name and a relative
                    // data path.
                    for (int MapiAttachmentCount = 0; MapiAttachmentCount < mapiAttachmentColl.Count; MapiAttachmentCount++)
                    {
                        MapiAttachment x = mapiAttachmentColl[MapiAttachmentCount];
                        // Only attachments whose display name appears in the HTML body are saved.
                        // Null body or name count as empty, so a nameless attachment always
                        // passes, because every string contains the empty string.
                        if (!(msg.BodyHtml ?? string.Empty).Contains(x.DisplayName ?? string.Empty))
                        {
                            continue;
                        }

                        try
                        {
                            string ContentId = string.Empty;

                            // The content id comes from whichever content-id property exists, the
                            // first one winning. A read failure leaves it empty, and the row then
                            // omits att_contentid.
                            try
                            {
                                if (x.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID) || x.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID_W))
                                {
                                    ContentId = x.Properties.ContainsKey(MapiPropertyTag.PR_ATTACH_CONTENT_ID) ? x.Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID].GetString() : x.Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID_W].GetString();
                                }
                            }
                            catch { }

                            string fileName = String.Empty;

                            // The file name falls back from long name to display name to short
                            // name. If all are null, the path is the folder itself, which
                            // IsPathInsideFolder rejects, so the attachment is skipped.
                            if (x.LongFileName != null)
                                fileName = x.LongFileName;
                            else if (x.DisplayName != null)
                                fileName = x.DisplayName;
                            else if (x.FileName != null)
                                fileName = x.FileName;

                            string attachmentFilePath = AttachmentsOutputPath + @"\" + fileName;

                            if (!IsPathInsideFolder(AttachmentsOutputPath, attachmentFilePath))
                            {
                                continue;
                            }

                            x.Save(attachmentFilePath);

                            // The row is built only when the saved file exists, and its size is
                            // read back from disk.
                            if (File.Exists(attachmentFilePath) == true)
                            {
                                long fileLength = new FileInfo(attachmentFilePath).Length;
                                string hrefAttachmentsHtml = "<tr><td><hr" + "/>";
                                string fileExt = string.Empty;
                                // The attachment's Extension is used as is. Otherwise the text
                                // after the last dot is taken: report.pdf gives pdf, and a name
                                // with no dot gives an empty extension.
                                if (x.Extension != null)
                                {
                                    fileExt = x.Extension;
                                }
                                else
                                {
                                    int chrPos = fileName.LastIndexOf(@".");
                                    if (chrPos != -1)
                                    {
                                        fileExt = fileName.Substring(chrPos + 1);
                                    }
                                }
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_ext value=" + '\u0022' + fileExt + '\u0022' + "/>";
                                // "#,#" adds culture group separators: 1234567 gives 1,234,567
                                // under en-US, and a zero-length file gives an empty string.
                                string strFileSize = fileLength.ToString("#,#", null);
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_size value=" + '\u0022' + strFileSize + '\u0022' + "/>";
                                if (ContentId.Length > 0)
                                {
                                    hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_contentid value=" + '\u0022' + ContentId + '\u0022' + "/>";
                                }
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_type value=" + '\u0022' + x.MimeTag.ToString() + '\u0022' + "/>";
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_contents value=" + '\u0022' + fileName + '\u0022' + "/>";
                                string AttachmentDataPath = attachmentFilePath;
                                string resultAttachmentDataPath = string.Empty;
                                // Drops the output folder prefix plus one separator and turns
                                // backslashes into slashes. With output D:\Out, the file
                                // D:\Out\m\mail_data\attachments\a.pdf gives
                                // m/mail_data/attachments/a.pdf. A path shorter than the prefix
                                // makes Remove throw, and the catch then drops the row.
                                resultAttachmentDataPath = AttachmentDataPath.Remove(0, outputPathBox.Text.Length + 1);
                                resultAttachmentDataPath = resultAttachmentDataPath.Replace(@"\", @"/");
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_datapath value=" + '\u0022' + resultAttachmentDataPath + '\u0022' + "/></td></tr>";

                                AttachmentsHtml = AttachmentsHtml + hrefAttachmentsHtml;

                            }
                        }
                        catch { }

                    }

                    #endregion Attachments from MapiMessage

                    #region Attachments from MailMessage

                    // MailMessage attachments are saved under their Name with no check against the
                    // HTML body. They get the same path containment test as the MAPI ones.
                    foreach (Attachment x in mailMessage.Attachments)
                    {
                        try
                        {
                            string attachmentFilePath = AttachmentsOutputPath + @"\" + x.Name;

                            if (!IsPathInsideFolder(AttachmentsOutputPath, attachmentFilePath))
                            {
                                continue;
                            }

                            x.Save(attachmentFilePath);

                            if (File.Exists(attachmentFilePath) == true)
                            {
                                long fileLength = new FileInfo(attachmentFilePath).Length;
                                string hrefAttachmentsHtml = "<tr><td><hr" + "/>";
                                string fileExt = string.Empty;
                                // The extension is taken from the text after the last dot in the
                                // name, or left empty when there is no dot.
                                int chrPos = x.Name.LastIndexOf(@".");
                                if (chrPos != -1)
                                {
                                    fileExt = x.Name.Substring(chrPos + 1);
                                }
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_ext value=" + '\u0022' + fileExt + '\u0022' + "/>";
                                string strFileSize = fileLength.ToString("#,#", null);
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_size value=" + '\u0022' + strFileSize + '\u0022' + "/>";
                                // The type is the content type's media type, such as
                                // application/pdf. These rows never carry a content id.
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_type value=" + '\u0022' + x.ContentType.MediaType.ToString() + '\u0022' + "/>";
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_contents value=" + '\u0022' + x.Name + '\u0022' + "/>";
                                string AttachmentDataPath = attachmentFilePath;
                                string resultAttachmentDataPath = string.Empty;
                                resultAttachmentDataPath = AttachmentDataPath.Remove(0, outputPathBox.Text.Length + 1);
                                resultAttachmentDataPath = resultAttachmentDataPath.Replace(@"\", @"/");
                                hrefAttachmentsHtml = hrefAttachmentsHtml + "<att_datapath value=" + '\u0022' + resultAttachmentDataPath + '\u0022' + "/></td></tr>";

                                AttachmentsHtml = AttachmentsHtml + hrefAttachmentsHtml;

                            }
                        }
                        catch { }

                    }

                    #endregion Attachments from MailMessage

                    // The closed table goes just before the <attachments> marker, which stays in
                    // place. If the marker is absent, IndexOf gives -1, Insert throws, and the
                    // table is left out of the page while the saved files remain.
                    if (mailMessage.Attachments.Count > 0 || msg.Attachments.Count > 0)
                    {
                        AttachmentsHtml = AttachmentsHtml + @"</tbody></table>";

                        string AttachmentsStartTag = "<attachments>";
                        int start = xmlContent.IndexOf(AttachmentsStartTag, 0);
                        xmlContent = xmlContent.Insert(start, AttachmentsHtml);
                    }
                }
                catch { }

                #endregion Element Attachments Creation

                #region Body

                try
                {
                    string BodyPropsStartTag = string.Empty;
                    string BodyPropsEndTag = string.Empty;

                    // The body marker pair is chosen by body type: HTML bodies fill bodyprops and
                    // all others fill textbodyprops.
                    if (msg.BodyType == BodyContentType.Html)
                    {
                        BodyPropsStartTag = "<bodyprops>";
                        BodyPropsEndTag = "</bodyprops>";
                    }
                    else
                    {
                        BodyPropsStartTag = "<textbodyprops>";
                        BodyPropsEndTag = "</textbodyprops>";
                    }

                    // The marker pair and everything between them is cut out, and the new section
                    // is inserted at the same start, so any template text inside the pair is
                    // replaced.
                    int start = xmlContent.IndexOf(BodyPropsStartTag, 0);
                    int end = xmlContent.IndexOf(BodyPropsEndTag, start);
                    end += BodyPropsEndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    string bodyHtmlProps = string.Empty;
                    string srcBodyHtml = string.Empty;

                    // A plain-text body is HTML-encoded so characters like < and & show literally.
                    // An HTML body goes in unchanged.
                    if (msg.BodyType == BodyContentType.Html)
                        srcBodyHtml = msg.BodyHtml;
                    else
                        srcBodyHtml = WebUtility.HtmlEncode(msg.Body);

                    // All CR and LF characters are removed from either body kind, so "a\r\nb"
                    // becomes "ab".
                    srcBodyHtml = srcBodyHtml.Replace("\r", "");
                    srcBodyHtml = srcBodyHtml.Replace("\n", "");

                    bodyHtmlProps = BodyPropsStartTag + "\n" + srcBodyHtml + BodyPropsEndTag;
                    xmlContent = xmlContent.Insert(start, bodyHtmlProps);
                }
                catch { }

                #endregion Body

                #region CC

                try
                {
                    string CcProps = string.Empty;

                    // The CC block is built only when there are CC addresses, and it is inserted
                    // just before the first </copytome> marker.
                    if (mailMessage.CC.Count > 0)
                    {
                        CcProps = "<copy_cont>";
                    }
                    for (int i = 0; i < mailMessage.CC.Count; i++)
                    {
                        string ccDisp = mailMessage.CC[i].User;
                        string ccEmail = mailMessage.CC[i].Address;

                        CcProps = CcProps + "<mail_contact>";
                        // Address and display name are HTML-encoded so quotes and angle brackets
                        // do not end the attribute value early.
                        CcProps = CcProps + @"<email value=" + '\u0022' + WebUtility.HtmlEncode(ccEmail) + '\u0022' + @"/>";
                        CcProps = CcProps + @"<display_name value=" + '\u0022' + WebUtility.HtmlEncode(ccDisp) + '\u0022' + @"/>";
                        CcProps = CcProps + "</mail_contact>";
                    }

                    if (mailMessage.CC.Count > 0)
                        CcProps = CcProps + "</copy_cont>";

                    if (mailMessage.CC.Count > 0 && CcProps.Length > 0)
                    {
                        string BodyPropsStartTag = "</copytome>";
                        int start = xmlContent.IndexOf(BodyPropsStartTag, 0);
                        xmlContent = xmlContent.Insert(start, CcProps);
                    }
                }
                catch { }

                #endregion CC

                #region From

                try
                {
                    string FromProps = string.Empty;

                    // Everything from <sender_addr> through </sender_disp> is replaced by a
                    // from_cont block, which is written even when From is empty.
                    string StartTag = "<sender_addr>";
                    string EndTag = "</sender_disp>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    FromProps = @"<from_cont>";

                    for (int i = 0; i < mailMessage.From.Count; i++)
                    {
                        string fromDisp = mailMessage.From[i].User;
                        string fromEmail = mailMessage.From[i].Address;

                        FromProps = FromProps + "<mail_contact>";
                        FromProps = FromProps + @"<email value=" + '\u0022' + WebUtility.HtmlEncode(fromEmail) + '\u0022' + @"/>";
                        FromProps = FromProps + @"<display_name value=" + '\u0022' + WebUtility.HtmlEncode(fromDisp) + '\u0022' + @"/>";
                        FromProps = FromProps + "</mail_contact>";
                    }

                    FromProps = FromProps + "</from_cont>";

                    xmlContent = xmlContent.Insert(start, FromProps);
                }
                catch { }

                #endregion From

                #region To

                try
                {
                    string ToProps = string.Empty;

                    // Text from the first </copytome> through </kontakt> is cut, and the
                    // replacement restores both markers around the to_cont block. The CC block
                    // sits before </copytome>, so it survives the cut.
                    string StartTag = "</copytome>";
                    string EndTag = "</kontakt>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    ToProps = StartTag + @"<to_cont>";

                    for (int i = 0; i < mailMessage.To.Count; i++)
                    {
                        string toDisp = mailMessage.To[i].User;
                        string toEmail = mailMessage.To[i].Address;

                        ToProps = ToProps + "<mail_contact>";
                        ToProps = ToProps + @"<email value=" + '\u0022' + WebUtility.HtmlEncode(toEmail) + '\u0022' + @"/>";
                        ToProps = ToProps + @"<display_name value=" + '\u0022' + WebUtility.HtmlEncode(toDisp) + '\u0022' + @"/>";
                        ToProps = ToProps + "</mail_contact>";
                    }

                    ToProps = ToProps + "</to_cont>" + EndTag;

                    xmlContent = xmlContent.Insert(start, ToProps);
                }
                catch { }

                #endregion To

                #region Subject

                try
                {
                    string SubjectProps = string.Empty;

                    string StartTag = "<msg_subj>";
                    string EndTag = "</msg_subj>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    // The subject is HTML-encoded like the addresses before it replaces the
                    // template's subject section.
                    SubjectProps = StartTag + "\n" + WebUtility.HtmlEncode(msg.Subject) + EndTag;
                    xmlContent = xmlContent.Insert(start, SubjectProps);
                }
                catch { }

                #endregion Subject

                #region Send Time

                try
                {
                    string SendTimeProps = string.Empty;

                    string StartTag = "<msg_time>";
                    string EndTag = "</msg_time>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    // The time is built from unpadded parts: month 3, day 5, hour 9, minute 7 and
                    // second 3 give "-3-5 9:7:3" after the year.
                    string sendtime = msg.DeliveryTime.Year.ToString() + "-" + msg.DeliveryTime.Month.ToString() + "-" + msg.DeliveryTime.Day.ToString() + " " + msg.DeliveryTime.Hour.ToString() + ":" + msg.DeliveryTime.Minute.ToString() + ":" + msg.DeliveryTime.Second.ToString();
                    SendTimeProps = string.Empty;
                    SendTimeProps = StartTag + "\n" + sendtime + EndTag;
                    xmlContent = xmlContent.Insert(start, SendTimeProps);
                }
                catch { }

                #endregion Send Time

                #region CreateTime

                try
                {
                    string FileCreatedTimeProps = string.Empty;

                    string StartTag = "<msg_ctime>";
                    string EndTag = "</msg_ctime>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    // The created-time field is also filled from DeliveryTime, so all three time
                    // fields show the same value.
                    string sendtime = msg.DeliveryTime.Year.ToString() + "-" + msg.DeliveryTime.Month.ToString() + "-" + msg.DeliveryTime.Day.ToString() + " " + msg.DeliveryTime.Hour.ToString() + ":" + msg.DeliveryTime.Minute.ToString() + ":" + msg.DeliveryTime.Second.ToString();
                    FileCreatedTimeProps = string.Empty;
                    FileCreatedTimeProps = StartTag + "\n" + sendtime + EndTag;
                    xmlContent = xmlContent.Insert(start, FileCreatedTimeProps);
                }
                catch { }

                #endregion CreateTime

                #region DeliveryTime

                try
                {
                    string DeliveryTimeProps = string.Empty;

                    string StartTag = "<msg_dtime>";
                    string EndTag = "</msg_dtime>";

                    int start = xmlContent.IndexOf(StartTag, 0);
                    int end = xmlContent.IndexOf(EndTag, start);
                    end += EndTag.Length;
                    xmlContent = xmlContent.Remove(start, end - start);

                    string sendtime = msg.DeliveryTime.Year.ToString() + "-" + msg.DeliveryTime.Month.ToString() + "-" + msg.DeliveryTime.Day.ToString() + " " + msg.DeliveryTime.Hour.ToString() + ":" + msg.DeliveryTime.Minute.ToString() + ":" + msg.DeliveryTime.Second.ToString();
                    DeliveryTimeProps = string.Empty;
                    DeliveryTimeProps = StartTag + "\n" + sendtime + EndTag;
                    xmlContent = xmlContent.Insert(start, DeliveryTimeProps);
                }
                catch { }

                #endregion DeliveryTime

                // For HTML bodies, the plain-text section is reduced to its bare markers, because
                // the body step above replaced only the HTML section.
                if (msg.BodyType == BodyContentType.Html)
                {
                    #region Remove TEXTBODYPROPS Element

                    try
                    {
                        string StartTag = "<textbodyprops>";
                        string EndTag = "</textbodyprops>";

                        int start = xmlContent.IndexOf(StartTag, 0);
                        int end = xmlContent.IndexOf(EndTag, start);
                        end += EndTag.Length;
                        xmlContent = xmlContent.Remove(start, end - start);

                        string emptyTextBody = StartTag + "\n" + EndTag;
                        xmlContent = xmlContent.Insert(start, emptyTextBody);
                    }
                    catch { }

                    #endregion Remove TEXTBODYPROPS Element
                }

                // The edited text is written back over the template copy as UTF-8 in one write.
                System.IO.File.WriteAllBytes(FilePath, System.Text.Encoding.UTF8.GetBytes(xmlContent));

            }
            catch { }
        }

    }
}
