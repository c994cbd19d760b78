// Stand-in for the EasyTest commands that ScriptParser of the DevExpress.EasyTest.Framework fragment
// registers and TestExecutor runs. Compiled into that assembly. A command parses its own lines and
// does its work through the ICommandAdapter of the tested application.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DevExpress.EasyTest.Framework.Commands {
    /// <summary>
    /// One parameter line of a command, " Name = Value". A line without "=" is a name with an empty value.
    /// </summary>
    public class Parameter {
        string name;
        string value;
        public Parameter(string name, string value) {
            this.name = name;
            this.value = value;
        }
        public string Name {
            get { return name; }
        }
        public string Value {
            get { return value; }
        }
    }

    /// <summary>
    /// The parameter lines of a command; MainParameter holds the text after the signature on the
    /// command's own line.
    /// </summary>
    public class CommandParameters : List<Parameter> {
        public Parameter MainParameter { get; set; }
    }

    public abstract class Command {
        CommandParameters parameters = new CommandParameters();
        public string Signature { get; set; }
        public string ApplicationName { get; set; }
        public PositionInScript StartPosition { get; private set; }
        public int EndLineIndex { get; private set; }
        public CommandParameters Parameters {
            get { return parameters; }
        }
        /// <summary>
        /// Reads "*Signature main parameter" at param.LineIndex and the parameter lines after it, which
        /// start with a white space. EndLineIndex is the last line read.
        /// </summary>
        public virtual void ParseCommand(CommandCreationParam param) {
            ScriptLine header = param.Lines[param.LineIndex];
            Match match = Regex.Match(header.Line, @"^.(?<Signature>\S+)\s*(?<Value>.*)$");
            StartPosition = header.Position;
            Signature = match.Groups["Signature"].Value;
            parameters.MainParameter = new Parameter("", match.Groups["Value"].Value);
            int index = param.LineIndex + 1;
            while(index < param.Lines.Count && Char.IsWhiteSpace(param.Lines[index].Line[0])) {
                string line = param.Lines[index].Line;
                int equalsIndex = line.IndexOf('=');
                if(equalsIndex < 0) {
                    parameters.Add(new Parameter(line.Trim(), ""));
                } else {
                    parameters.Add(new Parameter(line.Substring(0, equalsIndex).Trim(), line.Substring(equalsIndex + 1).Trim()));
                }
                ++index;
            }
            EndLineIndex = index - 1;
        }
        /// <summary>
        /// Hands the command to the tested application's adapter, which throws when it fails.
        /// </summary>
        public virtual void Execute(ICommandAdapter adapter) {
            adapter.ExecuteCommand(this);
        }
    }

    /// <summary>
    /// A command whose signature is not registered. It is handed to the adapter like any other.
    /// </summary>
    public class CustomCommand : Command {
    }

    public class ActionCommand : Command {
        public override void Execute(ICommandAdapter adapter) {
            adapter.ExecuteAction(Parameters.MainParameter.Value);
        }
    }

    public class FillFormCommand : Command {
        public override void Execute(ICommandAdapter adapter) {
            foreach(Parameter parameter in Parameters) {
                adapter.SetFieldValue(parameter.Name, parameter.Value);
            }
        }
    }

    /// <summary>
    /// Fails at the first field whose value differs from the expected one.
    /// </summary>
    public class CheckFieldValuesCommand : Command {
        public override void Execute(ICommandAdapter adapter) {
            foreach(Parameter parameter in Parameters) {
                string actualValue = adapter.GetFieldValue(parameter.Name);
                if(actualValue != parameter.Value) {
                    throw new TestException(String.Format("The '{0}' field has the value '{1}' instead of '{2}'.", parameter.Name, actualValue, parameter.Value), StartPosition);
                }
            }
        }
    }

    public class OptionalActionCommand : Command { }
    public class HandleDialogCommand : Command { }
    public class CheckActionsHintCommand : Command { }
    public class ActionAvailableCommand : Command { }
    public class ActionVisibleCommand : Command { }
    public class FieldVisibleCommand : Command { }
    public class ExecuteEditorActionCommand : Command { }
    public class CheckActionValueCommand : Command { }
    public class SleepCommand : Command { }
    public class ProcessRecordCommand : Command { }
    public class FillRecordCommand : Command { }
    public class EditRecordCommand : Command { }
    public class CheckTableCommand : Command { }
    public class SelectRecordsCommand : Command { }
    public class UnselectRecordsCommand : Command { }
    public class ClearSelectionCommand : Command { }
    public class CheckTableSelectionCommand : Command { }
    public class ExecuteTableActionCommand : Command { }
    public class ExecuteColumnEditorActionCommand : Command { }
    public class CompareScreenshotCommand : Command { }
    public class SetActiveWindowSizeCommand : Command { }
    public class CompareFilesCommand : Command { }
    public class CheckFileExistsCommand : Command { }
    public class CheckTableActionCommand : Command { }
    public class DeleteFileCommand : Command { }
    public class CopyFileCommand : Command { }

    /// <summary>
    /// Carried out by TestExecutor itself; MainParameter names the application to reopen.
    /// </summary>
    public class ReopenApplicationCommand : Command { }

    /// <summary>
    /// #Application name: declares an application to be tested.
    /// </summary>
    public class ApplicationTestParameter : Command {
        public override void ParseCommand(CommandCreationParam param) {
            base.ParseCommand(param);
            param.TestParameters.ApplicationNames.Add(Parameters.MainParameter.Value);
        }
    }

    /// <summary>
    /// #Timeout minutes: the time limit of each application's run (minutes, as the DefaultTimeout option).
    /// </summary>
    public class TimeoutTestParameter : Command {
        public override void ParseCommand(CommandCreationParam param) {
            base.ParseCommand(param);
            param.TestParameters.TimeLimit = new TimeSpan(0, Int32.Parse(Parameters.MainParameter.Value), 0);
        }
    }

    /// <summary>
    /// #RestoreDB key: a key of Options.TestDatabases to restore before the run.
    /// </summary>
    public class DBToRestoreTestParameter : Command {
        public override void ParseCommand(CommandCreationParam param) {
            base.ParseCommand(param);
            param.TestParameters.DatabasesToRestore.Add(Parameters.MainParameter.Value);
        }
    }

    /// <summary>
    /// #DropDB key: a key of Options.TestDatabases to drop before the run.
    /// </summary>
    public class DropDBTestParameter : Command {
        public override void ParseCommand(CommandCreationParam param) {
            base.ParseCommand(param);
            param.TestParameters.DatabasesToDrop.Add(Parameters.MainParameter.Value);
        }
    }

    /// <summary>
    /// #Precondition: kept in PreconditionCommands for adapters that take them (IAdditionalPreconditionCommands).
    /// </summary>
    public class PrecondiotionParameter : Command {
    }
}
