// Stand-in for the EasyTest script model (positions, lines, test parameters) that ScriptParser and
// TestExecutor of the DevExpress.EasyTest.Framework fragment use. Compiled into that assembly.
using System;
using System.Collections.Generic;
using DevExpress.EasyTest.Framework.Commands;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// A 0-based physical line of a script file. FileName is null for the top-level script.
    /// </summary>
    public class PositionInScript {
        int lineIndex;
        string fileName;
        public PositionInScript(int lineIndex) : this(lineIndex, null) {
        }
        public PositionInScript(int lineIndex, string fileName) {
            this.lineIndex = lineIndex;
            this.fileName = fileName;
        }
        public int LineIndex {
            get { return lineIndex; }
        }
        public string FileName {
            get { return fileName; }
        }
        public override string ToString() {
            return String.Format("{0}, line {1}", fileName ?? "script", lineIndex + 1);
        }
    }

    public class ScriptLine {
        string line;
        PositionInScript position;
        public ScriptLine(string line, PositionInScript position) {
            this.line = line;
            this.position = position;
        }
        public string Line {
            get { return line; }
        }
        public PositionInScript Position {
            get { return position; }
        }
    }

    public class ScriptStringList : List<ScriptLine> {
    }

    public class CommandCollection : List<Command> {
    }

    /// <summary>
    /// Filled by the test parameter commands while a script is parsed. Each instance has its own lists.
    /// </summary>
    public class TestParameters {
        List<string> applicationNames = new List<string>();
        List<string> databasesToDrop = new List<string>();
        List<string> databasesToRestore = new List<string>();
        public TimeSpan TimeLimit { get; set; }
        public TimeSpan WaitForInputIdle { get; set; }
        public string ScriptsPath { get; set; }
        public List<string> ApplicationNames {
            get { return applicationNames; }
        }
        public List<string> DatabasesToDrop {
            get { return databasesToDrop; }
        }
        public List<string> DatabasesToRestore {
            get { return databasesToRestore; }
        }
    }

    /// <summary>
    /// What a command parses: the script lines, the index of its own first line and the parameters
    /// of the test being parsed.
    /// </summary>
    public class CommandCreationParam {
        ScriptStringList lines;
        int lineIndex;
        TestParameters testParameters;
        public CommandCreationParam(ScriptStringList lines, int lineIndex, TestParameters testParameters) {
            this.lines = lines;
            this.lineIndex = lineIndex;
            this.testParameters = testParameters;
        }
        public ScriptStringList Lines {
            get { return lines; }
        }
        public int LineIndex {
            get { return lineIndex; }
        }
        public TestParameters TestParameters {
            get { return testParameters; }
        }
    }
}
