// Stands in for System.Management.ManagementBaseObject, ManagementObject and ManagementObjectCollection: property bags of one WMI instance.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get
            {
                object v;
                // A missing property throws ArgumentException here, whereas the real class throws
                // ManagementException with the not-found error code.
                if (!Properties.TryGetValue(propertyName, out v)) throw new ArgumentException("Not found: " + propertyName);
                return v;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : ICollection, IDisposable
    {
        readonly List<ManagementBaseObject> items;
        internal ManagementObjectCollection(List<ManagementBaseObject> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public void Dispose() { }
    }
}
