namespace MBOXConverterWizard
{
    /// <summary>The fields of one contact that the duplicate check compares.</summary>
    public class VCardClass
    {
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileTelephoneNumber { get; set; }
    }
}
