// Stand-in code, not the real libraries: the one small vCard line reader that both stand-ins
// (Aspose.Email's MapiContact and Thought.vCards' vCard) read their cards with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Stubs
{
    /// <summary>One unfolded content line, such as TEL;TYPE=work,voice:+1 555 0100.</summary>
    internal sealed class VCardLine
    {
        /// <summary>The property name in upper case, without a group prefix ("item1.").</summary>
        public string Name;

        /// <summary>The parameter values in lower case: TYPE=work,voice and bare WORK alike.</summary>
        public HashSet<string> Types = new HashSet<string>();

        /// <summary>The whole value, unescaped.</summary>
        public string Value;

        /// <summary>The value split on its unescaped semicolons, each part unescaped.</summary>
        public string[] Parts;

        public string Part(int index)
        {
            return index < Parts.Length ? Parts[index] : null;
        }
    }

    internal static class VCardReader
    {
        public static List<VCardLine> Parse(string text)
        {
            var lines = new List<VCardLine>();
            string unfolded = Regex.Replace(text, "\r?\n[ \t]", "");
            foreach (string raw in unfolded.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = raw.IndexOf(':');
                if (colon < 0)
                    continue;
                string[] head = raw.Substring(0, colon).Split(';');
                var line = new VCardLine { Name = head[0].Substring(head[0].IndexOf('.') + 1).Trim().ToUpperInvariant() };
                foreach (string parameter in head.Skip(1))
                    foreach (string type in parameter.Substring(parameter.IndexOf('=') + 1).Split(','))
                        line.Types.Add(type.Trim('"', ' ').ToLowerInvariant());
                string value = raw.Substring(colon + 1);
                line.Value = Unescape(value);
                line.Parts = Regex.Split(value, @"(?<!\\);").Select(Unescape).ToArray();
                lines.Add(line);
            }
            return lines;
        }

        private static string Unescape(string value)
        {
            return Regex.Replace(value, @"\\(.)", m => m.Groups[1].Value == "n" || m.Groups[1].Value == "N" ? "\n" : m.Groups[1].Value);
        }
    }
}
