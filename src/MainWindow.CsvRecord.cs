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
       private string FormatContactRecord(Aspose.Email.Mapi.MapiContact m_FileContact, int selectedFormatIndex)
        {
            // Holds the record as it grows. It starts empty, so an unmatched format index or an
            // early failure returns an empty string rather than null.
            string m_strLine = string.Empty;
            // A double-quote character, written before and after every value; EscapeQuotes doubles
            // the ones inside it.
            string separatorPrefix = "\"";
            // Written after every field, the last one included, so each record ends with a comma.
            // A bare comma on its own adds one empty, unquoted column.
            string separatorPostfix = ",";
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
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.GivenName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.MiddleName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Surname) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Nickname) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Reading EmailAddress through a null Email1 throws, and the catch writes
                        // one empty field in its place. A null EmailAddress string needs no catch,
                        // because concatenating null in C# adds nothing and gives an empty quoted
                        // field.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email1.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    // These three guarded appends use only constant text, and each writes one
                    // empty quoted field on whichever path runs. Together they keep three fixed
                    // blank columns between the first e-mail and the home phone.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Phone numbers come straight from the Telephones object. A null number
                        // becomes an empty field through concatenation, and only a null Telephones
                        // reaches the catch.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.HomeTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Business phone is guarded on its own, so a failure here blanks only this
                        // column and leaves the home phone already written.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.BusinessTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // The business fax is read through BusinessFax on ElectronicAddresses, not
                        // Telephones, so it depends on a different parent object than the phone
                        // columns around it.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.BusinessFax.FaxNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.MobileTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.OtherTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    // A fixed blank column between the other phone number and the default e-mail
                    // address.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    try
                    {
                        // DefaultEmailAddress fills a separate column from Email1, Email2 and
                        // Email3. Each is guarded on its own, so one missing entry blanks only its
                        // own column.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.DefaultEmailAddress.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Email2 and Email3 follow the default address. A null entry writes one
                        // empty field and keeps the third e-mail in its position.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email2.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email3.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    // Two fixed blank columns. Both paths write the same pair, so they always take
                    // two positions before the job title.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // Title is written before CompanyName here, while the other layouts use a
                        // different order. Copying this block into another branch would therefore
                        // swap those columns.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.Title) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.CompanyName) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The work address is written as street, city, state or province, postal
                        // code and country. A null WorkAddress throws on the first read, and the
                        // catch supplies all five blanks.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The same five-column shape as the work address, for HomeAddress, so a
                        // missing home address still fills exactly five positions.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Two fixed empty quoted fields close the quoted part of this layout.
                    m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    
                    // Twenty-one bare commas add trailing empty, unquoted columns. Adding or
                    // removing one changes the width of every format 4 record: 33 commas from the
                    // quoted fields plus these 21 gives 54.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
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
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.GivenName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Surname) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.MiddleName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.DisplayName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Nickname) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The first e-mail sits right after the five name columns, as the 6th
                        // field.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email1.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The home address puts postal code ahead of state or province, unlike
                        // formats 2 and 4. Five fields go in or five blanks come out, so a missing
                        // HomeAddress keeps the column count.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                   
                    try
                    {
                        // Home phone is the 12th field, right after the five home address columns.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.HomeTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // Home fax rather than business fax, read through HomeFax, so a null
                        // HomeFax blanks only this column.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.HomeFax.FaxNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.MobileTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // A constant blank column after the mobile number. Both paths append the same
                    // single empty field.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The work address uses the same street, city, postal code, state, country
                        // order as the home address above.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // A blank column between the work address and the business phone.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.BusinessTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The business fax follows the business phone, and the two are guarded
                        // separately because they read through different parent objects.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.BusinessFax.FaxNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The pager number appears in this layout and in none of the other three.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.PagerTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Company, title, department order. Formats 1 and 2 order these three
                        // differently, so the blocks are not interchangeable.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.CompanyName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.Title) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.DepartmentName) + separatorPrefix + separatorPostfix;
                        
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        
                    }
                    // One bare empty column before the notes, which are the last field.
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // Notes are written in quotes. With a null PersonalInfo the catch writes
                        // one empty field, so the notes stay the final column.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PersonalInfo.Notes) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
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
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.GivenName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Surname) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.DisplayName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Nickname) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // The first and second e-mail are guarded separately, so a missing Email2
                        // blanks only its own column.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email1.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email2.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // A fixed blank column after the second e-mail.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // Business and home phone share one guard, since both read through
                        // Telephones. A null Telephones throws before either is appended, and the
                        // catch writes two blanks.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.BusinessTelephoneNumber) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.HomeTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.BusinessFax.FaxNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // A fixed blank column between the business fax and the mobile number.
                    try
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // Mobile is the 12th field in this layout.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.MobileTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The home address comes before the work address here, the reverse of
                        // format 4.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Street) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // Title, department, company order. A null ProfessionalInfo gives three
                        // blanks.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.Title) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.DepartmentName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.CompanyName) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    // Seven bare commas keep empty columns between the company and the notes.
                    // Changing the count moves the notes to another column.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PersonalInfo.Notes) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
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
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.DisplayNamePrefix) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.GivenName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.MiddleName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Surname) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.NameInfo.Generation) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }

                    try
                    {
                        // Company, department, title order, filling fields 6 to 8.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.CompanyName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.DepartmentName) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ProfessionalInfo.Title) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The work street has its own guard, separate from the city group after
                        // it, because two bare commas sit between them. The street is the 9th
                        // field and the city the 12th.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Street) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // City, state or province, postal code and country for the work address. A
                        // null WorkAddress makes both this guard and the street guard write
                        // blanks: five empty quoted fields around the two bare ones.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.WorkAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        // The home street follows the same split as the work street: the 16th
                        // field, then two bare commas, then the city at the 19th.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Street) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.City) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.StateOrProvince) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.PostalCode) + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PhysicalAddresses.HomeAddress.Country) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Eight bare commas, fields 23 to 30, stay empty between the home country and
                    // the business fax.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // The business fax is the 31st field and the business phone the 32nd, each
                        // guarded on its own.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.BusinessFax.FaxNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.BusinessTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Five empty columns, fields 33 to 37, before the home phone at the 38th.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.HomeTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Fields 39 and 40 stay empty, and the mobile follows at the 41st.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.Telephones.MobileTelephoneNumber) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Seven empty columns, fields 42 to 48.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    // Field 49 is an empty quoted value. Fields 50 and 53 hold the fixed text
                    // Business for every contact, whatever its own data, and fields 51, 52 and 54
                    // to 57 are left empty.
                    m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPrefix + "Business" + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPrefix + "Business" + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // The first e-mail is the 58th field. A null Email1 writes one empty
                        // field, so gender and notes keep their positions.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.ElectronicAddresses.Email1.EmailAddress) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Fields 59 and 60 are empty quoted values and 61 to 66 are bare, which puts
                    // gender at the 67th field.
                    m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // Gender is turned into text by string concatenation. A null PersonalInfo
                        // throws here and leaves one empty field.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PersonalInfo.Gender) + separatorPrefix + separatorPostfix;
                    }
                    catch 
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                    
                    // Ten empty columns, fields 68 to 77, before the notes.
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    m_strLine += separatorPostfix;
                    
                    try
                    {
                        // The notes are the last field, the 78th, read through PersonalInfo again,
                        // so a missing PersonalInfo blanks both gender and notes.
                        m_strLine += separatorPrefix + EscapeQuotes(m_FileContact.PersonalInfo.Notes) + separatorPrefix + separatorPostfix;
                    }
                    catch
                    {
                        m_strLine += separatorPrefix + separatorPrefix + separatorPostfix;
                    }
                }               
            }
            catch
            {
            }
            // Reached after any branch or after the outer catch. Each append builds its full piece
            // before assigning it, so the returned string is empty, partial or complete and ends
            // with a comma whenever anything was written.
            return m_strLine;
        }

        /// <summary>Doubles each double quote in a value, so that its quoted field holds it whole.</summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", "\"\"");
        }
        #endregion
    }
}
