/*
 * Represents one row header of a matrix: a unique id plus a name. It writes itself as a "row" XML
 * element, with the id as the "uid" attribute and the name as text, and FromXElement rebuilds it
 * from that element. A Name change is ignored when the value is unchanged or when the project's
 * lock manager reports this id locked. Otherwise it is passed to the project's change notifier.
 * Uid and ObjectUniqueID share one field.
 */
using System;
using System.Runtime.CompilerServices;
using GarreTix.Common.Cloning;
using GarreTix.Common.CommonInterfaces;
using GarreTix.Common.Utils;
using ElleRen.Synchro.Synchronization;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class MatrixRowHeader : IChangeNotifiable, ISynchronizable
    {
        [UniqueIdField]
        private string uid;
        [ComparisonKey]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        private string name;
        [ComparisonName]
        [Comparable]
        public string Name
        {
            get { return name; }
            set
            {
                // A locked header ignores the assignment without signalling it. IsLocked
                // dereferences owner, so Owner must be set first.
                if (name != value && !IsLocked())
                {
                    name = value;
                    // CallerMemberName makes the reported property name "Name".
                    OnPropertyChanged(value);
                }
            }
        }

        private Matrix owner;
        public Matrix Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public ObjectChangeNotifier ChangeNotifier
        {
            // Null when there is no owner or no project, in which case OnPropertyChanged sends
            // nothing.
            get { return owner?.Project?.ChangeNotifier; }
        }

        /// <summary>
        /// Same field as Uid, exposed under the synchronization interface's name.
        /// </summary>
        public string ObjectUniqueID
        {
            get { return uid; }
            set { uid = value; }
        }

        private MatrixRowHeader()
        {
            // The id is "r_" followed by 32 hex digits from the "N" Guid format, which keeps row
            // ids distinct in prefix from the "c_" column ids.
            uid = "r_" + System.Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture);
        }

        public MatrixRowHeader(Matrix owner, string name) : this()
        {
            this.owner = owner;
            // Writes the field directly, so neither the lock check nor a change notification
            // happens.
            this.name = name;
        }

        public static MatrixRowHeader FromXElement(XElement xElem)
        {
            // The private constructor generates a fresh id, which the "uid" attribute then
            // replaces. Owner stays null until the caller assigns it.
            MatrixRowHeader matrixColumnHeader = new MatrixRowHeader();

            matrixColumnHeader.uid = XmlUtils.GetValue(xElem.Attribute("uid"));
            matrixColumnHeader.name = XmlUtils.GetValue(xElem);

            return matrixColumnHeader;
        }

        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("row");
            xw.WriteAttributeString("uid", Uid);
            // The name is written as element text, which is where FromXElement reads it back.
            xw.WriteString(Name);
            xw.WriteEndElement();
        }

        public void OnPropertyChanged(object newValue, [CallerMemberName] string propertyName = "")
        {
            if (ChangeNotifier != null)
            {
                ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
            }
        }

        public bool IsLocked()
        {
            // The null-conditional covers only Project; a null owner throws here.
            if (owner.Project?.LockManager == null)
            {
                return false;
            }
            else
            {
                return owner.Project.LockManager.IsObjectLocked(Uid);
            }
        }
    }
}
