// Stand-in for the DevExpress XAF framework (not available here): simple security. The application logs on
// through its authentication when it starts; the logged-on user object is kept for the session.
using System;

namespace DevExpress.ExpressApp.Security
{
    public interface ISecurityStrategyBase
    {
        object User { get; }
        Type UserType { get; }
        bool IsAuthenticated { get; }
        void Logon(IObjectSpace objectSpace);
    }

    public class SecuritySimple : ISecurityStrategyBase
    {
        public SecuritySimple(Type userType, AuthenticationBase authentication)
        {
            UserType = userType;
            Authentication = authentication;
        }

        public Type UserType { get; private set; }
        public AuthenticationBase Authentication { get; private set; }
        public object User { get; private set; }
        public bool IsAuthenticated { get { return User != null; } }

        /// <summary>The authentication finds the user or throws; the user is kept.</summary>
        public void Logon(IObjectSpace objectSpace)
        {
            User = Authentication.Authenticate(objectSpace);
        }
    }
}
