/*
 * Works out which end of an ERD relationship holds the primary key and which holds the foreign
 * key, using attribute pairs that link an attribute of the from entity to one of the to entity.
 * Each pair stores attribute Uids, and GetFromAttributes and GetToAttributes look those Uids up
 * among each end's current attributes. GetPrimaryKeyEntity decides first by primary-key flags,
 * then by foreign-key flags, and last by the subclass's IsOneFrom. The foreign-key entity and both
 * attribute getters are derived from that one decision. Pairs are saved as an attribute-pairs
 * element and loaded either from that element or from from/to attributes placed directly on the
 * relationship element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Linq;

using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Erd
{
	[Serializable()]
	public abstract class BaseErdRelationship : AbstractRelation
	{
      /// <summary>
      /// The getter hands out the stored list itself, so a caller that adds pairs to it changes
      /// this relationship directly.
      /// </summary>
      public List<AttributePair> AttributePairs
      {
         get
         {
            return this.attributePairs;
         }
         set
         {
            this.attributePairs = value;
         }
      }
        private List<AttributePair> attributePairs = new List<AttributePair>();         
      protected BaseErdRelationship() 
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
		/// <summary>
		/// Compares by reference with the result of GetForeignKeyEntity, so it follows the same
		/// primary/foreign decision.
		/// </summary>
		public bool HasForeignKeyOf(BaseErdEntity item)
		{
			return this.GetForeignKeyEntity() == item;
		}
      public List<ErdEntityAttribute> GetFromAttributes()
      {
         // If FromItem is not a BaseErdEntity, the result is an empty list.
         var baseErdEntity = this.FromItem as BaseErdEntity;
         var fromAttributes = new List<ErdEntityAttribute>();
         if (baseErdEntity != null)
         {
            // Attribute Uids must be unique within the entity, or ToDictionary throws.
            var attributes = baseErdEntity.Attributes
                                            .ToDictionary(x => x.Uid, y => y);
            // Results keep the order of the pairs. A pair whose id is null or matches no current
            // attribute is skipped, so the list can be shorter than AttributePairs.
            foreach (var pair in this.attributePairs)
            {
               if (pair.FromAttributeID != null && attributes.ContainsKey(pair.FromAttributeID))
                  fromAttributes.Add(attributes[pair.FromAttributeID]);
            }
         }
         return fromAttributes;
      }
      public List<ErdEntityAttribute> GetToAttributes()
      {
         var baseErdEntity = this.ToItem as BaseErdEntity;
         var toAttributes = new List<ErdEntityAttribute>();
         if (baseErdEntity != null)
         {
            var attributes = baseErdEntity.Attributes
                                            .ToDictionary(x => x.Uid, y => y);
            foreach (var pair in this.attributePairs)
            {
               if (pair.ToAttributeID != null && attributes.ContainsKey(pair.ToAttributeID))
                  toAttributes.Add(attributes[pair.ToAttributeID]);                  
            }
         }
         return toAttributes;
      }
      /// <summary>
      /// Writes an empty attribute-pairs element when there are no pairs. The writer must already
      /// be inside the relationship's element.
      /// </summary>
      protected void SaveAttributesPairs(XmlTextWriter xw)
      {
         xw.WriteStartElement("attribute-pairs");
         foreach (var pair in this.AttributePairs)
         {
            xw.WriteStartElement("attribute-pair");
            xw.WriteAttributeString("from-attribute", pair.FromAttributeID);
            xw.WriteAttributeString("to-attribute", pair.ToAttributeID);
            xw.WriteEndElement();
         }
         xw.WriteEndElement();
      }
      protected void LoadAttributesPairs(XElement elem)
      {
         // The single-pair form on the element itself takes precedence. If either attribute is
         // present, any nested attribute-pairs list is ignored.
         if (elem.Attribute("from-attribute") != null || elem.Attribute("to-attribute") != null)
         {
            // Loaded pairs are appended to the existing list, so loading twice into the same
            // object duplicates them.
            this.AttributePairs.Add(new AttributePair(
                        SimXmlReader.GetValue(elem.Attribute("from-attribute")),
                        SimXmlReader.GetValue(elem.Attribute("to-attribute"))));
         }
         else
         {
            var attrPairsNode = elem.Element("attribute-pairs");
            if (attrPairsNode != null)
            {
               foreach (var pair in attrPairsNode.Elements("attribute-pair"))
               {
                  this.AttributePairs.Add(new AttributePair(
                     SimXmlReader.GetValue(pair.Attribute("from-attribute")),
                     SimXmlReader.GetValue(pair.Attribute("to-attribute"))));

               }
            }
         }
      }
		/// <summary>
		/// Final tie-breaker for GetPrimaryKeyEntity: true makes the from end the primary-key
		/// entity.
		/// </summary>
		protected abstract bool IsOneFrom();
      /// <summary>
      /// Returns false at the first mapped attribute not flagged as a foreign key. If no pair maps
      /// to an attribute, it returns true.
      /// </summary>
      private bool IsForeignEntityFrom()
      {
         var baseItem = this.FromItem as BaseErdEntity;
         var attributes = baseItem.Attributes
                                  .ToDictionary(x => x.Uid, y => y);
         foreach (var pair in this.attributePairs)
         {
            if (pair.FromAttributeID != null && attributes.ContainsKey(pair.FromAttributeID))
            {
               var att = attributes[pair.FromAttributeID];
               if (att.IsForeignKey == false)
                  return false;
            }
         }
         return true;
      }
      private bool IsForeignEntityTo()
      {
         var baseItem = this.ToItem as BaseErdEntity;
         var attributes = baseItem.Attributes
                                  .ToDictionary(x => x.Uid, y => y);
         foreach (var pair in this.attributePairs)
         {
            if (pair.ToAttributeID != null && attributes.ContainsKey(pair.ToAttributeID))
            {
               var att = attributes[pair.ToAttributeID];
               if (att.IsForeignKey == false)
                  return false;
            }
         }
         return true;
      }
      /// <summary>
      /// An end that is not an entity, or has null Attributes, counts as all-primary and returns
      /// true.
      /// </summary>
      private bool IsPrimaryEntityFrom()
      {
         var baseItem = this.FromItem as BaseErdEntity;
         if (baseItem != null && baseItem.Attributes != null)
         {
            var attributes = baseItem.Attributes
                                     .ToDictionary(x => x.Uid, y => y);
            foreach (var pair in this.attributePairs)
            {
               if(pair != null && pair.FromAttributeID != null && attributes.ContainsKey(pair.FromAttributeID))
               {
                  var att = attributes[pair.FromAttributeID];
                  if (att.IsPrimaryKey == false)
                     return false;
               }
            }
         }
         return true;
      }
      private bool IsPrimaryEntityTo()
      {
         var baseItem = this.ToItem as BaseErdEntity;
         if (baseItem != null && baseItem.Attributes != null)
         {
            var attributes = baseItem.Attributes
                                     .ToDictionary(x => x.Uid, y => y);
            foreach (var pair in this.attributePairs)
            {
               if (pair != null && pair.ToAttributeID != null && attributes.ContainsKey(pair.ToAttributeID))
               {
                  var att = attributes[pair.ToAttributeID];
                  if (att.IsPrimaryKey == false)
                     return false;
               }
            }
         }
         return true;
      }
      /// <summary>
      /// Example: the from pairs map to primary-key attributes and the to pairs do not, so
      /// fromIsPri is true, toIsPri is false, and FromItem is returned.
      /// </summary>
      public BaseErdEntity GetPrimaryKeyEntity()
      {
         bool fromIsPri = this.IsPrimaryEntityFrom();
         bool toIsPri = this.IsPrimaryEntityTo();
         // Both ends true or both false means primary-key flags cannot tell the ends apart, so
         // foreign-key flags are tried next.
         if ((fromIsPri && toIsPri) || (!(fromIsPri) && !(toIsPri)))
         {
            bool fromIsFor = this.IsForeignEntityFrom();
            bool toIsFor = this.IsForeignEntityTo();
            if ((fromIsFor && toIsFor) || (!(fromIsFor) && !(toIsFor)))
            {
               if (this.IsOneFrom())
                  return this.FromItem as BaseErdEntity;
               else
                  return this.ToItem as BaseErdEntity;
            }
            else if (fromIsFor)
            {
               return this.ToItem as BaseErdEntity;
            }
            else
            {
               return this.FromItem as BaseErdEntity;
            }
         }
         else if (fromIsPri)
         {
            return this.FromItem as BaseErdEntity;
         }
         else
         {
            return this.ToItem as BaseErdEntity;
         }
      }
		/// <summary>
		/// Returns whichever end is not the primary one. For a relationship from an entity to
		/// itself, both branches yield the same entity.
		/// </summary>
		public BaseErdEntity GetForeignKeyEntity()
		{
			var primaryKeyEntity = this.GetPrimaryKeyEntity();
			if (this.ToItem == primaryKeyEntity)
				return this.FromItem as BaseErdEntity;
			return this.ToItem as BaseErdEntity;
		}
      public List<ErdEntityAttribute> GetPrimaryKeyAttributes()
      {
         var primaryKeyEntity = this.GetPrimaryKeyEntity();
			// If the primary entity matches neither end, for example null because an end is not a
			// BaseErdEntity, an empty list is returned.
			if (primaryKeyEntity == this.FromItem)
				return this.GetFromAttributes();
			else if (primaryKeyEntity == this.ToItem)
				return this.GetToAttributes();
         return new List<ErdEntityAttribute>();
      }
      public List<ErdEntityAttribute> GetForeignKeyAttributes()
      {
			var foreignKeyEntity = this.GetForeignKeyEntity();
         // On a self-relationship both ends are the same entity, so the pairs cannot separate the
         // sides, and the entity's whole ForeignKeys collection is returned instead.
         if (this.FromItem == this.ToItem && this.FromItem is BaseErdEntity)
            return ((BaseErdEntity)this.FromItem).ForeignKeys.ToList();
         else if (foreignKeyEntity == this.FromItem)
            return this.GetFromAttributes();
			else if (foreignKeyEntity == this.ToItem)
				return this.GetToAttributes();
         return new List<ErdEntityAttribute>();
      }
	}
}
