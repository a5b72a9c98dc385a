/*
 * Links one record of a binding's data source, by its index, to a target element id, as an item of
 * a DataBinding. The Owner, SourceRecordIndex and TargetElementId setters change a value only when
 * it differs and the project's lock manager does not report this uid as locked, then raise a
 * change notification. Both the lock state and the notifications are reached through the owner's
 * project, so an unowned binding is never locked and notifies nobody. Save and Load round-trip it
 * as a compact "b" element.
 */
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public class ItemDataBinding : IChangeNotifiable, ISynchronizable
    {
        public const string XmlElementName = "b";

        private DataBinding owner;
        [UniqueIdField]
        private string id;

        private int sourceRecordIndex;
        private string targetElementId;

        [Comparable]
        public DataBinding Owner
        {
            get
            {
                return owner;
            }
            set
            {
                if (owner != value)
                {
                    if (!IsLocked())
                    {
                        owner = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [ComparisonKey]
        public string Uid
        {
            get
            {
                return id;
            }
            private set
            {
                id = value;
            }
        }

        [Comparable]
        public int SourceRecordIndex
        {
            get
            {
                return sourceRecordIndex;
            }
            set
            {
                if (sourceRecordIndex != value)
                {
                    if (!IsLocked())
                    {
                        sourceRecordIndex = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public string TargetElementId
        {
            get
            {
                return targetElementId;
            }
            set
            {
                if (targetElementId != value)
                {
                    if (!IsLocked())
                    {
                        targetElementId = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        public Project Project => owner?.Project;
        
        /// <summary>
        /// The constructor assigns the fields directly, so building a binding raises no
        /// notifications and ignores locks; it creates a fresh 32-digit hex uid each time.
        /// </summary>
        public ItemDataBinding(int sourceIndex, string targetId)
        {
            this.id = Guid.NewGuid().ToString("N");
            this.sourceRecordIndex = sourceIndex;
            this.targetElementId = targetId;
        }

        public bool IsLocked()
        {
            if ((Project?.LockManager) == null) return false;

            return Project.LockManager.IsObjectLocked(this.ObjectUniqueID);
        }

        public ObjectChangeNotifier ChangeNotifier => Project?.ChangeNotifier;

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlElementName);
            // s holds the record index as invariant-culture digits and t holds the target id; Load
            // reads back the same attribute names.
            xw.WriteAttributeString("id", this.Uid);
            xw.WriteAttributeString("s", this.sourceRecordIndex.ToString(CultureInfo.InvariantCulture));
            xw.WriteAttributeString("t", this.targetElementId);
            xw.WriteEndElement();
        }

        public static ItemDataBinding? Load(XElement elem)
        {
            if (elem.Name != XmlElementName) return null;
            // GetIntValue receives 0 as the default record index.
            int s = XmlUtils.GetIntValue(elem.Attribute("s")!, 0);
            string t = XmlUtils.GetValue(elem.Attribute("t")!);
            // The constructor first creates a new uid, which the initializer then replaces with
            // the stored id so identity survives a save and reload.
            return new ItemDataBinding(s, t)
            {
                Uid = XmlUtils.GetValue(elem.Attribute("id")!)
            };
        }

        public string ObjectUniqueID
        {
            // ObjectUniqueID is the same value as Uid and is what IsLocked passes to the lock
            // manager.
            get { return Uid; }
            set { this.Uid = value; }
        }
    }
}
