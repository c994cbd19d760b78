/*
 * Signs the user in without a logon window. The application sets DefaultUserName and
 * DefaultPassword beforehand, and Authenticate looks up the SimpleUser with that name and checks
 * the password against it.
 */
using System.Security.Principal;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.Persistent.Validation;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;

namespace IRMonitor.Module.Authentication {
    public class NoPassAuthenticationModule : AuthenticationBase {
        // Fields...
        private string defaultUserName;
        private string defaultPassword;

        public string DefaultUserName {
            get { return defaultUserName; }
            set { defaultUserName = value; }
        }
        public string DefaultPassword {
            get { return defaultPassword; }
            set { defaultPassword = value; }
        }

        /// <summary>
        /// Returns the matching SimpleUser. A missing user and a wrong password both throw the same
        /// AuthenticationException, so a caller cannot tell the two cases apart.
        /// </summary>
        public override object Authenticate(IObjectSpace objectSpace) {
            SimpleUser u = objectSpace.FindObject<SimpleUser>(new BinaryOperator("UserName", defaultUserName));
            if (u != null && u.ComparePassword(defaultPassword)) {
                return u;
            }
            else throw new AuthenticationException(defaultUserName, "Špatné přihlašovací jméno nebo heslo.");
        }


        /// <summary>
        /// False means no logon dialog is shown, so both properties must be filled before
        /// Authenticate runs.
        /// </summary>
        public override bool AskLogonParametersViaUI { get { return false; } }
        public override bool IsLogoffEnabled { get { return true; } }
    }
}
