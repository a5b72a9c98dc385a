/*
 * Represents one matrix cell: an ordered list of roles plus an optional note, identified by its
 * own GUID. Role edits go through the notifying list. A note change is dropped while the cell is
 * locked and is otherwise reported through the owner's project notifier. Save writes the roles as
 * comma-joined codes, and FromXElement parses them back by looking each code up in the matrix's
 * Roles.
 */
using GarreTix.Common.Cloning;
using ElleRen.Synchro.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Comparison;
using System.Globalization;

namespace ElleRen.Core.Diagrams.Matrices
{
    [Serializable]
    public class MatrixCell : IChangeNotifiable, ISynchronizable
    {
        [UniqueIdField]
        private string uid;
        private string note;

        private NotifyingList<MatrixRole> roles;
        /// <summary>
        /// ChangeNotifier and IsLocked reach the project through this reference, and IsLocked
        /// dereferences it without a null check.
        /// </summary>
        private Matrix owner;


        [ComparisonKey]
        public string Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        [Comparable]
        public string Note
        {
            get { return note; }
            // Ignores an unchanged value and any write while the cell is locked; otherwise it
            // stores the value and reports a change under the name Note.
            set
            {
                if (note != value && !IsLocked())
                {
                    note = value;
                    OnPropertyChanged(value);
                }
            }
        }

        [Comparable(SetMethod = "SetRoles")]
        public NotifyingList<MatrixRole> Roles 
        {
            get { return roles; }
        }

        public Matrix Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public ObjectChangeNotifier ChangeNotifier
        {
            get { return owner?.Project?.ChangeNotifier; }
        }

        public string ObjectUniqueID
        {
            get { return uid; }
            set { uid = value; }
        }

        /// <summary>
        /// Used by FromXElement, which sets no owner.
        /// </summary>
        protected MatrixCell() 
        {
            uid = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            roles = new NotifyingList<MatrixRole>(this, nameof(roles));
        }

        public MatrixCell(Matrix owner)
            : this()
        {
            this.owner = owner;
        }

        public MatrixCell(Matrix owner, MatrixRole role)
            : this(owner)
        {
            roles.Add(role);
        }

        /// <summary>
        /// Leaves the role list either empty or holding exactly this one role.
        /// </summary>
        public void SetRole(MatrixRole role)
        {
            // clear and add in one go.

            roles.Clear();

            if (role != null)
            {
                roles.Add(role);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (MatrixRole mr in roles)
            {
                sb.Append(mr.Code);
                sb.Append(", ");
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Adds the role when it is absent and removes it when present; null is ignored.
        /// </summary>
        public void ToggleRole(MatrixRole role)
        {
            if (role == null) return;

            if (roles.Contains(role))
            {
            	roles.Remove(role);
            }
            else
            {
            	roles.Add(role);
            }
        }

        /// <summary>
        /// Uses a bare comma, the form ParseRoles splits on: roles A and C give "A,C".
        /// </summary>
        public string GetCodes()
        {
            StringBuilder sb = new StringBuilder();
            foreach (MatrixRole mr in roles)
            {
                sb.Append(mr.Code);
                sb.Append(",");
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        public static MatrixCell FromXElement(Matrix matrix, XElement xElem)
        {
            MatrixCell result = new MatrixCell();

            string id = XmlUtils.GetValue(xElem.Attribute("id"));
            if (!string.IsNullOrEmpty(id))
            {
                result.uid = id;
            }

            result.roles.Set(ParseRoles(matrix, XmlUtils.GetValue(xElem.Attribute("roles"))), false);
            result.note = XmlUtils.GetValue(xElem.Element("note"));

            return result;
        }

        /// <summary>
        /// Splits on commas without trimming, so each piece must equal a Roles key exactly; an
        /// unknown code adds a null entry through GetRole.
        /// </summary>
        private static List<MatrixRole> ParseRoles(Matrix matrix, string rolesString)
        {
            if (string.IsNullOrEmpty(rolesString)) return new List<MatrixRole>();

            List<MatrixRole> list = new List<MatrixRole>();
            string[] roleArray = rolesString.Split(',');
            foreach (string s in roleArray)
            {
                list.Add(matrix.GetRole(s));
            }

            return list;
        }

        /// <summary>
        /// Stores the position as header Uids and writes the note element only when the note is
        /// non-empty.
        /// </summary>
        public void Save(XmlTextWriter xw, CellPosition cellPosition)
        {
            xw.WriteStartElement("cell");

            xw.WriteAttributeString("id", uid);
            xw.WriteAttributeString("c", cellPosition.Column.Uid);
            xw.WriteAttributeString("r", cellPosition.Row.Uid);
            xw.WriteAttributeString("roles", GetCodes());
            
            if (!string.IsNullOrEmpty(Note))
            {
                xw.WriteElementString("note", Note);
            }

            xw.WriteEndElement();

        }

        /// <summary>
        /// Clears first and then appends the given roles; null leaves the cell with no roles.
        /// </summary>
        public void SetRoles(List<MatrixRole> roles)
        {
            this.roles.Clear();
            if (roles != null)
            {
                this.roles.AddRange(roles);
            }
        }

        public void OnPropertyChanged(object newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            ChangeNotifier?.NotifyPropertyChange(this, propertyName, newValue);
        }

        /// <summary>
        /// Checks the cell's own Uid, not the matrix's, with the project's lock manager; with no
        /// lock manager the cell counts as unlocked.
        /// </summary>
        public bool IsLocked()
        {
            if (owner.Project?.LockManager == null) return false;

            return owner.Project.LockManager.IsObjectLocked(Uid);
        }
    }
}
