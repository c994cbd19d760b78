// Stand-in for DevExpress.Persistent.BaseImpl: BaseObject (Guid Oid key, shown by its default property) and SimpleUser (user name and a
// salted password hash).
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;

namespace DevExpress.Persistent.BaseImpl
{
    public enum OidInitializationMode { OnSaving, AfterConstruction }

    [NonPersistent]
    public abstract class BaseObject : XPCustomObject
    {
        Guid oid = Guid.Empty;

        protected BaseObject() { }
        protected BaseObject(Session session) : base(session) { }

        [Key(true)]
        public Guid Oid
        {
            get { return oid; }
            set { SetPropertyValue("Oid", ref oid, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            oid = XpoDefault.NewGuid();
        }

        /// <summary>The value of the class's default property (XafDefaultProperty, else DefaultProperty); without one, or null, the class name.</summary>
        public override string ToString()
        {
            ITypeInfo typeInfo = XafTypesInfo.Instance.FindTypeInfo(GetType());
            XafDefaultPropertyAttribute xafDefault = typeInfo.FindAttribute<XafDefaultPropertyAttribute>();
            DefaultPropertyAttribute defaultProperty = typeInfo.FindAttribute<DefaultPropertyAttribute>();
            string name = xafDefault != null ? xafDefault.Name : defaultProperty != null ? defaultProperty.Name : null;
            PropertyInfo property = name != null ? GetType().GetProperty(name) : null;
            object value = property != null ? property.GetValue(this, null) : null;
            return value != null ? value.ToString() : base.ToString();
        }
    }

    public class SimpleUser : BaseObject
    {
        string userName, fullName, storedPassword;
        bool isActive = true, isAdministrator, changePasswordOnFirstLogon;

        public SimpleUser(Session session) : base(session) { }

        public string UserName
        {
            get { return userName; }
            set { SetPropertyValue("UserName", ref userName, value); }
        }

        public string FullName
        {
            get { return fullName; }
            set { SetPropertyValue("FullName", ref fullName, value); }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { SetPropertyValue("IsActive", ref isActive, value); }
        }

        public bool IsAdministrator
        {
            get { return isAdministrator; }
            set { SetPropertyValue("IsAdministrator", ref isAdministrator, value); }
        }

        public bool ChangePasswordOnFirstLogon
        {
            get { return changePasswordOnFirstLogon; }
            set { SetPropertyValue("ChangePasswordOnFirstLogon", ref changePasswordOnFirstLogon, value); }
        }

        /// <summary>"salt*hash" (SHA-256, Base64); empty for an empty password.</summary>
        [Size(SizeAttribute.Unlimited)]
        [System.ComponentModel.Browsable(false)]
        public string StoredPassword
        {
            get { return storedPassword; }
            set { SetPropertyValue("StoredPassword", ref storedPassword, value); }
        }

        public void SetPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                StoredPassword = string.Empty;
                return;
            }
            byte[] salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            string saltText = Convert.ToBase64String(salt);
            StoredPassword = saltText + "*" + Hash(saltText, password);
        }

        public bool ComparePassword(string password)
        {
            if (string.IsNullOrEmpty(StoredPassword))
                return string.IsNullOrEmpty(password);
            string[] parts = StoredPassword.Split('*');
            return parts.Length == 2 && password != null && parts[1] == Hash(parts[0], password);
        }

        static string Hash(string salt, string password)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
        }
    }
}
