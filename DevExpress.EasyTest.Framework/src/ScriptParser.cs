/*
 * Turns an EasyTest script into command objects. LoadScript reads the text, splices in
 * #IncludeFile files recursively and keeps each non-blank line that doesn't start with a
 * semicolon, together with its position. ParseTest then walks those lines, tracks #IfDef/#EndIf
 * application blocks and hands each line made of a prefix character and a name to ProcessCommand.
 * ProcessCommand looks the name up in static registries shared by every instance and adds the
 * result to Commands or PreconditionCommands. Each command's ParseCommand reports an EndLineIndex,
 * which tells ParseTest where to resume; every ParseTest call clears both collections and the line
 * list first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.EasyTest.Framework.Commands;

namespace DevExpress.EasyTest.Framework {
    public class ScriptParser : IRegisterCommand {
        /// <summary>
        /// Both markers are found with IndexOf anywhere in a line, not only at its start, so any
        /// line that contains one is treated as a block marker.
        /// </summary>
        const string IfDefSignature = "#IfDef";
        const string EndIfSignature = "#EndIf";

        /// <summary>
        /// Opens each included script file for reading; a subclass can override it to supply the
        /// included streams another way.
        /// </summary>
        protected virtual Stream CreateStream(string fileName) {
            return new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        /// <summary>
        /// Lines from the latest LoadScript run, included files' lines among them;
        /// CommandCreationParam gets this list so a command can read the lines after its own.
        /// </summary>
        ScriptStringList scriptLines = new ScriptStringList();
        TestParameters testParameters = new TestParameters();
        CommandCollection preconditionalCommands = new CommandCollection();
        CommandCollection commands = new CommandCollection();
        /// <summary>
        /// Writes into the static registry, so the registration is seen by every ScriptParser and
        /// lasts until ClearAdditionalCommands; a signature already present is replaced rather than
        /// rejected.
        /// </summary>
        public void RegisterCommand(string signature, Type commandType) {
            registredCommands[signature] = commandType;
        }
        /// <summary>
        /// Alias replacement runs on every stream, including each included file. lineIndex counts
        /// every physical line, blank, comment and include lines too, and restarts at zero inside
        /// an included file. A PositionInScript therefore points into the file named by fileName,
        /// which is null for the top-level stream.
        /// </summary>
        void LoadScript(Stream scriptStream, string fileName, AliasesComposer aliasesComposer) {
            if(aliasesComposer != null) {
                scriptStream = aliasesComposer.ReplaceAliases(scriptStream);
            }
            StreamReader sr = new StreamReader(scriptStream, Encoding.UTF8);
            string s = "";
            int lineIndex = 0;
            while(sr.Peek() > -1) {
                s = sr.ReadLine();
                // An empty array makes TrimEnd strip trailing white space only; leading white
                // space is kept, so an indented line never matches the command pattern in
                // ParseTest.
                s = s.TrimEnd(new char[]{ } );
                if(s.StartsWith("#IncludeFile")) {
                    // The file name is everything after the first space, trimmed: '#IncludeFile
                    // Common.inc' includes 'Common.inc'.
                    int nameIndex = s.IndexOf(" ");
                    String includeFileName = s.Remove(0, nameIndex + 1).Trim();
                    // A name not found relative to the current directory is retried under
                    // ScriptsPath, which ParseTest sets before it calls LoadScript; if the file
                    // still does not exist, the default CreateStream throws on opening it.
                    if(!File.Exists(includeFileName)) {
                        //Try search includeFileName in the scriptPath directory
                        includeFileName = Path.Combine(testParameters.ScriptsPath, includeFileName);
                    }
                    using(Stream includeStream = CreateStream(includeFileName)) {
                        // Included lines are added at the position of the directive, so their
                        // commands keep the script's order.
                        LoadScript(includeStream, includeFileName, aliasesComposer);
                    }
                } else {
                    // Lines starting with a semicolon are comments and never reach ParseTest.
                    if(s != "" && !s.StartsWith(";"))
                        scriptLines.Add(new ScriptLine(s, new PositionInScript(lineIndex, fileName)));
                }
                ++lineIndex;
            }
        }
        /// <summary>
        /// Drops every command added through RegisterCommand, including ones registered by an
        /// adapter for another application, and restores the default set. Clear must come first,
        /// because RegisterDefaultCommand uses Add, which throws on a signature already present.
        /// </summary>
        public void ClearAdditionalCommands() {
            registredCommands.Clear();
            RegisterDefaultCommand();
        }
        /// <summary>
        /// Static, so shared by all parsers; the keys are the names written right after the prefix
        /// character of a script line.
        /// </summary>
        static Dictionary<string, Type> registredCommands = new Dictionary<string, Type>();
        /// <summary>
        /// Names that become precondition commands instead of executed commands; unlike
        /// registredCommands, this table is filled once in the static constructor and never
        /// cleared.
        /// </summary>
        static Dictionary<string, Type> parameterCommandCreators = new Dictionary<string, Type>();
        static ScriptParser() {
            RegisterDefaultCommand();
            parameterCommandCreators.Add("Application", typeof(ApplicationTestParameter));
            parameterCommandCreators.Add("Timeout", typeof(TimeoutTestParameter));
            parameterCommandCreators.Add("RestoreDB", typeof(DBToRestoreTestParameter));
            parameterCommandCreators.Add("DropDB", typeof(DropDBTestParameter));
            parameterCommandCreators.Add("Precondition", typeof(PrecondiotionParameter));
        }
        private static void RegisterDefaultCommand() {
            registredCommands.Add("Action", typeof(ActionCommand));
            registredCommands.Add("OptionalAction", typeof(OptionalActionCommand));
            registredCommands.Add("FillForm", typeof(FillFormCommand));
            registredCommands.Add("CheckFieldValues", typeof(CheckFieldValuesCommand));
            registredCommands.Add("HandleDialog", typeof(HandleDialogCommand));
            registredCommands.Add("CheckActionsHint", typeof(CheckActionsHintCommand));
            registredCommands.Add("ActionAvailable", typeof(ActionAvailableCommand));
            registredCommands.Add("ActionVisible", typeof(ActionVisibleCommand));
            registredCommands.Add("FieldVisible", typeof(FieldVisibleCommand));
            registredCommands.Add("ExecuteEditorAction", typeof(ExecuteEditorActionCommand));
            registredCommands.Add("CheckActionValue", typeof(CheckActionValueCommand));
            registredCommands.Add("Sleep", typeof(SleepCommand));
            //ListView commands
            registredCommands.Add("ProcessRecord", typeof(ProcessRecordCommand));
            registredCommands.Add("FillRecord", typeof(FillRecordCommand));
            registredCommands.Add("EditRecord", typeof(EditRecordCommand));
            registredCommands.Add("CheckTable", typeof(CheckTableCommand));
            registredCommands.Add("SelectRecords", typeof(SelectRecordsCommand));
            registredCommands.Add("UnselectRecords", typeof(UnselectRecordsCommand));
            registredCommands.Add("ClearSelection", typeof(ClearSelectionCommand));
            registredCommands.Add("CheckTableSelection", typeof(CheckTableSelectionCommand));
            registredCommands.Add("ExecuteTableAction", typeof(ExecuteTableActionCommand));
            registredCommands.Add("ExecuteColumnEditorAction", typeof(ExecuteColumnEditorActionCommand));
            registredCommands.Add("ReopenApplication", typeof(ReopenApplicationCommand));
            registredCommands.Add("CompareScreenshot", typeof(CompareScreenshotCommand));
            registredCommands.Add("SetActiveWindowSize", typeof(SetActiveWindowSizeCommand));
            registredCommands.Add("CompareFiles", typeof(CompareFilesCommand));
            registredCommands.Add("CheckFileExists", typeof(CheckFileExistsCommand));
            registredCommands.Add("CheckTableAction", typeof(CheckTableActionCommand));
            registredCommands.Add("DeleteFile", typeof(DeleteFileCommand));
            registredCommands.Add("CopyFile", typeof(CopyFileCommand));
        }
        /// <summary>
        /// Resolves a name in a fixed order: a registered command goes to Commands, a parameter
        /// name goes to PreconditionCommands, and, when isAllowCustomCommand is set, anything else
        /// becomes a CustomCommand in Commands. A registered command therefore wins over a
        /// parameter of the same name. applicationName is the enclosing #IfDef name, or null
        /// outside any block.
        /// </summary>
        private Command ProcessCommand(string commandSignature, string applicationName, int scriptLineIndex, bool isAllowCustomCommand) {
            Command command = null;
            // All three branches share one param that points at this line, so ParseCommand reads
            // from here to the command's last line.
            CommandCreationParam param = new CommandCreationParam(scriptLines, scriptLineIndex, TestParameters);
            Type commandType = null;
            if(registredCommands.TryGetValue(commandSignature, out commandType)) {
                command = (Command)Activator.CreateInstance(commandType);
                Commands.Add(command);
                command.ParseCommand(param);
            }
            if(command == null && parameterCommandCreators.TryGetValue(commandSignature, out commandType)) {
                command = (Command)Activator.CreateInstance(commandType);
                PreconditionCommands.Add(command);
                command.ParseCommand(param);
            }
            if(isAllowCustomCommand && command == null) {
                command = new CustomCommand();
                Commands.Add(command);
                command.ParseCommand(param);
                ((CustomCommand)command).Signature = commandSignature;
            }
            if(command != null) {
                command.ApplicationName = applicationName;
            }
            return command;
        }
        public virtual void ParseTest(Stream scriptStream, AliasesComposer aliasesComposer, string scriptsPath) {
            ParseTest(scriptStream, aliasesComposer, scriptsPath, null);
        }
        /// <summary>
        /// A null applicationName parses for all applications, and unknown commands are kept as
        /// custom commands without warnings. With a name, an unknown command outside any block
        /// throws, one inside this application's block is only logged, and one inside another
        /// application's block is skipped silently. The silent skip matters because the executor
        /// registers only the current application's adapter commands before this call.
        /// </summary>
        public virtual void ParseTest(Stream scriptStream, AliasesComposer aliasesComposer, string scriptsPath, string applicationName) {
            bool all = applicationName == null;

            commands.Clear();
            preconditionalCommands.Clear();

            // Everything from the previous parse except TimeLimit and WaitForInputIdle is
            // discarded. They are carried over so values set after an earlier parse survive the
            // per-application re-parse.
            TestParameters newTestPartams = new TestParameters();
            newTestPartams.TimeLimit = testParameters.TimeLimit;
            newTestPartams.WaitForInputIdle = testParameters.WaitForInputIdle;
            testParameters = newTestPartams;

            // ScriptsPath has to be set before LoadScript, because #IncludeFile falls back to it;
            // without a path the executable's directory is used.
            if(string.IsNullOrEmpty(scriptsPath)) {
                testParameters.ScriptsPath = Path.GetDirectoryName(Application.ExecutablePath);
            } else {
                testParameters.ScriptsPath = scriptsPath;
            }
            int currentIndex = 0;

            scriptLines.Clear();
            LoadScript(scriptStream, null, aliasesComposer);
            string currentApplication = null;
            bool isCurrentApplicationDefined = false;
            while(currentIndex < scriptLines.Count) {
                string s = scriptLines[currentIndex].Line;
                // #IfDef opens a block whose commands get the named application. The name must
                // already be in ApplicationNames as that list stands at this point, so the
                // application has to be declared earlier in the script.
                if(s.IndexOf(IfDefSignature) != -1) {
                    if(isCurrentApplicationDefined) {
                        throw new ParserException(String.Format("The nested {0} is not allowed", IfDefSignature), scriptLines[currentIndex].Position);
                    }
                    ++currentIndex;
                    currentApplication = s.Replace(IfDefSignature, "").Trim();
                    if(!TestParameters.ApplicationNames.Contains(currentApplication)) {
                        throw new ParserException(String.Format("The {0} command has invalid application name parameter. The '{1}' can't be found in the declarated applications list: {2}."
                            , IfDefSignature, currentApplication, string.Join(", ", TestParameters.ApplicationNames.ToArray())));
                    }
                    isCurrentApplicationDefined = true;
                    continue;
                }
                // #EndIf closes the block; an #EndIf with no open block just resets to no
                // application.
                if(s.IndexOf(EndIfSignature) != -1) {
                    ++currentIndex;
                    currentApplication = null;
                    isCurrentApplicationDefined = false;
                    continue;
                }
                // A command line is a prefix character followed directly by a name with no white
                // space between them. For example, '*Action Save' gives the name 'Action', while
                // '* Action' fails here and becomes a syntax error below.
                Match match = new Regex(@"^(\*|#|;|!)(?<ActionName>[^\s]+)").Match(s);
                if(match.Success) {
                    Command currentCommand = ProcessCommand(match.Groups["ActionName"].ToString(), currentApplication, currentIndex, true);
                    if(currentCommand is CustomCommand && !all) {
                        if(currentApplication == null) {
                            throw new WarningException(String.Format("Unrecognized command: '{0}'", match.Groups["ActionName"].ToString()), scriptLines[currentIndex].Position);
                        } else if(currentApplication == applicationName) {
                            Logger.Instance.Exception(new WarningException(String.Format("Unrecognized command: '{0}'", match.Groups["ActionName"].ToString()), scriptLines[currentIndex].Position));
                        }
                        // EndLineIndex is the last line the command consumed, so parsing resumes
                        // on the line after it.
                        currentIndex = currentCommand.EndLineIndex + 1;
                        continue;
                    } else if(currentCommand != null)
                    {
                        currentIndex = currentCommand.EndLineIndex + 1;
                        continue;
                    }

                } else {
                    string message = "Syntax error";
                    // Tells a missing prefix from a malformed one: only a line with no prefix
                    // character at all, such as a stray parameter line, gets the extra hint about
                    // the leading space.
                    match = new Regex(@"^(\*|#|;|!)").Match(s);
                    if(!match.Success) {
                        message += ", a parameter name must be prefixed by a single white space";
                    }
                    throw new ParserException(message, scriptLines[currentIndex].Position);
                }
            }
        }
        public TestParameters TestParameters {
            get {
                return testParameters;
            }
        }
        public CommandCollection Commands {
            get {
                return commands;
            }
        }
        public CommandCollection PreconditionCommands {
            get {
                return preconditionalCommands;
            }
        }
    }
}
