// Stand-in for the DevExpress XAF framework (not available here): BoolList, a set of named reasons whose
// result is true only when every reason is true (Active, Enabled, AllowEdit, AllowNew ...).
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Utils
{
    public class BoolList
    {
        private readonly Dictionary<string, bool> items = new Dictionary<string, bool>();

        public event EventHandler<EventArgs> ResultValueChanged;

        /// <summary>
        /// Reasons always combine with AND here; the XAF BoolList can also be created to combine
        /// them with OR, so that one true reason is enough.
        /// </summary>
        public bool ResultValue
        {
            get
            {
                foreach (bool value in items.Values)
                    if (!value) return false;
                return true;
            }
        }

        public bool this[string key]
        {
            get { bool value; return items.TryGetValue(key ?? string.Empty, out value) ? value : true; }
            set { SetItemValue(key, value); }
        }

        public void SetItemValue(string key, bool value)
        {
            bool old = ResultValue;
            items[key ?? string.Empty] = value;
            OnChanged(old);
        }

        public void RemoveItem(string key)
        {
            bool old = ResultValue;
            items.Remove(key ?? string.Empty);
            OnChanged(old);
        }

        public void Clear()
        {
            bool old = ResultValue;
            items.Clear();
            OnChanged(old);
        }

        private void OnChanged(bool old)
        {
            if (old != ResultValue && ResultValueChanged != null)
                ResultValueChanged(this, EventArgs.Empty);
        }

        public static implicit operator bool(BoolList list)
        {
            return list.ResultValue;
        }

        public override string ToString()
        {
            return ResultValue.ToString();
        }
    }
}
