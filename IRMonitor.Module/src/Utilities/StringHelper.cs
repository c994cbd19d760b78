/*
 * Static helpers that normalise firm names and addresses into comparable forms. They lowercase
 * text, strip diacritics and drop legal-form and street-abbreviation substrings. The result is
 * either a string of ASCII letters and digits or a list of tokens. RemoveDiacritics is the shared
 * step: RemoveInvalidCharsFromFirmName chains it into RemoveInvalidChars. GetJournalAddressString
 * builds one padded string from every journal address, while GetAddressElements returns a token
 * list for one subject address. The string methods return an empty string on null input.
 */
using System.Text;
using System.Globalization;
using System;
using System.Collections.Generic;
using IRMonitor.Module.BusinessObjects;

namespace IRMonitor.Module.Utilities
{
    public class StringHelper
    {
        /// <summary>
        /// Only lowercase ASCII letters and digits; accented letters are dropped unless
        /// RemoveDiacritics ran first.
        /// </summary>
        private const string VALID_CHARS = "0123456789abcdefghijklmnopqrstuvwxyz";

        #region Public methods

        public static string RemoveInvalidChars(
            string input)
        {
            if (input == null)
            {
                return string.Empty;
            }

            // The " a " and " & " replacements run after Trim, so a leading "a " survives. For
            // example, "Alfa a Beta" becomes "alfa beta" and then "alfabeta". Without the
            // replacement it would become "alfaabeta".
            input = input.ToLower().Trim()
                         .Replace(" a ", " ")
                         .Replace(" & ", " ");

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i <= input.Length - 1; i++)
            {
                if (VALID_CHARS.IndexOf(input[i]) > -1) 
                {
                    sb.Append(input[i]);
                }
            }

            return (sb.ToString());
        }

        public static string RemoveInvalidCharsFromFirmName(
            string input)
        {
            if (input == null)
            {
                return string.Empty;
            }

            // This step runs before lowercasing, so it catches only lowercase " a ";
            // RemoveInvalidChars repeats it after lowering.
            input = input.Replace(" a ", " ")
                         .Replace(" & ", " ");

            // The replacements run in order and match anywhere in the text, not only at the end.
            // Longer forms come first so shorter ones do not leave fragments: "spol. s r.o." is
            // removed whole before "s r.o." could leave "spol. ". Likewise "v.o.s." precedes
            // "o.s.". For example, "Alfa, s.r.o." becomes "alfa". The accented pattern runs before
            // diacritics are stripped, so it matches only accented input.
            return RemoveInvalidChars(RemoveDiacritics(
                input.ToLower()
                    .Replace("\"v likvidaci\"", string.Empty)
                    .Replace("- v likvidaci", string.Empty)
                    .Replace("v likvidaci", string.Empty)
                    .Replace(", spol. s r.o.", string.Empty)
                    .Replace("spol. s.r.o.", string.Empty)
                    .Replace("spol. s r.o.", string.Empty)
                    .Replace("spol. s r. o.", string.Empty)
                    .Replace("spol. s. r.o.", string.Empty)
                    .Replace(", s.r.o.", string.Empty)
                    .Replace(", s. r. o.", string.Empty)
                    .Replace("s.r.o.", string.Empty)
                    .Replace("s r.o.", string.Empty)
                    .Replace("s. r. o.", string.Empty)
                    .Replace("a.s.", string.Empty)
                    .Replace("v.o.s.", string.Empty)
                    .Replace("o.s.", string.Empty)
                    .Replace("společnost s ručením omezeným", string.Empty)
            ));
        }

