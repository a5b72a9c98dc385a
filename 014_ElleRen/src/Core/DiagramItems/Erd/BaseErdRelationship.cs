/*
 * Models an entity-relationship link whose ends are paired column by column through a list of
 * attribute pairs. It decides which end holds the primary key and which the foreign key. It first
 * checks the key flags of the paired attributes on each side, then falls back to the subclass's
 * IsOneFrom when the flags don't settle it. Pairs are written to XML as attribute Uids, read back
 * from either a single inline pair or a nested list, and tied to real attributes later through
 * BindToEntities. The pair list stays null until InitializeLists runs, so the methods that loop
 * over pairs need it to run first.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Drawing;
using ElleRen.Core.Printing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Serializable;
using ElleRen.Core.Support;
using ElleRen.Resources;
using ElleRen.Synchro.Synchronization;
using System.Linq;
using ElleRen.Core.Projections;
using ElleRen.ProjectXml;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public abstract class BaseErdRelationship<T> : AbstractRelation<T>, IErdRelationship where T : ConcreteRelation
    {
        /// <summary>
        /// Null until InitializeLists creates it; the public property hands out this same list, so
        /// callers add and remove pairs on it directly.
        /// </summary>
        private NotifyingList<AttributePair> attributePairs;
        public NotifyingList<AttributePair> AttributePairs
        {
            get { return this.attributePairs; }
        }

        #region Constructor and Passivator
        protected BaseErdRelationship()
            : base()
        {
        }

        public BaseErdRelationship(Project project, string name)
            : base(project, name)
        {
        }

        public BaseErdRelationship(Project project, string name, string id)
            : base(project, name, id)
        {
        }
        #endregion

        #region Memento Support
        public override void InitializeLists()
        {
            base.InitializeLists();

            // Only creates the list when it is missing, so calling InitializeLists again keeps the
            // pairs already held.
            if (attributePairs == null)
            {
                attributePairs = new NotifyingList<AttributePair>(this, "attributePairs");
            }
        }
        #endregion

        /// <summary>
        /// Compares by reference against the entity picked as the foreign-key side, so it depends
        /// on the same decision rules as GetPrimaryKeyEntity.
        /// </summary>
        public bool HasForeignKeyOf(IErdEntity item)
        {
            return this.GetForeignKeyEntity() == item;
        }

        protected abstract bool IsOneFrom();

        /// <summary>
        /// Returns an empty list when the From end is not an ERD entity, and skips pairs with no
        /// From attribute. The result can therefore be shorter than the pair list, though it keeps
        /// pair order.
        /// </summary>
        public List<ErdEntityAttribute> GetFromAttributes()
        {
            IErdEntity fromEntity = FromItem as IErdEntity;
            List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();
            if(fromEntity != null)
            {
                foreach (AttributePair ap in attributePairs)
                {
                    if(ap.FromAttribute != null)
                    {
                        attributes.Add(ap.FromAttribute);
                    }
                }
            }
            return attributes;
        }

        public List<ErdEntityAttribute> GetToAttributes()
        {
            IErdEntity toEntity = ToItem as IErdEntity;
            List<ErdEntityAttribute> attributes = new List<ErdEntityAttribute>();
            if (toEntity != null)
            {
                foreach (AttributePair ap in attributePairs)
                {
                    if (ap.ToAttribute != null)
                    {
                        attributes.Add(ap.ToAttribute);
                    }
                }
            }
            return attributes;
        }

        protected void SaveAttributesPairs(XmlTextWriter xw)
        {
            xw.WriteStartElement("attribute-pairs");
            foreach (AttributePair ap in this.AttributePairs)
            {
                xw.WriteStartElement("attribute-pair");
                xw.WriteAttributeString("from-attribute", ap.FromAttribute?.Uid);
                xw.WriteAttributeString("to-attribute", ap.ToAttribute?.Uid);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Accepts two layouts. With from-attribute or to-attribute directly on the element, it
        /// adds one pair and stops. Otherwise it reads each attribute-pair child under
        /// attribute-pairs. Pairs are built from Uid strings only.
        /// </summary>
        protected  void LoadAttributesPairs(XElement elem)
        {
            if (elem.Attribute("from-attribute") != null || elem.Attribute("to-attribute") != null)
            {
                this.AttributePairs.Add(new AttributePair(elem.Attribute("from-attribute").GetValue(), elem.Attribute("to-attribute").GetValue()));
                return;
            }
            XElement attributePairsElement = elem.Element("attribute-pairs");
            if(attributePairsElement != null)
            {
                foreach (XElement item in attributePairsElement.Elements("attribute-pair"))
                {
                    this.AttributePairs.Add(new AttributePair(item.Attribute("from-attribute").GetValue(), item.Attribute("to-attribute").GetValue()));
                }
            }
        }

        /// <summary>
        /// True only when the From end is an entity and every non-null From attribute is a foreign
        /// key. Pairs with no From attribute are ignored, and an empty pair list gives true.
        /// </summary>
        private bool IsForeignEntityFrom()
        {
            IErdEntity fromEntity = FromItem as IErdEntity;
            if (fromEntity == null || fromEntity.Attributes == null)
            {
                return false;
            }
            foreach (AttributePair relAttribute in attributePairs)
            {
                if(relAttribute.FromAttribute != null && !relAttribute.FromAttribute.IsForeignKey)
                {
                    return false;
                }
            }
            return true;
        }
        
        private bool IsForeignEntityTo()
        {
            IErdEntity toEntity = ToItem as IErdEntity;
            if (toEntity == null || toEntity.Attributes == null)
            {
                return false;
            }
            foreach (AttributePair relAttribute in attributePairs)
            {
                if (relAttribute.ToAttribute != null && !relAttribute.ToAttribute.IsForeignKey)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the foreign-key checks, this returns true when the From end is not an entity or
        /// has no attribute list. Pairs whose From attribute is null are skipped.
        /// </summary>
        private bool IsPrimaryEntityFrom()
        {
            IErdEntity fromEntity = FromItem as IErdEntity;
            if (fromEntity != null && fromEntity.Attributes != null)
            {
                Dictionary<string, ErdEntityAttribute> matching = fromEntity.Attributes.ToDictionary(x => x.Uid, y => y);
                foreach (AttributePair item in attributePairs)
                {
                    if(item != null && item.FromAttribute != null && !item.FromAttribute.IsPrimaryKey)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool IsPrimaryEntityTo()
        {
            IErdEntity toEntity = ToItem as IErdEntity;
            if (toEntity != null && toEntity.Attributes != null)
            {
                foreach (AttributePair item in attributePairs)
                {
                    if (item != null && item.ToAttribute != null && !item.ToAttribute.IsPrimaryKey)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Key flags decide first: if exactly one side is all primary keys, that side wins. For
        /// example, From {id: PK} and To {custId: FK, not PK} gives fromPrimary true and toPrimary
        /// false, so From is returned. If both or neither side pass, the side opposite a lone
        /// all-foreign side is chosen. Only when that also ties does IsOneFrom pick.
        /// </summary>
        public IErdEntity GetPrimaryKeyEntity()
        {
            bool fromPrimary = this.IsPrimaryEntityFrom();
            bool toPrimary = this.IsPrimaryEntityTo();
            if ((fromPrimary && toPrimary) || (!fromPrimary && !toPrimary))
            {
                bool fromForeign = this.IsForeignEntityFrom();
                bool toForeign = this.IsForeignEntityTo();
                if ((fromForeign && toForeign) || (!fromForeign && !toForeign))
                {
                    return this.IsOneFrom() ? this.FromItem as IErdEntity : this.ToItem as IErdEntity;
                }
                else
                {
                    return fromForeign ? this.ToItem as IErdEntity : this.FromItem as IErdEntity;
                }
            }
            else
            {
                return fromPrimary ? this.FromItem as IErdEntity : this.ToItem as IErdEntity;
            }
        }

        public IErdEntity GetForeignKeyEntity()
        {
            IErdEntity priEnt = this.GetPrimaryKeyEntity();
            // The foreign side is whichever end is not the primary one. When both ends are the
            // same entity this returns FromItem, which equals ToItem.
            return this.ToItem == priEnt ? this.FromItem as IErdEntity : this.ToItem as IErdEntity;
        }

        public List<ErdEntityAttribute> GetPrimaryKeyAttributes()
        {
            IErdEntity priEnt = this.GetPrimaryKeyEntity();
            if (priEnt == this.FromItem)
            {
                return this.GetFromAttributes();
            }
            else if (priEnt == this.ToItem)
            {
                return this.GetToAttributes();
            }
            // Reached when neither end matches, for example when GetPrimaryKeyEntity returned null
            // because the chosen end is not an ERD entity.
            return new List<ErdEntityAttribute>();
        }

        public List<ErdEntityAttribute> GetForeignKeyAttributes()
        {
            IErdEntity foreignEnt = this.GetForeignKeyEntity();
            // In a self-relationship the identity checks below can't tell the ends apart. The To
            // attributes are used here, while GetPrimaryKeyAttributes returns the From attributes
            // for the same case, so the two lists differ.
            if (this.FromItem == this.ToItem && this.FromItem is IErdEntity)
            {
                return this.GetToAttributes();
            }
            else if (foreignEnt == this.FromItem)
            {
                return this.GetFromAttributes();
            }
            else if (foreignEnt == this.ToItem)
            {
                return this.GetToAttributes();
            }
            return new List<ErdEntityAttribute>();
        }

        /// <summary>
        /// After the base reversal, each pair's attributes are swapped too, so FromAttribute keeps
        /// referring to the FromItem side.
        /// </summary>
        public override void Reverse()
        {
            base.Reverse();
            foreach (AttributePair ap in attributePairs)
            {
                var swap = ap.FromAttribute;
                ap.FromAttribute = ap.ToAttribute;
                ap.ToAttribute = swap;
            }
        }

        /// <summary>
        /// Uses a non-short-circuit &amp;=, so every pair is still bound after one fails. The
        /// result is true only if all pairs bind, and an empty list returns true.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            bool success = true;
            foreach (AttributePair ap in attributePairs)
            {
                success &= ap.BindReferences(this.FromItem, this.ToItem);
            }

            return success;
        }
    }
}
