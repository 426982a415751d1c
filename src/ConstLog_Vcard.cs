namespace MBOXConverterWizard
{
    /// <summary>
    /// The program's constant texts: the log file name that WriteLog writes, the report header, the
    /// save option, the logo link, the tree's placeholder node and the temporary folder's name.
    /// </summary>
    public static class ConstLog_Vcard
    {
        public const string LogFileName = "\\vCardDuplicateRemoverLog.txt";
        public const string ReportStarted = "Report started: ";
        public const int SaveInSingleVCard = 1;
        public const string AsposeHomeURL = "https://www.example.com/";
        public const string PlaceholderNode = "Dummy";
        public const string ConverterFolderName = "vCardDuplicateRemover";
    }
}
