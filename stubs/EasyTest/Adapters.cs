// Stand-in for the EasyTest adapter contracts through which TestExecutor of the DevExpress.EasyTest.Framework
// fragment starts, drives and closes a tested application. Compiled into that assembly.
using System;
using DevExpress.EasyTest.Framework.Commands;

namespace DevExpress.EasyTest.Framework {
    public enum KillApplicationConext {
        TestNormalEnded
    }

    /// <summary>
    /// Starts and stops one tested application and gives the command adapter that drives it.
    /// </summary>
    public interface IApplicationAdapter : IDisposable {
        void RunApplication(TestApplication testApplication);
        void CloseApplication();
        void KillApplication(TestApplication testApplication, KillApplicationConext context);
        ICommandAdapter CreateCommandAdapter();
        ApplicationView[] GetApplicationViews();
    }

    /// <summary>
    /// What the commands do in the running application. Each member throws when it cannot do its work.
    /// </summary>
    public interface ICommandAdapter {
        void SetFieldValue(string fieldName, string value);
        string GetFieldValue(string fieldName);
        void ExecuteAction(string actionName);
        void ExecuteCommand(Command command);
    }

    public interface IRegisterCommand {
        void RegisterCommand(string signature, Type commandType);
    }

    /// <summary>
    /// An adapter that brings its own commands registers them before its application's script is parsed.
    /// </summary>
    public interface ICommandsRegistrator {
        void RegisterCommands(IRegisterCommand registrator);
    }

    public interface IAdditionalPreconditionCommands {
        void SetPreconditions(CommandCollection preconditionCommands);
    }

    public interface IEasyTestDatabaseOperation {
        void Drop(TestDatabase database);
        void Restore(TestDatabase database);
    }

    public interface IEasyTestAdapterDatabaseOperation {
        void DropDatabases(IEasyTestDatabaseOperation databaseOperation, TestDatabase database, TestApplication testApplication);
        void RestoreDatabases(IEasyTestDatabaseOperation databaseOperation, TestDatabase database, TestApplication testApplication);
    }

    /// <summary>
    /// Creates the adapter class named by the application's "AdapterType" parameter (an assembly-qualified
    /// type name with a parameterless constructor).
    /// </summary>
    public class CommonAdapterCreator {
        IApplicationAdapter commonAdapter;
        public CommonAdapterCreator(string applicationName, Options options) {
            string adapterTypeName = options.Applications[applicationName].FindParamValue("AdapterType");
            commonAdapter = (IApplicationAdapter)Activator.CreateInstance(Type.GetType(adapterTypeName, true));
        }
        public IApplicationAdapter CommonAdapter {
            get { return commonAdapter; }
        }
    }
}
