/*
 * Resolves, for a relationship between two entities, which end holds the primary key and which the
 * foreign key, and which attributes on each end take part. Each attribute pair stores two
 * attribute IDs that are matched against the Uid of the attributes of FromItem and ToItem.
 * GetPrimaryKeyEntity first checks the primary-key flags of the paired attributes on each end,
 * then their foreign-key flags, and finally lets the subclass decide through IsOneFrom; the
 * foreign-key entity and both attribute lists are derived from that answer. The pairs are written
 * to and read from XML by SaveAttributesPairs and LoadAttributesPairs.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using System;
using ElleRen.Core.Collections;
using ElleRen.Core.Projecting;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.ProjectXml;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Erd
{
    /// <summary>
    /// Base class for the relationships of an entity relationship diagram. It pairs the
    /// attributes of the connected entities and determines which entity holds the primary
    /// key and which the foreign key.
    /// </summary>
    /// <typeparam name="T">
    /// A concrete diagram element that inherits from <see cref="ConcreteRelation"/>
    /// </typeparam>
    [Serializable]
    public abstract class BaseErdRelationship<T> : AbstractRelation<T>, IErdRelationship where T: ConcreteRelation
    {
        /// <summary>
        /// Final tie-breaker for GetPrimaryKeyEntity: when neither the primary-key nor the
        /// foreign-key flags separate the two ends, true makes FromItem the primary-key entity and
        /// false makes ToItem.
        /// </summary>
        protected abstract bool IsOneFrom();

        /// <summary>
        /// Each pair holds one attribute ID per end; the lookups skip a pair whose ID on the
        /// examined end is null or matches no attribute Uid of that entity.
        /// </summary>
        private List<AttributePair> attributePairs = new List<AttributePair>();

        public List<AttributePair> AttributePairs
        {
            get { return this.attributePairs; }
            // Replaces the whole list, so every lookup afterwards reads the new pairs.
            set { this.attributePairs = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseErdRelationship&lt;T&gt;" /> class.
        /// </summary>
        protected BaseErdRelationship()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseErdRelationship&lt;T&gt;" /> class with
        /// the specified project and name.
        /// </summary>
        /// <param name="project">The project this item is a part of.</param>
        /// <param name="name">The name of the relationship.</param>
        public BaseErdRelationship(Project project, string name)
            : base(project, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseErdRelationship&lt;T&gt;" /> class with
        /// the specified project and name and ID.
        /// </summary>
        /// <param name="project">The project this item is a part of.</param>
        /// <param name="name">The name of the relationship.</param>
        /// <param name="id">The new ID.</param>
        public BaseErdRelationship(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Compares references with the result of GetForeignKeyEntity, so each call runs the full
        /// primary-key resolution again.
        /// </summary>
        public bool HasForeignKeyOf(IErdEntity item)
        {
            return GetForeignKeyEntity() == item;
        }

        public List<ErdEntityAttribute> GetFromAttributes()
        {
            // If FromItem is not an IErdEntity the result is an empty list.
            IErdEntity entity = this.FromItem as IErdEntity;
            List<ErdEntityAttribute> results = new List<ErdEntityAttribute>();

            if (entity != null)
            {
                // Index by Uid so that each pair resolves in constant time; ToDictionary requires
                // the Uids within the entity to be unique.
                Dictionary<string, ErdEntityAttribute> set = entity.Attributes.ToDictionary(x => x.Uid, y => y);
               
                // Results follow the order of attributePairs, not the order of the entity's
                // attributes, so a pair order of (b, a) yields [b, a].
                foreach (AttributePair pair in attributePairs)
                {
                    if (pair.FromAttributeID != null)
                    {
                        if (set.ContainsKey(pair.FromAttributeID))
                        {
                            results.Add(set[pair.FromAttributeID]);
                        }
                    }
                }
            }

            return results;
        }

        public List<ErdEntityAttribute> GetToAttributes()
        {
            // Same lookup as GetFromAttributes, but for the ToItem end and the ToAttributeID of
            // each pair.
            IErdEntity entity = this.ToItem as IErdEntity;
            List<ErdEntityAttribute> results = new List<ErdEntityAttribute>();

            if (entity != null)
            {
                Dictionary<string, ErdEntityAttribute> set = entity.Attributes.ToDictionary(x => x.Uid, y => y);

                foreach (AttributePair pair in attributePairs)
                {
                    if (pair.ToAttributeID != null)
                    {
                        if (set.ContainsKey(pair.ToAttributeID))
                        {
                            results.Add(set[pair.ToAttributeID]);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Writes one attribute-pairs element with an attribute-pair child per pair, each carrying
        /// both IDs; LoadAttributesPairs reads this layout back.
        /// </summary>
        protected void SaveAttributesPairs(XmlTextWriter xw)
        {
            xw.WriteStartElement("attribute-pairs");

            foreach (AttributePair pair in this.AttributePairs)
            {
                xw.WriteStartElement("attribute-pair");
                xw.WriteAttributeString("from-attribute", pair.FromAttributeID);
                xw.WriteAttributeString("to-attribute", pair.ToAttributeID);
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// Appends to the current pairs rather than replacing them. Two layouts are accepted: if
        /// the element itself carries from-attribute or to-attribute, exactly one pair is read from
        /// it and any attribute-pairs child is ignored; otherwise every attribute-pair child is
        /// read.
        /// </summary>
        protected void LoadAttributesPairs(XElement elem)
        {
            if (elem.Attribute("from-attribute") != null || elem.Attribute("to-attribute") != null)
            {
                this.AttributePairs.Add(new AttributePair(SimXmlReader.GetValue(elem.Attribute("from-attribute")), SimXmlReader.GetValue(elem.Attribute("to-attribute"))));
            }
            else
            {
                XElement child = elem.Element("attribute-pairs");

                if (child != null)
                {
                    foreach (XElement pair in child.Elements("attribute-pair"))
                    {
                        this.AttributePairs.Add(new AttributePair(SimXmlReader.GetValue(pair.Attribute("from-attribute")), SimXmlReader.GetValue(pair.Attribute("to-attribute"))));
                    }
                }
            }
        }
        
        /// <summary>
        /// True unless some paired attribute found on FromItem is not a foreign key; with no pairs,
        /// or none that resolve, it is true. For example, resolved flags [FK, FK] give true and
        /// [FK, none] give false.
        /// </summary>
        private bool IsForeignEntityFrom()
        {
            Dictionary<string, ErdEntityAttribute> set = (this.FromItem as IErdEntity).Attributes.ToDictionary(x => x.Uid, y => y);

            foreach (AttributePair pair in attributePairs)
            {
                if (pair.FromAttributeID != null)
                {
                    if (set.ContainsKey(pair.FromAttributeID))
                    {
                        if (!set[pair.FromAttributeID].IsForeignKey)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of IsForeignEntityFrom for ToItem and the ToAttributeID of each pair.
        /// </summary>
        private bool IsForeignEntityTo()
        {
            Dictionary<string, ErdEntityAttribute> set = (this.ToItem as IErdEntity).Attributes.ToDictionary(x => x.Uid, y => y);

            foreach (AttributePair pair in attributePairs)
            {
                if (pair.ToAttributeID != null)
                {
                    if (set.ContainsKey(pair.ToAttributeID))
                    {
                        if (!set[pair.ToAttributeID].IsForeignKey)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as IsForeignEntityFrom but tests IsPrimaryKey; it also yields true when
        /// FromItem is not an entity or has no attribute list, and null pairs are skipped.
        /// </summary>
        private bool IsPrimaryEntityFrom()
        {
            IErdEntity fromEntity = (this.FromItem as IErdEntity);

            if (fromEntity != null)
            {
                if (fromEntity.Attributes != null)
                {
                      Dictionary<string, ErdEntityAttribute> set = fromEntity.Attributes.ToDictionary(x => x.Uid, y => y);

                        foreach (AttributePair pair in attributePairs)
                        {
                            if (pair != null && pair.FromAttributeID != null)
                            {
                                if (set.ContainsKey(pair.FromAttributeID))
                                {
                                    if (!set[pair.FromAttributeID].IsPrimaryKey)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of IsPrimaryEntityFrom for the ToItem end.
        /// </summary>
        private bool IsPrimaryEntityTo()
        {
            IErdEntity toEntity = (this.ToItem as IErdEntity);

            if (toEntity != null)
            {
                if (toEntity.Attributes != null)
                {
                      Dictionary<string, ErdEntityAttribute> set = toEntity.Attributes.ToDictionary(x => x.Uid, y => y);

                        foreach (AttributePair pair in attributePairs)
                        {
                            if (pair != null && pair.ToAttributeID != null)
                            {
                                if (set.ContainsKey(pair.ToAttributeID))
                                {
                                    if (!set[pair.ToAttributeID].IsPrimaryKey)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                }
            }

            return true;
        }

        public IErdEntity GetPrimaryKeyEntity()
        {
            bool fromIsPrimary = IsPrimaryEntityFrom();
            bool toIsPrimary = IsPrimaryEntityTo();

            // Both ends pass or both fail the primary-key test, so it cannot separate them; for
            // instance, with no pairs both are vacuously true and the foreign-key test is tried
            // next.
            if (fromIsPrimary && toIsPrimary || !fromIsPrimary && !toIsPrimary)
            {
                bool fromIsForeign = IsForeignEntityFrom();
                bool toIsForeign = IsForeignEntityTo();

                // Again no separation, for example when both ends hold only key-less attributes;
                // the subclass decides through IsOneFrom.
                if (fromIsForeign && toIsForeign || !fromIsForeign && !toIsForeign)
                {
                    if (IsOneFrom())
                    {
                        return FromItem as IErdEntity;
                    }
                    else
                    {
                        return ToItem as IErdEntity;
                    }
                }
                else
                {
                    // Exactly one end is all foreign keys, so the other end is taken as the
                    // primary-key entity: From all FK returns ToItem.
                    if (fromIsForeign)
                    {
                        return ToItem as IErdEntity;
                    }
                    else
                    {
                        return FromItem as IErdEntity;
                    }
                }
            }
            else
            {
                // Exactly one end passed the primary-key test, and that end is returned. For
                // example, From paired to a PK attribute and To paired to a plain FK attribute
                // returns FromItem.
                if (fromIsPrimary)
                {
                    return FromItem as IErdEntity;
                }
                else
                {
                    if (toIsPrimary)
                    {
                        return ToItem as IErdEntity;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the end that GetPrimaryKeyEntity did not choose; when it chose FromItem, or
        /// null, this is ToItem. In a self-relation ToItem equals the result, so FromItem is
        /// returned, which is the same entity.
        /// </summary>
        public IErdEntity GetForeignKeyEntity()
        {
            IErdEntity result = GetPrimaryKeyEntity();
            if (ToItem == result)
            {
                return FromItem as IErdEntity;
            }
            else
            {
                return ToItem as IErdEntity;
            }
        }

        /// <summary>
        /// FromItem is compared first, so in a self-relation the From-side attributes are returned;
        /// if the primary-key entity is neither end, the list is empty.
        /// </summary>
        public List<ErdEntityAttribute> GetPrimaryKeyAttributes()
        {
            IErdEntity primaryEntity = GetPrimaryKeyEntity();

            if (primaryEntity == FromItem)
            {
                return GetFromAttributes();
            }
            else if (primaryEntity == ToItem)
            {
                return GetToAttributes();
            }
            else
            {
                return new List<ErdEntityAttribute>();
            }
        }

        public List<ErdEntityAttribute> GetForeignKeyAttributes()
        {
            // Despite its name, this variable holds the foreign-key entity.
            IErdEntity primaryEntity = GetForeignKeyEntity();

            // In a self-relation both ends are the same object and the pairs cannot tell the sides
            // apart, so every foreign-key attribute of the entity is returned, including
            // attributes that no pair names.
            if (FromItem == ToItem && FromItem is IErdEntity)
            {
                return ((IErdEntity)FromItem).ForeignKeys.ToList();
            }
            else if (primaryEntity == FromItem)
            {
                return GetFromAttributes();
            }
            else if (primaryEntity == ToItem)
            {
                return GetToAttributes();
            }
            else
            {
                return new List<ErdEntityAttribute>();
            }
        }
    }
}
