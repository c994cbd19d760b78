// Stand-in for the EasyTest configuration (applications, test databases, aliases, timeouts) that
// TestExecutor of the DevExpress.EasyTest.Framework fragment reads. Compiled into that assembly.
using System;
using System.Collections.Generic;

namespace DevExpress.EasyTest.Framework {
    /// <summary>
    /// DefaultTimeout and WaitForInputIdle are minutes. Overrides maps a profile name to alias values
    /// that win over Aliases when that profile is chosen.
    /// </summary>
    public class Options {
        Dictionary<string, TestApplication> applications = new Dictionary<string, TestApplication>();
        Dictionary<string, TestDatabase> testDatabases = new Dictionary<string, TestDatabase>();
        Dictionary<string, string> aliases = new Dictionary<string, string>();
        Dictionary<string, Dictionary<string, string>> overrides = new Dictionary<string, Dictionary<string, string>>();
        public Dictionary<string, TestApplication> Applications {
            get { return applications; }
        }
        public Dictionary<string, TestDatabase> TestDatabases {
            get { return testDatabases; }
        }
        public Dictionary<string, string> Aliases {
            get { return aliases; }
        }
        public Dictionary<string, Dictionary<string, string>> Overrides {
            get { return overrides; }
        }
        public string ProfileName { get; set; }
        public string ScriptsPath { get; set; }
        public int DefaultTimeout { get; set; }
        public int WaitForInputIdle { get; set; }
    }

    /// <summary>
    /// An application to be tested. Its parameters are free; "AdapterType" names the adapter class
    /// (CommonAdapterCreator) and "LogFileName" the application's own log.
    /// </summary>
    public class TestApplication {
        string name;
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        public TestApplication(string name) {
            this.name = name;
        }
        public string Name {
            get { return name; }
        }
        public bool Ignored { get; set; }
        public Dictionary<string, string> Parameters {
            get { return parameters; }
        }
        public string FindParamValue(string name) {
            string value;
            return parameters.TryGetValue(name, out value) ? value : null;
        }
    }

    /// <summary>
    /// Type is the full name of an IEasyTestDatabaseOperation class.
    /// </summary>
    public class TestDatabase {
        public string Type { get; set; }
        public string DBName { get; set; }
    }
}
