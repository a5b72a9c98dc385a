/*
 * Abstract base for the project's data sources. It holds the name and uid shared by every kind and
 * leaves columns, items and the type-specific XML to subclasses. Save writes a "data-source"
 * element with id, name and type, then lets SaveInternal add the subclass's content. The static
 * Load reads the type attribute to pick the concrete class, restores id and name, and hands the
 * element to LoadConcrete. The constructor calls the virtual InitializeLists, so subclasses create
 * their lists there. GetAllItems pages through GetItems to collect every record.
 */
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public abstract class DataSource : IChangeNotifiable, ISynchronizable, INamedItem
    {
        public const string XmlElementName = "data-source";

        /// <summary>
        /// Not part of the serialized state, so a deserialized instance has no project until the
        /// Project setter is used.
        /// </summary>
        [NonSerialized]
        private Project project;

        private string name;
        [UniqueIdField]
        private string uid;

        public abstract string DataSourceType { get; }

        public abstract string TypeName { get; }

        public abstract List<string> GetColumns();

        protected abstract void SaveInternal(XmlTextWriter writer);

        public abstract void LoadConcrete(XElement elem);

        /// <summary>
        /// Unlike Name, changes here skip the lock check and raise no notification.
        /// </summary>
        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }

        [Comparable, ComparisonName]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    if (!IsLocked())
                    {
                        name = value;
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
                return uid;
            }
            private set
            {
                uid = value;
            }
        }

        public ObjectChangeNotifier ChangeNotifier => Project?.ChangeNotifier;

        public string ObjectUniqueID
        {
            get
            {
                return Uid;
            }
            set
            {
                Uid = value;
            }
        }

        /// <summary>
        /// InitializeLists is virtual and runs here, during base construction, so an override runs
        /// before its own class's constructor body.
        /// </summary>
        public DataSource(Project project)
        {
            this.uid = Guid.NewGuid().ToString("N");
            this.project = project;
            InitializeLists();
        }

        protected virtual void InitializeLists()
        {
        }

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public bool IsLocked()
        {
            if ((Project?.LockManager) == null) return false;

            return Project.LockManager.IsObjectLocked(this.ObjectUniqueID);
        }

        /// <summary>
        /// Keeps generating GUIDs while the uid is empty or, when newIfExists is true, while
        /// another source in the given project has the same uid. With newIfExists false, a
        /// non-empty uid is kept even if another source shares it.
        /// </summary>
        public void UpdateUid(Project project, bool newIfExists)
        {
            while (string.IsNullOrEmpty(this.Uid) || (newIfExists && project.DataSources.Any(x => x.Uid == this.Uid && x != this)))
            {
                this.Uid = Guid.NewGuid().ToString("N");
            }
        }

        /// <summary>
        /// The base returns an empty page, so on a subclass that does not override this,
        /// GetAllItems stops after one call and returns an empty list.
        /// </summary>
        public virtual List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            return new List<DataSourceItem>();
        }

        public virtual List<DataSourceItem> GetAllItems()
        {
            List<DataSourceItem> l = new List<DataSourceItem>();

            int skip = 0;
            int take = 100;
            List<DataSourceItem> items;
            // Pages of 100 are requested until one comes back empty, and skip advances by the rows
            // actually returned. For 250 items the calls are at skip 0, 100, 200 and 250, and the
            // last one returns nothing.
            do
            {
                items = GetItems(skip, take);
                l.AddRange(items);
                skip += items.Count;
            } while (items.Count != 0);

            return l;
        }

        public override string ToString()
        {
            return Name;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlElementName);
            xw.WriteAttributeString("id", uid);
            xw.WriteAttributeString("name", name);
            xw.WriteAttributeString("type", this.DataSourceType);
            // The attributes above must come before SaveInternal, since a subclass may add child
            // elements, after which no further attributes can be written on this element.
            SaveInternal(xw);
            xw.WriteEndElement();
        }

        public static DataSource? Load(Project project, XElement elem)
        {
            DataSource? ds = null;

            string t = XmlUtils.GetValue(elem.Attribute("type")!);
            // The type string selects the concrete class; an unrecognised or missing type leaves
            // ds null, and Load returns null.
            if ("csv" == t)
            {
                ds = new CsvFileDataSource(project);
            }
            if ("database" == t)
            {
                ds = new DatabaseDataSource(project);
            }
            if ("fixed-columns" == t)
            {
                ds = new FixedColumnLengthFileDataSource(project);
            }
            if ("json" == t)
            {
                ds = new JsonFileDataSource(project);
            }
            if ("regex" == t)
            {
                ds = new RegexFileDataSource(project);
            }
            if ("xml" == t)
            {
                ds = new XmlFileDataSource(project);
            }

            if (ds != null)
            {
                // The fields are set directly, so loading bypasses the lock check and the
                // notifications of the Name setter.
                ds.uid = XmlUtils.GetValue(elem.Attribute("id")!);
                ds.name = XmlUtils.GetValue(elem.Attribute("name")!);

                ds.LoadConcrete(elem);
            }

            return ds;
        }
    }
}
