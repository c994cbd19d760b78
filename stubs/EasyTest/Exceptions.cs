// Stand-in for the EasyTest exceptions that ScriptParser and TestExecutor of the DevExpress.EasyTest.Framework
// fragment throw and catch. Compiled into that assembly.
using System;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// An error in a script or a test run; PositionInScript tells where, when known.
    /// </summary>
    public class EasyTestException : Exception {
        public EasyTestException(string message, PositionInScript positionInScript) : base(message) {
            PositionInScript = positionInScript;
        }
        public PositionInScript PositionInScript { get; set; }
    }

    public class ParserException : EasyTestException {
        public ParserException(string message) : this(message, null) {
        }
        public ParserException(string message, PositionInScript positionInScript) : base(message, positionInScript) {
        }
    }

    public class WarningException : EasyTestException {
        public WarningException(string message) : this(message, null) {
        }
        public WarningException(string message, PositionInScript positionInScript) : base(message, positionInScript) {
        }
    }

    /// <summary>
    /// A check that failed while the test ran.
    /// </summary>
    public class TestException : EasyTestException {
        public TestException(string message, PositionInScript positionInScript) : base(message, positionInScript) {
        }
    }
}
