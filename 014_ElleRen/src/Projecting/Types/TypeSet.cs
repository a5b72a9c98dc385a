/*
 * Holds a list of UML types loaded from an XML file, plus one shared default set that
 * LoadDefaultTypes reads from UmlTypes.xml in the Types folder under the application data path and
 * then makes read-only. DefaultTypeSet is null until LoadDefaultTypes runs. Once read-only,
 * AddType and Load both throw InvalidOperationException, and callers only ever see the types
 * through a read-only view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using ElleRen.Utils;

namespace ElleRen.Projecting.Types
{
    public class TypeSet
    {
        private List<UmlType> types = new List<UmlType>();
        private bool isReadOnly;
        private static TypeSet defaultTypeSet;

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            private set { isReadOnly = value; }
        }

        public static TypeSet DefaultTypeSet
        {
            get { return TypeSet.defaultTypeSet; }
            private set { TypeSet.defaultTypeSet = value; }
        }

        public ReadOnlyCollection<UmlType> Types { get { return types.AsReadOnly(); } }

        public void AddType(UmlType type)
        {
            if (isReadOnly) { throw new InvalidOperationException("TypeSet is read-only."); }
            types.Add(type);
        }

        public void Load(string filename)
        {
            if (isReadOnly) { throw new InvalidOperationException("TypeSet is read-only."); }
            XDocument doc = XDocument.Load(filename);
            // The root's prefix attribute is passed to each UmlType.Load; a missing types root
            // throws NullReferenceException.
            string prefix = XmlUtils.GetValue(doc.Element("types").Attribute("prefix"));

            var xTypes = doc.Element("types").Elements("type");
            foreach (XElement elem in xTypes)
            {
                types.Add(UmlType.Load(prefix, elem));
            }
        }

        public static void LoadDefaultTypes()
        {
            defaultTypeSet = new TypeSet();
            defaultTypeSet.Load(Path.Combine(Path.Combine(ApplicationPaths.Instance.DataPath,"Types"),"UmlTypes.xml"));
            // The flag is set only after loading, since Load refuses to run on a read-only set.
            defaultTypeSet.isReadOnly = true;
        }
    }
}
