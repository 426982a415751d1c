// Stand-in for Thought.vCards, which no registry here serves: only the members that the program
// calls. It reads the names, e-mail addresses and phones of a vCard file.
using System.Collections.Generic;
using System.IO;
using Stubs;

namespace Thought.vCards
{
    public class vCard
    {
        public vCard(string path)
        {
            foreach (VCardLine line in VCardReader.Parse(File.ReadAllText(path)))
            {
                if (line.Name == "N")
                {
                    FamilyName = line.Part(0);
                    GivenName = line.Part(1);
                }
                else if (line.Name == "EMAIL")
                    EmailAddresses.Add(new CardEmail { Address = line.Value });
                else if (line.Name == "TEL")
                    Phones.Add(new CardPhone { FullNumber = line.Value, IsCellular = line.Types.Contains("cell") });
            }
        }

        public string GivenName { get; set; }

        public string FamilyName { get; set; }

        public List<CardEmail> EmailAddresses { get; } = new List<CardEmail>();

        public List<CardPhone> Phones { get; } = new List<CardPhone>();
    }

    public class CardEmail
    {
        public string Address { get; set; }
    }

    public class CardPhone
    {
        public string FullNumber { get; set; }

        public bool IsCellular { get; set; }
    }
}
