/*
 * Builds one comma-separated text line from an Aspose.Email MapiContact, with the column order
 * chosen by an integer format index from 1 to 4. Each value is written as a quoted field followed
 * by a comma, with its own quotes doubled. Each read of a nested contact property sits in its own
 * try/catch, and the handler writes the same number of empty quoted fields, so a missing
 * sub-object leaves blanks instead of shifting later columns. Bare commas and fixed empty fields
 * fill the columns the contact has no data for. Any other index, or an error outside the guarded
 * reads, returns whatever text was built so far, which is empty when nothing was appended.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
    public partial class MainWindow : Form
    {
       #region Private Methods
       /// <summary>
       /// Returns the record text for one contact. selectedFormatIndex picks the layout: 4, 3, 2
       /// and 1 each have their own branch, and any other value, 0 included, matches none of them
       /// and returns an empty string. The method only reads the contact and keeps no state between
       /// calls, so callers can run it once per contact in any order. A null contact makes every
       /// guarded read throw and every catch write its blanks, so the result is a row of empty
       /// fields in the chosen layout, not an exception.
       /// </summary>
       private string FormatContactRecord(Aspose.Email.Mapi.MapiContact contact, int selectedFormatIndex)
        {
            // Holds the record as it grows. It starts empty, so an unmatched format index or an
            // early failure returns an empty string rather than null.
            string line = string.Empty;
            // A double-quote character, written before and after every value; EscapeQuotes doubles
            // the ones inside it.
            string quote = "\"";
            // Written after every field, the last one included, so each record ends with a comma.
            // A bare comma on its own adds one empty, unquoted column.
            string separator = ",";
            // Catches anything thrown outside the per-field guards and discards it. The method
            // then returns the partial line instead of passing the error to the caller.
            try
            {
                // Format 4 has 33 quoted fields followed by 21 bare commas, 54 commas in all. The
                // order is given, middle, surname and nickname, the first e-mail, three blanks,
                // then home, business, business fax, mobile and other phone. After a blank come
                // the default e-mail, the second and third e-mail, two blanks, title, company, the
                // work address, the home address and two blanks.
                if (selectedFormatIndex == 4)
                {
                    try
                    {
                        // All four name fields are read through NameInfo. If it is null, the first
                        // read throws before anything is appended and the catch writes exactly
                        // four blanks, so the width matches the success path.
                        line += quote + EscapeQuotes(contact.NameInfo.GivenName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.MiddleName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Surname) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Nickname) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Reading EmailAddress through a null Email1 throws, and the catch writes
                        // one empty field in its place. A null EmailAddress string needs no catch,
                        // because concatenating null in C# adds nothing and gives an empty quoted
                        // field.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email1.EmailAddress) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    // These three guarded appends use only constant text, and each writes one
                    // empty quoted field on whichever path runs. Together they keep three fixed
                    // blank columns between the first e-mail and the home phone.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Phone numbers come straight from the Telephones object. A null number
                        // becomes an empty field through concatenation, and only a null Telephones
                        // reaches the catch.
                        line += quote + EscapeQuotes(contact.Telephones.HomeTelephoneNumber) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Business phone is guarded on its own, so a failure here blanks only this
                        // column and leaves the home phone already written.
                        line += quote + EscapeQuotes(contact.Telephones.BusinessTelephoneNumber) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // The business fax is read through BusinessFax on ElectronicAddresses, not
                        // Telephones, so it depends on a different parent object than the phone
                        // columns around it.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.MobileTelephoneNumber) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.OtherTelephoneNumber) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    // A fixed blank column between the other phone number and the default e-mail
                    // address.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }
                    try
                    {
                        // DefaultEmailAddress fills a separate column from Email1, Email2 and
                        // Email3. Each is guarded on its own, so one missing entry blanks only its
                        // own column.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.DefaultEmailAddress.EmailAddress) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Email2 and Email3 follow the default address. A null entry writes one
                        // empty field and keeps the third e-mail in its position.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email2.EmailAddress) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email3.EmailAddress) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }

                    // Two fixed blank columns. Both paths write the same pair, so they always take
                    // two positions before the job title.
                    try
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // Title is written before CompanyName here, while the other layouts use a
                        // different order. Copying this block into another branch would therefore
                        // swap those columns.
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.Title) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.CompanyName) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The work address is written as street, city, state or province, postal
                        // code and country. A null WorkAddress throws on the first read, and the
                        // catch supplies all five blanks.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Country) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The same five-column shape as the work address, for HomeAddress, so a
                        // missing home address still fills exactly five positions.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Country) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    // Two fixed empty quoted fields close the quoted part of this layout.
                    line += quote + quote + separator;
                    line += quote + quote + separator;
                    
                    // Twenty-one bare commas add trailing empty, unquoted columns. Adding or
                    // removing one changes the width of every format 4 record: 33 commas from the
                    // quoted fields plus these 21 gives 54.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                }
                else if (selectedFormatIndex == 3)
                {
                    // Format 3 has 29 commas. The order is given, surname, middle, display name
                    // and nickname, the first e-mail, the home address, home phone, home fax and
                    // mobile, a blank, the work address, a blank, then business phone, business
                    // fax and pager. Company, title and department follow, then one bare comma and
                    // the notes.
                    try
                    {
                        // Surname comes before middle name in this layout, unlike format 4, and
                        // DisplayName is added as a fifth name column.
                        line += quote + EscapeQuotes(contact.NameInfo.GivenName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Surname) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.MiddleName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.DisplayName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Nickname) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The first e-mail sits right after the five name columns, as the 6th
                        // field.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email1.EmailAddress) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The home address puts postal code ahead of state or province, unlike
                        // formats 2 and 4. Five fields go in or five blanks come out, so a missing
                        // HomeAddress keeps the column count.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Country) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                   
                    try
                    {
                        // Home phone is the 12th field, right after the five home address columns.
                        line += quote + EscapeQuotes(contact.Telephones.HomeTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // Home fax rather than business fax, read through HomeFax, so a null
                        // HomeFax blanks only this column.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.HomeFax.FaxNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.MobileTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // A constant blank column after the mobile number. Both paths append the same
                    // single empty field.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The work address uses the same street, city, postal code, state, country
                        // order as the home address above.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Country) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    // A blank column between the work address and the business phone.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.BusinessTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The business fax follows the business phone, and the two are guarded
                        // separately because they read through different parent objects.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The pager number appears in this layout and in none of the other three.
                        line += quote + EscapeQuotes(contact.Telephones.PagerTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Company, title, department order. Formats 1 and 2 order these three
                        // differently, so the blocks are not interchangeable.
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.CompanyName) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.Title) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.DepartmentName) + quote + separator;
                        
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        
                    }
                    // One bare empty column before the notes, which are the last field.
                    line += separator;
                    
                    try
                    {
                        // Notes are written in quotes. With a null PersonalInfo the catch writes
                        // one empty field, so the notes stay the final column.
                        line += quote + EscapeQuotes(contact.PersonalInfo.Notes) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }
                }
                else if (selectedFormatIndex == 2)
                {

                    // Format 2 has 33 commas. The order is given, surname, display name and
                    // nickname, the first and second e-mail, a blank, business and home phone,
                    // business fax, a blank and mobile. The home address, work address, title,
                    // department and company follow, then seven bare commas and the notes.
                    try
                    {
                        line += quote + EscapeQuotes(contact.NameInfo.GivenName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Surname) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.DisplayName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Nickname) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // The first and second e-mail are guarded separately, so a missing Email2
                        // blanks only its own column.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email1.EmailAddress) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email2.EmailAddress) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // A fixed blank column after the second e-mail.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // Business and home phone share one guard, since both read through
                        // Telephones. A null Telephones throws before either is appended, and the
                        // catch writes two blanks.
                        line += quote + EscapeQuotes(contact.Telephones.BusinessTelephoneNumber) + quote + separator;
                        line += quote + EscapeQuotes(contact.Telephones.HomeTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // A fixed blank column between the business fax and the mobile number.
                    try
                    {
                        line += quote + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // Mobile is the 12th field in this layout.
                        line += quote + EscapeQuotes(contact.Telephones.MobileTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The home address comes before the work address here, the reverse of
                        // format 4.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Country) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Street) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Country) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // Title, department, company order. A null ProfessionalInfo gives three
                        // blanks.
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.Title) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.DepartmentName) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.CompanyName) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    // Seven bare commas keep empty columns between the company and the notes.
                    // Changing the count moves the notes to another column.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    try
                    {
                        line += quote + EscapeQuotes(contact.PersonalInfo.Notes) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }
                }
                else if (selectedFormatIndex == 1)
                {
                    // Format 1 is the widest layout, with 78 commas. Named fields sit among runs
                    // of bare commas and two fixed values, so each position matters: the first
                    // e-mail is the 58th field, gender the 67th and the notes the 78th.
                    try
                    {
                        // The name columns here include DisplayNamePrefix and Generation and leave
                        // out nickname and display name.
                        line += quote + EscapeQuotes(contact.NameInfo.DisplayNamePrefix) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.GivenName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.MiddleName) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Surname) + quote + separator;
                        line += quote + EscapeQuotes(contact.NameInfo.Generation) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }

                    try
                    {
                        // Company, department, title order, filling fields 6 to 8.
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.CompanyName) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.DepartmentName) + quote + separator;
                        line += quote + EscapeQuotes(contact.ProfessionalInfo.Title) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The work street has its own guard, separate from the city group after
                        // it, because two bare commas sit between them. The street is the 9th
                        // field and the city the 12th.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Street) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        // City, state or province, postal code and country for the work address. A
                        // null WorkAddress makes both this guard and the street guard write
                        // blanks: five empty quoted fields around the two bare ones.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.WorkAddress.Country) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        // The home street follows the same split as the work street: the 16th
                        // field, then two bare commas, then the city at the 19th.
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Street) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.City) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.StateOrProvince) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.PostalCode) + quote + separator;
                        line += quote + EscapeQuotes(contact.PhysicalAddresses.HomeAddress.Country) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                        line += quote + quote + separator;
                    }
                    
                    // Eight bare commas, fields 23 to 30, stay empty between the home country and
                    // the business fax.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        // The business fax is the 31st field and the business phone the 32nd, each
                        // guarded on its own.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.BusinessFax.FaxNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.BusinessTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // Five empty columns, fields 33 to 37, before the home phone at the 38th.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.HomeTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // Fields 39 and 40 stay empty, and the mobile follows at the 41st.
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        line += quote + EscapeQuotes(contact.Telephones.MobileTelephoneNumber) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // Seven empty columns, fields 42 to 48.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    // Field 49 is an empty quoted value. Fields 50 and 53 hold the fixed text
                    // Business for every contact, whatever its own data, and fields 51, 52 and 54
                    // to 57 are left empty.
                    line += quote + quote + separator;
                    line += quote + "Business" + quote + separator;
                    line += separator;
                    line += separator;
                    line += quote + "Business" + quote + separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        // The first e-mail is the 58th field. A null Email1 writes one empty
                        // field, so gender and notes keep their positions.
                        line += quote + EscapeQuotes(contact.ElectronicAddresses.Email1.EmailAddress) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // Fields 59 and 60 are empty quoted values and 61 to 66 are bare, which puts
                    // gender at the 67th field.
                    line += quote + quote + separator;
                    line += quote + quote + separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        // Gender is turned into text by string concatenation. A null PersonalInfo
                        // throws here and leaves one empty field.
                        line += quote + EscapeQuotes(contact.PersonalInfo.Gender) + quote + separator;
                    }
                    catch 
                    {
                        line += quote + quote + separator;
                    }
                    
                    // Ten empty columns, fields 68 to 77, before the notes.
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    line += separator;
                    
                    try
                    {
                        // The notes are the last field, the 78th, read through PersonalInfo again,
                        // so a missing PersonalInfo blanks both gender and notes.
                        line += quote + EscapeQuotes(contact.PersonalInfo.Notes) + quote + separator;
                    }
                    catch
                    {
                        line += quote + quote + separator;
                    }
                }               
            }
            catch
            {
            }
            // Reached after any branch or after the outer catch. Each append builds its full piece
            // before assigning it, so the returned string is empty, partial or complete and ends
            // with a comma whenever anything was written.
            return line;
        }

        /// <summary>Doubles each double quote in a value, so that its quoted field holds it whole.</summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", "\"\"");
        }
        #endregion
    }
}
