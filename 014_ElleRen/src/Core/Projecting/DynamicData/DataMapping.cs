/*
 * Describes one mapping inside a DataBinding: a source column, given by index and optionally by
 * name, feeds a named target property. Every settable property uses the same guarded pattern. It
 * changes the field only when the value differs and IsLocked is false, then reports the change
 * through the project's change notifier. The project is reached through the owner, so a mapping
 * with no owner is never locked and raises no notifications. Save and Load round-trip the mapping
 * as a "map" element that keeps its uid, and ObjectUniqueID reads and writes that same uid.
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
    public class DataMapping : IChangeNotifiable, ISynchronizable
    {
        public const string XmlElementName = "map";

        private DataBinding owner;
        [UniqueIdField]
        private string id;

        private int sourceIndex;
        private string sourceName;
        private string targetProperty;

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
                    // A write while the project's lock manager reports this uid as locked is
                    // dropped silently, with no exception and no notification.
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
        public int SourceIndex
        {
            get
            {
                return sourceIndex;
            }
            set
            {
                if (sourceIndex != value)
                {
                    if (!IsLocked())
                    {
                        sourceIndex = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public string SourceName
        {
            get
            {
                return sourceName;
            }
            set
            {
                if (sourceName != value)
                {
                    if (!IsLocked())
                    {
                        sourceName = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        [Comparable]
        public string TargetProperty
        {
            get
            {
                return targetProperty;
            }
            set
            {
                if (targetProperty != value)
                {
                    if (!IsLocked())
                    {
                        targetProperty = value;
                        OnPropertyChanged(value);
                    }
                }
            }
        }

        /// <summary>
        /// Null when there is no owner, which makes IsLocked return false and ChangeNotifier null.
        /// </summary>
        public Project Project => owner?.Project;

        public DataMapping()
        {
            // "N" formatting gives 32 hex digits with no hyphens; Load replaces this value with
            // the stored uid.
            this.id = Guid.NewGuid().ToString("N");
        }

        public bool IsLocked()
        {
            // Without a project or lock manager nothing is treated as locked, so detached mappings
            // stay editable.
            if ((Project?.LockManager) == null) return false;

            return Project.LockManager.IsObjectLocked(this.ObjectUniqueID);
        }

        public ObjectChangeNotifier ChangeNotifier => Project?.ChangeNotifier;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so the setters
        /// pass only the new value.
        /// </summary>
        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlElementName);
            xw.WriteAttributeString("uid", this.Uid);
            xw.WriteAttributeString("source-index", this.sourceIndex.ToString(CultureInfo.InvariantCulture));
            // A null or empty source name is left out of the XML entirely.
            if (!string.IsNullOrEmpty(this.sourceName))
            {
                xw.WriteAttributeString("source-name", this.sourceName);
            }
            xw.WriteAttributeString("target", this.targetProperty);
            xw.WriteEndElement();
        }

        public static DataMapping? Load(XElement elem)
        {
            // Any element not named "map", compared with no namespace, yields null instead of a
            // mapping.
            if (elem.Name != XmlElementName) return null;
            // The initializer writes the private fields directly, which bypasses the lock check
            // and change notification of the public setters; GetIntValue is given 0 as the default
            // for source-index.
            return new DataMapping()
            {
                Uid = XmlUtils.GetValue(elem.Attribute("uid")!),
                sourceIndex = XmlUtils.GetIntValue(elem.Attribute("source-index")!, 0),
                sourceName = XmlUtils.GetValue(elem.Attribute("source-name")!),
                targetProperty = XmlUtils.GetValue(elem.Attribute("target")!)
            };
        }
        public string ObjectUniqueID
        {
            get { return Uid; }
            set { this.Uid = value; }
        }
    }
}
