/*
 * Turns the records of a data source into model elements and keeps a map from record index to
 * element id in ItemDataBindings, so running the binding again refreshes the elements it made
 * before instead of duplicating them. Process reads the records, cuts them by RecordOffset and
 * RecordLimit and wraps them in a ProcessCommand. That command's Execute creates or updates
 * elements through CreateElement, ApplyMappings and PlaceElement, and records what it did so that
 * Undo can reverse it. Changes and locks go through the project's change notifier and lock
 * manager, and Save and Load persist the settings, mappings and item bindings as one XML element.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Projecting.DynamicData
{
    /// <summary>
    /// Binds the records of a data source to elements of the project: each record (from
    /// RecordOffset, at most RecordLimit of them, 0 for all) becomes an element of TargetType in
    /// Target (a folder, or the project when none), whose properties the data mappings fill from
    /// the record's columns. The record-to-element bindings are kept, so processing the binding
    /// again updates the elements made before. Persisted as a "data-binding" element.
    /// </summary>
    [Serializable]
    public class DataBinding : IChangeNotifiable, ISynchronizable, INamedItem
    {
        public const string XmlElementName = "data-binding";

        /// <summary>
        /// Not serialized; while it is null, the Project getter falls back to the data source's
        /// project.
        /// </summary>
        [NonSerialized]
        private Project project;
        private NotifyingList<DataMapping> dataMappings;
        private NotifyingList<ItemDataBinding> itemDataBindings;

        public DataBinding()
        {
            // Format "N" gives 32 hex digits with no dashes. Load overwrites this id with the
            // saved one.
            Uid = Guid.NewGuid().ToString("N");
            dataMappings = new NotifyingList<DataMapping>(this, nameof(dataMappings));
            itemDataBindings = new NotifyingList<ItemDataBinding>(this, nameof(itemDataBindings));
        }

        public Project Project
        {
            get { return project ?? DataSource?.Project; }
            set { project = value; }
        }

        public string Uid { get; private set; }

        public string ObjectUniqueID
        {
            get { return Uid; }
            set { Uid = value; }
        }

        public string Name { get; set; }

        public DataSource DataSource { get; set; }

        public DataTransformationActionType TransformationAction { get; set; }

        /// <summary>Where the elements are made: a folder, or the project's top when null.</summary>
        public IIdentifiableProjectItem Target { get; set; }

        /// <summary>The model element class of the elements made.</summary>
        public Type TargetType { get; set; }

        public int RecordOffset { get; set; }

        /// <summary>How many records are bound at the most; 0 binds all.</summary>
        public int RecordLimit { get; set; }

        public NotifyingList<DataMapping> DataMappings
        {
            get { return dataMappings; }
        }

        public NotifyingList<ItemDataBinding> ItemDataBindings
        {
            get { return itemDataBindings; }
        }

        /// <summary>
        /// Null when no project can be reached, and then OnPropertyChanged reports nothing.
        /// </summary>
        public ObjectChangeNotifier ChangeNotifier => Project?.ChangeNotifier;

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        public bool IsLocked()
        {
            // Without a project or a lock manager, the binding never counts as locked.
            if ((Project?.LockManager) == null) return false;
            return Project.LockManager.IsObjectLocked(ObjectUniqueID);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The command that makes the elements of the records not bound yet and writes the mapped
        /// values into all bound elements; null where the binding has no source or target type.
        /// </summary>
        public Command Process()
        {
            // Any action other than CreateModelElements also returns null, so callers must handle
            // a null command.
            if (DataSource == null || TargetType == null || TransformationAction != DataTransformationActionType.CreateModelElements)
                return null;
            // Every record is read and then cut. With offset 2 and limit 3 on 10 records, records
            // 2, 3 and 4 are kept; with limit 0, all 8 records from index 2 are kept.
            List<DataSourceItem> records = DataSource.GetAllItems().Skip(RecordOffset).ToList();
            if (RecordLimit > 0) records = records.Take(RecordLimit).ToList();
            return new ProcessCommand(this, records);
        }

        private IModelElement CreateElement(string name)
        {
            // TargetType needs a constructor, public or not, that takes the project and a name;
            // otherwise CreateInstance throws. The new element is not yet placed anywhere.
            return (IModelElement)Activator.CreateInstance(TargetType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new object[] { Project, name }, null);
        }

        /// <summary>Writes the record's mapped columns into the element's properties; returns the values they had.</summary>
        private Dictionary<PropertyInfo, object> ApplyMappings(IModelElement element, DataSourceItem record)
        {
            var oldValues = new Dictionary<PropertyInfo, object>();
            foreach (DataMapping mapping in dataMappings)
            {
                // A mapping that names a missing or read-only property, or a column index outside
                // the record, is skipped without error.
                PropertyInfo property = element.GetType().GetProperty(mapping.TargetProperty);
                if (property == null || !property.CanWrite || mapping.SourceIndex < 0 || mapping.SourceIndex >= record.Data.Length) continue;
                // The value is read before it is overwritten, so that Undo can put it back.
                oldValues[property] = property.GetValue(element, null);
                // The column text goes through the property type's TypeConverter using the
                // invariant culture, so "1.5" becomes 1.5 for a double property whatever the
                // user's locale; text the converter cannot read throws.
                property.SetValue(element, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(record.GetValue(mapping.SourceIndex)), null);
            }
            return oldValues;
        }

        /// <summary>Puts the element into the target folder, or at the project's top (add) or takes it away.</summary>
        private void PlaceElement(IModelElement element, bool add)
        {
            // Any Target that is not a repository, including null, sends the element to the
            // project's top.
            if (Target is IElementRepository repository)
            {
                if (add) repository.AddElementToRepository(element);
                else repository.RemoveElementFromRepository(element);
            }
            else if (add) Project.AddElementToRepository(element);
            else Project.RemoveElement(element);
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement(XmlElementName);
            xw.WriteAttributeString("id", Uid);
            xw.WriteAttributeString("name", Name);
            // Only the ids of the source and the target are written, and Load looks them up in the
            // project again.
            xw.WriteAttributeString("source", DataSource?.Uid);
            xw.WriteAttributeString("action", TransformationAction.ToString());
            xw.WriteAttributeString("target", Target?.Uid);
            xw.WriteAttributeString("target-type", TargetType?.FullName);
            xw.WriteAttributeString("offset", RecordOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            xw.WriteAttributeString("limit", RecordLimit.ToString(System.Globalization.CultureInfo.InvariantCulture));
            foreach (DataMapping mapping in dataMappings) mapping.Save(xw);
            foreach (ItemDataBinding binding in itemDataBindings) binding.Save(xw);
            xw.WriteEndElement();
        }

        /// <summary>Reads a binding written by Save; its data source and target are looked up in the project.</summary>
        public static DataBinding Load(Project project, XElement elem)
        {
            var result = new DataBinding
            {
                project = project,
                Uid = XmlUtils.GetValue(elem.Attribute("id")!),
                Name = XmlUtils.GetValue(elem.Attribute("name")!),
                RecordOffset = XmlUtils.GetIntValue(elem.Attribute("offset")!, 0),
                RecordLimit = XmlUtils.GetIntValue(elem.Attribute("limit")!, 0),
            };
            string sourceId = XmlUtils.GetValue(elem.Attribute("source")!);
            // With no matching source, DataSource stays null and Process returns null.
            result.DataSource = project.DataSources.FirstOrDefault(x => x.Uid == sourceId);
            // An action that is missing or cannot be parsed leaves the enum's default value.
            if (Enum.TryParse(XmlUtils.GetValue(elem.Attribute("action")!), out DataTransformationActionType action)) result.TransformationAction = action;
            string targetId = XmlUtils.GetValue(elem.Attribute("target")!);
            // Only folders are searched, so a target that is not a folder is not found and the
            // elements go to the project's top.
            if (!string.IsNullOrEmpty(targetId)) result.Target = project.GetAllFolders().FirstOrDefault(x => x.Uid == targetId);
            string typeName = XmlUtils.GetValue(elem.Attribute("target-type")!);
            // The type is looked up by full name in this class's assembly only; an unknown name
            // leaves TargetType null, and Process then returns null.
            if (!string.IsNullOrEmpty(typeName)) result.TargetType = typeof(DataBinding).Assembly.GetType(typeName);
            foreach (XElement child in elem.Elements())
            {
                // Each child is offered to both loaders and joins whichever list gets a non-null
                // object for it, with its Owner set to the new binding.
                DataMapping mapping = DataMapping.Load(child);
                if (mapping != null)
                {
                    mapping.Owner = result;
                    result.dataMappings.Add(mapping);
                }
                ItemDataBinding binding = ItemDataBinding.Load(child);
                if (binding != null)
                {
                    binding.Owner = result;
                    result.itemDataBindings.Add(binding);
                }
            }
            return result;
        }

        /// <summary>Makes and fills the bound elements; Undo takes the new elements away and gives the others their old values.</summary>
        private class ProcessCommand : Command
        {
            private readonly DataBinding binding;
            private readonly List<DataSourceItem> records;
            /// <summary>
            /// These lists record what the last Execute did, so Undo can reverse exactly that.
            /// </summary>
            private readonly List<(IModelElement Element, ItemDataBinding Binding)> created = new List<(IModelElement, ItemDataBinding)>();
            private readonly List<(IModelElement Element, Dictionary<PropertyInfo, object> Values)> updated = new List<(IModelElement, Dictionary<PropertyInfo, object>)>();

            public ProcessCommand(DataBinding binding, List<DataSourceItem> records) : base(binding)
            {
                this.binding = binding;
                this.records = records;
            }

            public override Command Execute()
            {
                // The lists are cleared because Redo runs Execute again, and only that run's work
                // must be recorded.
                created.Clear();
                updated.Clear();
                for (int i = 0; i < records.Count; i++)
                {
                    // Indexes count from the start of the source, not the slice: with offset 5,
                    // the first record handled here has index 5.
                    int recordIndex = binding.RecordOffset + i;
                    ItemDataBinding itemBinding = binding.itemDataBindings.FirstOrDefault(x => x.SourceRecordIndex == recordIndex);
                    // A bound element that no longer exists in the project is treated as unbound
                    // and is made again.
                    IModelElement element = itemBinding != null ? binding.Project.GetModelElementById(itemBinding.TargetElementId, false) : null;
                    if (element != null)
                    {
                        // Existing elements are only updated; the values returned by ApplyMappings
                        // let Undo restore them.
                        updated.Add((element, binding.ApplyMappings(element, records[i])));
                        continue;
                    }
                    // A record without a name gives the element an empty name.
                    element = binding.CreateElement(records[i].Name ?? "");
                    binding.ApplyMappings(element, records[i]);
                    binding.PlaceElement(element, true);
                    // The stale entry for the vanished element is removed first, so each record
                    // index keeps one entry.
                    if (itemBinding != null) binding.itemDataBindings.Remove(itemBinding);
                    itemBinding = new ItemDataBinding(recordIndex, element.Uid) { Owner = binding };
                    binding.itemDataBindings.Add(itemBinding);
                    created.Add((element, itemBinding));
                }
                return this;
            }

            public override void Undo()
            {
                // New elements are taken out of their folder or the project, and their record
                // bindings are dropped with them.
                foreach (var (element, itemBinding) in created)
                {
                    binding.PlaceElement(element, false);
                    binding.itemDataBindings.Remove(itemBinding);
                }
                // Updated elements get back the values they had before Execute, one property at a
                // time.
                foreach (var (element, values) in updated)
                    foreach (var value in values) value.Key.SetValue(element, value.Value, null);
            }

            public override void Redo()
            {
                // Undo dropped the record bindings of the new elements, so running again makes
                // those elements anew as new objects.
                Execute();
            }
        }
    }
}