        public static string RemoveDiacritics(string s)
        {
            if (s == null)
            {
                return string.Empty ;
            }

            // FormD splits each accented letter into a base letter plus combining marks; dropping
            // NonSpacingMark characters keeps the base, e.g. "žluť" becomes "zlut".
            s = s.Normalize(NormalizationForm.FormD);
    
            StringBuilder sb = new StringBuilder();
    
            for (int k = 0; k < s.Length; k++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(s[k]) !=
                  UnicodeCategory.NonSpacingMark)
              {
                 sb.Append(s[k]);
              }
            }
            return (sb.ToString());
        }

        /// <summary>
        /// Collects tokens from every address in subjekt.Adresy. Street prefixes are removed before
        /// splitting on spaces and punctuation, and house numbers are split on spaces and slashes.
        /// Postal codes lose their spaces. Mesto, Okres and Zeme keep their case until the final
        /// lowercasing.
        /// </summary>
        public static string GetJournalAddressString(
            JournalSubjekt subjekt)
        {
            List<string> addressElements = new List<string>();

            foreach (JournalSubjektAdresa address in subjekt.Adresy)
            {
                if (address.Ulice != null)
                {
                    // "třída" must be removed before "tř", or "tř" would leave "ída". For example,
                    // "Ul. Dlouhá 5/12" loses "ul." and yields the tokens "dlouhá", "5" and "12".
                    // Patterns match inside words too, and only their accented spellings.
                    string ulice = address.Ulice.ToLower()
                        .Replace("ul.", String.Empty)
                        .Replace("třída", String.Empty)
                        .Replace("tř", String.Empty)
                        .Replace("sídl.", String.Empty)
                        .Replace("nám.", String.Empty)
                        .Replace("č.p.", String.Empty)
                        .Replace("čp.", String.Empty)
                        .Replace("náměstí", String.Empty)
                        .Replace("kpt", String.Empty)
                        .Replace("čsl.", String.Empty)
                        .Replace("čs.", String.Empty);

                    addressElements.AddRange(
                        ulice.Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (address.CisloPopisne != null)
                {
                    addressElements.AddRange(
                        address.CisloPopisne.Split(new string[] { " ", "/" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (address.Mesto != null)
                {
                    addressElements.AddRange(
                        address.Mesto.Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (address.Psc != null)
                {
                    addressElements.Add(address.Psc.Replace(" ", string.Empty));
                }
                if (address.Okres != null)
                {
                    addressElements.AddRange(
                        address.Okres.Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (address.Zeme != null)
                {
                    addressElements.AddRange(
                        address.Zeme.Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
            }

            // Splits drop empty entries, so the only empty items come from a postal code made only
            // of spaces; List.Remove takes one per pass.
            while (addressElements.IndexOf(string.Empty) > -1)
            {
                addressElements.Remove(string.Empty);
            }

            // The result is lowercased, stripped of diacritics and padded with a space at each
            // end. This lets a search for " token " match the first and last tokens as whole
            // words.
            return " " + RemoveDiacritics(string.Join(" ", addressElements.ToArray()).ToLower().Trim()) + " ";
        }

        /// <summary>
        /// Works on a single SubjektAdresa with no Okres. Each part is lowercased and stripped of
        /// diacritics before splitting, and no padding is added. A null address gives an empty
        /// list.
        /// </summary>
        public static List<string> GetAddressElements(Subjekt subjekt)
        {
            List<string> addressElements = new List<string>();

            if (subjekt.SubjektAdresa != null)
            {
                // If street, house number, city and postal code are all blank, an empty list is
                // returned even when Zeme is filled.
                if ((IsNullOrEmpty(subjekt.SubjektAdresa.Ulice)) && (IsNullOrEmpty(subjekt.SubjektAdresa.CisloPopisne)) && (IsNullOrEmpty(subjekt.SubjektAdresa.Mesto)) && (IsNullOrEmpty(subjekt.SubjektAdresa.Psc)))
                {
                    return addressElements;
                }

                if (subjekt.SubjektAdresa.Ulice != null)
                {
                    string ulice = RemoveDiacritics(
                        subjekt.SubjektAdresa.Ulice.ToLower()
                        .Replace("ul.", String.Empty)
                        .Replace("třída", String.Empty)
                        .Replace("tř", String.Empty)
                        .Replace("sídl.", String.Empty)
                        .Replace("nám.", String.Empty)
                        .Replace("č.p.", String.Empty)
                        .Replace("čp.", String.Empty)
                        .Replace("náměstí", String.Empty)
                        .Replace("kpt", String.Empty)
                        .Replace("čsl.", String.Empty)
                        .Replace("čs.", String.Empty));

                    addressElements.AddRange(
                        ulice.Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (subjekt.SubjektAdresa.CisloPopisne != null)
                {
                    addressElements.AddRange(
                        RemoveDiacritics(subjekt.SubjektAdresa.CisloPopisne.ToLower()).Split(new string[] { " ", "/" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (subjekt.SubjektAdresa.Mesto != null)
                {
                    addressElements.AddRange(
                        RemoveDiacritics(subjekt.SubjektAdresa.Mesto.ToLower()).Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }
                if (subjekt.SubjektAdresa.Psc != null)
                {
                    addressElements.Add(RemoveDiacritics(subjekt.SubjektAdresa.Psc.ToLower()).Replace(" ", string.Empty));
                }
                if (subjekt.SubjektAdresa.Zeme != null)
                {
                    addressElements.AddRange(
                        RemoveDiacritics(subjekt.SubjektAdresa.Zeme.ToLower()).Split(new string[] { " ", ".", "-", "/", "(", ")" }, StringSplitOptions.RemoveEmptyEntries)
                    );
                }

                while (addressElements.IndexOf(string.Empty) > -1)
                {
                    addressElements.Remove(string.Empty);
                }
            }

            return addressElements;
        }

        /// <summary>
        /// Whitespace-only strings count as empty because Trim reduces them to "".
        /// </summary>
        public static bool IsNullOrEmpty(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return true;
            }
            return (str.Trim() == String.Empty);
        }

        /// <summary>
        /// Returns the input untrimmed when it has content: "  " gives "", but " x " stays " x ".
        /// </summary>
        public static string ValueOrEmptyString(string str)
        {
            return (IsNullOrEmpty(str)) ? string.Empty : str;
        }
        #endregion
    }
}
