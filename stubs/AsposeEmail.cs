// Stand-in for Aspose.Email, a paid library that can't be had here: only the members that the
// program calls. MapiContact.FromVCard reads a vCard for real; License refuses every licence; the
// mail and MAPI message types, which only the unused mail code touches, are plain holders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Mail;
using Aspose.Email.Mime;
using Aspose.Email.Outlook;
using Stubs;

namespace Aspose.Email
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            // Throws for every stream, unlike Aspose.Email, where SetLicense applies a valid
            // licence and throws only for one it rejects.
            throw new InvalidOperationException("The licence stand-in refuses every licence.");
        }
    }

    public class MailMessage
    {
        public string Subject { get; set; }
        public MailAddressCollection From { get; set; } = new MailAddressCollection();
        public MailAddressCollection To { get; set; } = new MailAddressCollection();
        public MailAddressCollection CC { get; set; } = new MailAddressCollection();
        public DateTime Date { get; set; }
        public List<Attachment> Attachments { get; } = new List<Attachment>();
    }

    public class Attachment
    {
        public string Name { get; set; }
        public ContentType ContentType { get; set; } = new ContentType();
        public byte[] Data { get; set; } = new byte[0];

        public void Save(string path)
        {
            File.WriteAllBytes(path, Data);
        }
    }
}

namespace Aspose.Email.Mail
{
    public class MailAddress
    {
        public string User { get; set; }
        public string Address { get; set; }
    }

    public class MailAddressCollection : List<MailAddress>
    {
    }
}

namespace Aspose.Email.Mime
{
    public class ContentType
    {
        public string MediaType { get; set; }
    }
}

namespace Aspose.Email.Outlook
{
    public class MapiProperty
    {
        public string Value { get; set; }

        public string GetString()
        {
            return Value;
        }
    }
}

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>
    /// Has no members here, unlike Aspose.Email, where this class reads the messages of an mbox
    /// stream one by one.
    /// </summary>
    public class MboxrdStorageReader
    {
    }
}

namespace Aspose.Email.Storage.Pst
{
    /// <summary>
    /// Empty here, while in Aspose.Email it describes a PST folder and gives access to its messages
    /// and subfolders.
    /// </summary>
    public class FolderInfo
    {
    }
}

namespace Aspose.Email.Mapi
{
    public enum BodyContentType
    {
        PlainText,
        Html
    }

    public static class MapiPropertyTag
    {
        public const long PR_ATTACH_CONTENT_ID = 0x3712001E;
        public const long PR_ATTACH_CONTENT_ID_W = 0x3712001F;
    }

