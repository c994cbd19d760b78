// Stand-in for the EasyTest alias replacement that ScriptParser of the DevExpress.EasyTest.Framework
// fragment applies to each script and included file. Compiled into that assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// Replaces %Name% in a script by the alias value; the chosen profile's overrides win over the
    /// aliases, and an unknown name stays as written.
    /// </summary>
    public class AliasesComposer {
        Dictionary<string, string> aliases;
        Dictionary<string, string> profileOverrides;
        public AliasesComposer(Dictionary<string, string> aliases, string profileName, Dictionary<string, Dictionary<string, string>> overrides) {
            this.aliases = aliases;
            if(profileName == null || !overrides.TryGetValue(profileName, out profileOverrides)) {
                profileOverrides = new Dictionary<string, string>();
            }
        }
        /// <summary>
        /// Reads the stream from its current position and leaves it open, because the executor rewinds
        /// and parses the same stream again for each application.
        /// </summary>
        public Stream ReplaceAliases(Stream scriptStream) {
            string text = new StreamReader(scriptStream, Encoding.UTF8, true, 1024, true).ReadToEnd();
            text = Regex.Replace(text, @"%(?<Name>[^%\s]+)%", delegate(Match match) {
                string value;
                string name = match.Groups["Name"].Value;
                if(profileOverrides.TryGetValue(name, out value) || aliases.TryGetValue(name, out value)) {
                    return value;
                }
                return match.Value;
            });
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }
    }
}
