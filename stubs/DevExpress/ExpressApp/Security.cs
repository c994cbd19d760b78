// Stand-in for XAF authentication: the base of the program's log-on module and its error.
using System;

namespace DevExpress.ExpressApp.Security
{
    public abstract class AuthenticationBase
    {
        /// <summary>Returns the user object for the log-on, or throws AuthenticationException.</summary>
        public abstract object Authenticate(IObjectSpace objectSpace);
        public virtual bool AskLogonParametersViaUI { get { return true; } }
        public virtual bool IsLogoffEnabled { get { return true; } }
    }

    public class AuthenticationException : Exception
    {
        public AuthenticationException(string userName, string message) : base(message) { UserName = userName; }
        public string UserName { get; private set; }
    }
}