    public class MapiMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public BodyContentType BodyType { get; set; }
        public DateTime DeliveryTime { get; set; }
        public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
    }

    public class MapiAttachment
    {
        public string DisplayName { get; set; }
        public string LongFileName { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        public string MimeTag { get; set; }
        public Dictionary<long, MapiProperty> Properties { get; } = new Dictionary<long, MapiProperty>();
        public byte[] BinaryData { get; set; } = new byte[0];

        public void Save(string path)
        {
            File.WriteAllBytes(path, BinaryData);
        }
    }

    public class MapiContact
    {
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public BodyContentType BodyType { get; set; }
        public ContactName NameInfo { get; } = new ContactName();
        public ContactPersonalInfo PersonalInfo { get; } = new ContactPersonalInfo();
        public ContactProfessionalInfo ProfessionalInfo { get; } = new ContactProfessionalInfo();
        public ContactTelephones Telephones { get; } = new ContactTelephones();
        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();
        public ContactPhysicalAddresses PhysicalAddresses { get; } = new ContactPhysicalAddresses();

        /// <summary>
        /// Reads the vCard at path. Throws FormatException when the text does not begin with a
        /// BEGIN:VCARD line; a card without END:VCARD is read all the same.
        /// </summary>
        public static MapiContact FromVCard(string path, Encoding encoding)
        {
            string text = File.ReadAllText(path, encoding);
            if (!Regex.IsMatch(text, @"\ABEGIN:VCARD[ \t]*(\r|\n|\z)", RegexOptions.IgnoreCase))
                throw new FormatException("The text does not begin with a BEGIN:VCARD line.");
            var contact = new MapiContact();
            ContactElectronicAddresses electronic = contact.ElectronicAddresses;
            ContactTelephones phones = contact.Telephones;
            ContactElectronicAddress[] emails = { electronic.Email1, electronic.Email2, electronic.Email3 };
            int emailCount = 0;
            foreach (VCardLine line in VCardReader.Parse(text))
            {
                switch (line.Name)
                {
                    case "N":
                        contact.NameInfo.Surname = line.Part(0);
                        contact.NameInfo.GivenName = line.Part(1);
                        contact.NameInfo.MiddleName = line.Part(2);
                        contact.NameInfo.DisplayNamePrefix = line.Part(3);
                        contact.NameInfo.Generation = line.Part(4);
                        break;
                    case "FN":
                        contact.NameInfo.DisplayName = line.Value;
                        break;
                    case "NICKNAME":
                        contact.NameInfo.Nickname = line.Value;
                        break;
                    case "ORG":
                        contact.ProfessionalInfo.CompanyName = line.Part(0);
                        contact.ProfessionalInfo.DepartmentName = line.Part(1);
                        break;
                    case "TITLE":
                        contact.ProfessionalInfo.Title = line.Value;
                        break;
                    case "NOTE":
                        contact.PersonalInfo.Notes = line.Value;
                        break;
                    case "GENDER":
                        contact.PersonalInfo.Gender = line.Part(0);
                        break;
                    case "EMAIL":
                        if (emailCount == 0)
                            electronic.DefaultEmailAddress.EmailAddress = line.Value;
                        if (emailCount < emails.Length)
                            emails[emailCount++].EmailAddress = line.Value;
                        break;
                    case "TEL":
                        if (line.Types.Contains("fax"))
                        {
                            if (line.Types.Contains("home"))
                                electronic.HomeFax.FaxNumber = line.Value;
                            else if (line.Types.Contains("work"))
                                electronic.BusinessFax.FaxNumber = line.Value;
                        }
                        else if (line.Types.Contains("cell"))
                            phones.MobileTelephoneNumber = line.Value;
                        else if (line.Types.Contains("pager"))
                            phones.PagerTelephoneNumber = line.Value;
                        else if (line.Types.Contains("work"))
                            phones.BusinessTelephoneNumber = line.Value;
                        else if (line.Types.Contains("home"))
                            phones.HomeTelephoneNumber = line.Value;
                        else if (line.Types.Contains("other"))
                            phones.OtherTelephoneNumber = line.Value;
                        break;
                    case "ADR":
                        ContactPhysicalAddress address = line.Types.Contains("work") ? contact.PhysicalAddresses.WorkAddress
                            : line.Types.Contains("home") ? contact.PhysicalAddresses.HomeAddress : null;
                        if (address == null)
                            break;
                        address.Street = line.Part(2);
                        address.City = line.Part(3);
                        address.StateOrProvince = line.Part(4);
                        address.PostalCode = line.Part(5);
                        address.Country = line.Part(6);
                        address.Address = string.Join(", ", line.Parts.Skip(2).Where(part => part.Length > 0));
                        break;
                }
            }
            return contact;
        }
    }

    public class ContactName
    {
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Nickname { get; set; }
        public string DisplayName { get; set; }
        public string DisplayNamePrefix { get; set; }
        public string Generation { get; set; }
    }

    public class ContactPersonalInfo
    {
        public string Gender { get; set; }
        public string Notes { get; set; }
    }

    public class ContactProfessionalInfo
    {
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string Title { get; set; }
    }

    public class ContactTelephones
    {
        public string HomeTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
    }

    public class ContactElectronicAddress
    {
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class ContactElectronicAddresses
    {
        public ContactElectronicAddress Email1 { get; } = new ContactElectronicAddress();
        public ContactElectronicAddress Email2 { get; } = new ContactElectronicAddress();
        public ContactElectronicAddress Email3 { get; } = new ContactElectronicAddress();
        public ContactElectronicAddress DefaultEmailAddress { get; } = new ContactElectronicAddress();
        public ContactElectronicAddress HomeFax { get; } = new ContactElectronicAddress();
        public ContactElectronicAddress BusinessFax { get; } = new ContactElectronicAddress();
    }

    public class ContactPhysicalAddress
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string Address { get; set; }
    }

    public class ContactPhysicalAddresses
    {
        public ContactPhysicalAddress WorkAddress { get; } = new ContactPhysicalAddress();
        public ContactPhysicalAddress HomeAddress { get; } = new ContactPhysicalAddress();
    }
}
