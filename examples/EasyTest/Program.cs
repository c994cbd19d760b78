using System;
using System.IO;
using DevExpress.EasyTest.Framework;

namespace EasyTestExample {
    /// <summary>
    /// Hostitel testu: dvě aplikace (Evidence, Kontrola) nad formulářem NovySubjektForm, skript
    /// spustí TestExecutor a výsledek každého příkazu jde na konzoli.
    /// Použití: EasyTestExample.exe skript.ets [složka pro snímky obrazovky]
    /// </summary>
    public static class Program {
        public static int Main(string[] args) {
            string scriptFile = Path.GetFullPath(args.Length > 0 ? args[0] : "NovySubjekt.ets");
            if(!File.Exists(scriptFile)) {
                Console.WriteLine("Skript {0} neexistuje.", scriptFile);
                return 1;
            }
            Options options = new Options();
            options.DefaultTimeout = 1;
            foreach(string name in new string[] { "Evidence", "Kontrola" }) {
                TestApplication application = new TestApplication(name);
                application.Parameters["AdapterType"] = typeof(FormularAdapter).AssemblyQualifiedName;
                options.Applications.Add(name, application);
            }
            if(args.Length > 1) {
                Logger.Instance.ViewsDirectory = args[1];
            }
            TestExecutor executor = new TestExecutor(options);
            executor.AfterExecuteCommand += delegate(object sender, ExecuteCommandEventArgs e) {
                Console.WriteLine("OK {0} ({1})", (e.Command.Signature + " " + e.Command.Parameters.MainParameter.Value).Trim(), e.Command.StartPosition);
            };
            executor.RunTest(scriptFile);
            return 0;
        }
    }
}
