/*
 * Parses EasyTest scripts with ScriptParser from UTF-8 text in memory and checks the commands,
 * positions and errors it yields. Each test instance points Logger.Instance at log, so warnings
 * the parser only logs can be asserted from that text. LineIndex values are zero-based and count
 * comment and blank lines: in "#Application A\n*Action Uložit\nNázev = Novák\n" the third line has
 * index 2.
 */
using System.IO;
using System.Text;
using DevExpress.EasyTest.Framework;
using DevExpress.EasyTest.Framework.Commands;
using Xunit;

namespace IRMonitor.Tests.EasyTest
{
    public class ScriptParserTests
    {
        readonly StringWriter log = new StringWriter();

        public ScriptParserTests()
        {
            Logger.Instance = new Logger(log);
        }

        /// <summary>
        /// scriptsPath is where #IncludeFile names are resolved, the temporary folder by default. A
        /// null applicationName parses for all applications, which changes how unknown commands are
        /// treated.
        /// </summary>
        internal static ScriptParser Parse(string script, string applicationName = null, string scriptsPath = null)
        {
            ScriptParser parser = new ScriptParser();
            parser.ParseTest(new MemoryStream(Encoding.UTF8.GetBytes(script)), null, scriptsPath ?? Path.GetTempPath(), applicationName);
            return parser;
        }

        [Fact]
        public void IncludeFile_PutsTheIncludedCommandsInPlace_WithTheirOwnFileAndLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // The include starts with a comment line, so its FillForm sits at index 1 of that
                // file.
                File.WriteAllText(Path.Combine(dir, "vyplnit.inc"), "; komentar\n*FillForm\n Název = Novák\n");
                ScriptParser parser = Parse("#Application A\n*Action Prvni\n#IncludeFile vyplnit.inc\n\n*Action Posledni\n", null, dir);

                // #Application and #IncludeFile yield no command, leaving Prvni, FillForm and
                // Posledni.
                Assert.Equal(3, parser.Commands.Count);
                Assert.IsType<FillFormCommand>(parser.Commands[1]);
                Assert.Equal("vyplnit.inc", Path.GetFileName(parser.Commands[1].StartPosition.FileName));
                Assert.Equal(1, parser.Commands[1].StartPosition.LineIndex);
                // Commands of the main script have no FileName; Posledni is at index 4 because the
                // blank line counts.
                Assert.Null(parser.Commands[2].StartPosition.FileName);
                Assert.Equal(4, parser.Commands[2].StartPosition.LineIndex);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void IfDef_GivesItsCommandsTheApplication_UntilEndIf()
        {
            ScriptParser parser = Parse("#Application A\n#Application B\n*Action Obe\n#IfDef B\n*Action JenB\n#EndIf\n*Action Zase\n");

            // Only the command between #IfDef B and #EndIf gets an application name.
            Assert.Equal(new string[] { null, "B", null }, parser.Commands.ConvertAll(c => c.ApplicationName).ToArray());
        }

        [Fact]
        public void IfDef_NestedOrOfAnUndeclaredApplication_IsRejected()
        {
            ParserException nested = Assert.Throws<ParserException>(() => Parse("#Application A\n; komentar\n\n#IfDef A\n#IfDef A\n#EndIf\n"));
            // The error points at the inner #IfDef, the fifth line.
            Assert.Equal(4, nested.PositionInScript.LineIndex);

            ParserException undeclared = Assert.Throws<ParserException>(() => Parse("#Application A\n#IfDef C\n#EndIf\n"));
            Assert.Contains("'C'", undeclared.Message);
        }

        [Fact]
        public void Parameters_GoToPreconditionCommands_AndDeclareTheApplications()
        {
            ScriptParser parser = Parse("#Application A\n#Application B\n#Precondition\n*Action X\n");

            Assert.Equal(new[] { "A", "B" }, parser.TestParameters.ApplicationNames.ToArray());
            // Each #Application line and #Precondition becomes a precondition command, three in
            // all, the last a PrecondiotionParameter; only *Action X is left as a command.
            Assert.Equal(3, parser.PreconditionCommands.Count);
            Assert.IsType<PrecondiotionParameter>(parser.PreconditionCommands[2]);
            Assert.Single(parser.Commands);
        }

        [Fact]
        public void UnknownCommand_IsKeptWhenParsingAll_RejectedOutsideIfDef_AndOnlyLoggedInItsIfDef()
        {
            // When parsing for all applications, the unknown command is kept as a CustomCommand
            // named by its signature.
            ScriptParser all = Parse("#Application A\n*Neznamy x\n");
            Assert.IsType<CustomCommand>(all.Commands[0]);
            Assert.Equal("Neznamy", all.Commands[0].Signature);

            // When parsing for A, the same command throws a WarningException at its line.
            WarningException e = Assert.Throws<WarningException>(() => Parse("#Application A\n*Neznamy x\n", "A"));
            Assert.Equal("Unrecognized command: 'Neznamy'", e.Message);
            Assert.Equal(1, e.PositionInScript.LineIndex);

            // Inside #IfDef A, the same command is only written to log.
            Parse("#Application A\n#IfDef A\n*Neznamy x\n#EndIf\n", "A");
            Assert.Contains("Unrecognized command: 'Neznamy'", log.ToString());
        }

        [Fact]
        public void Command_EndsAtItsLastParameterLine_AndAnUnprefixedLineIsASyntaxError()
        {
            ScriptParser parser = Parse("#Application A\n*FillForm\n Název = Novák\n IČ = 12345678\n*Action Uložit\n");
            // EndLineIndex 3 is the " IČ = 12345678" line, the last parameter line.
            Assert.Equal(3, parser.Commands[0].EndLineIndex);
            Assert.Equal(2, parser.Commands[0].Parameters.Count);
            Assert.IsType<ActionCommand>(parser.Commands[1]);

            // A parameter line without the leading space is a syntax error reported at that line.
            ParserException e = Assert.Throws<ParserException>(() => Parse("#Application A\n*Action Uložit\nNázev = Novák\n"));
            Assert.Equal("Syntax error, a parameter name must be prefixed by a single white space", e.Message);
            Assert.Equal(2, e.PositionInScript.LineIndex);
        }
    }
}
