/*
 * Describes one column of a calculation table: a stable id, a display name and a size. The Name
 * and Size setters refuse changes while the column is locked in the owning table's project, mark
 * the table changed and raise a change notification. The Uid and Owner setters do not mark the
 * table changed. Saving writes only attributes into an element the caller has opened, and loading
 * assigns the fields directly, so it raises no notifications and ignores locks.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Runtime.CompilerServices;
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.CalculationDiagram
{
    [Serializable]
    public class CdTableColumn : IChangeNotifiable, ISynchronizable
    {
        [OnlyReferenceCopy]
        private CdTable owner;

        public CdTable Owner
        {
            get => owner;
            set
            {
                // Reassigning the same table does nothing; a real change notifies but does not
                // mark anything changed.
                if (owner != value && !IsLocked())
                {
                    owner = value;
                    OnPropertyChanged(value, nameof(Owner));
                }
            }
        }
        [UniqueIdField]
        private string uid;
        [ComparisonKey]
        public string Uid
        {
            get => uid;
            set => uid = value;
        }

        [Comparable]
        [ComparisonName]
        public string Name       
        {
            get => name;
            set
            {
                if (name != value && !IsLocked())
                {
                    // The table is marked changed before the new name is stored.
                    MarkAsChanged();
                    name = value;
                    OnPropertyChanged(value, nameof(Name));
                }
            }
        }

        [Comparable]
        [ModelPart(IsSystemProperty = true)]
        public int Size
        {
            get => size;
            set
            {
                if (size != value && !IsLocked())
                {
                    MarkAsChanged();
                    size = value;
                    OnPropertyChanged(value, nameof(Size));
                }
            }
        }

        private string name;
        private int size;

        public CdTableColumn()
        {
            // Ids take the form "cdtc-" followed by a GUID; GetFromXElement overwrites this with
            // the saved id.
            uid = "cdtc-" + Guid.NewGuid().ToString();
        }

        public CdTableColumn(string name) : this()
        {
            this.name = name;
        }

        public void SaveAttributes(XmlTextWriter xw)
        {
            xw.WriteAttributeString("id", uid);
            xw.WriteAttributeString("name", name);
            // Size is written with the invariant culture so it reads back the same under any
            // locale.
            xw.WriteAttributeString("size", size.ToString(CultureInfo.InvariantCulture));
        }

        public static CdTableColumn GetFromXElement(XElement xElem)
        {
            // A missing size attribute loads as 0.
            return new CdTableColumn
            {
                uid = XmlUtils.GetValue(xElem.Attribute("id")),
                name = XmlUtils.GetValue(xElem.Attribute("name")),
                size = XmlUtils.GetIntValue(xElem.Attribute("size"), 0)
            };
        }

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public ObjectChangeNotifier ChangeNotifier
        {
            get { return owner?.Project?.ChangeNotifier; }
        }
        public string ObjectUniqueID { get => uid; set => uid = value; }

        public bool IsLocked()
        {
            // Locking is keyed by Uid, which ObjectUniqueID also exposes; without an owner,
            // project or lock manager the column is never locked.
            return owner?.Project?.LockManager?.IsObjectLocked(this.Uid) ?? false;
        }

        private void MarkAsChanged()
        {
            owner?.MarkAsChanged();
        }

    }
}
