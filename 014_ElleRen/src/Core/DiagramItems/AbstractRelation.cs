/*
 * Links a start element and an end element as a model relation, holding each end both as an object
 * reference and as its Uid string. The FromItem and ToItem setters keep each end's relationship
 * list in step with the relation and refresh the stored id. A lock flag can block changing an end
 * that is already set. Saving writes only the ids; after loading, ReplacePlaceholders looks them
 * up in the project and binds the objects through the setters. Reverse, CopyPropertiesTo and
 * UpdateAfterDeserialization write the fields directly and bypass those setters.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Commands;
using ElleRen.Core.Exceptions;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.MetaModel;
using ElleRen.Core.ChangeTracking;
using System.Windows.Forms;
using ElleRen.Core.Helpers;
using ElleRen.Core.Commands.ComponentCommands;
using System.Linq;
using ElleRen.Core.Helpers.Uml;
using ElleRen.Core.Cloning;
using GarreTix.Common.Cloning;

namespace ElleRen.Core.DiagramItems
{
    [Serializable]
    public abstract class AbstractRelation : ModelElement, IAbstractRelation
    {
        #region Ctors
        protected AbstractRelation() { }

        /// <summary>
        /// Create new.
        /// </summary>
        /// <param name="project"></param>
        /// <param name="name"></param>
        public AbstractRelation(Project project, string name)
            : base(project, name)
        { }

        /// <summary>
        /// Create empty one
        /// </summary>
        /// <param name="project"></param>
        /// <param name="name"></param>
        public AbstractRelation(Project project, string name, string id)
            : base(project, name, id)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// When true, FromItem ignores assignments once a start element is set; DisableEndChange
        /// does the same for ToItem.
        /// </summary>
        private bool disableStartChange;

        public virtual bool DisableStartChange
        {
            get { return disableStartChange; }
            set
            {
                // Only a real change of the flag marks the element as changed.
                if (disableStartChange != value)
                {
                    MarkAsChanged();
                }
                disableStartChange = value;
            }
        }
        private bool disableEndChange;

        public virtual bool DisableEndChange
        {
            get { return disableEndChange; }
            set
            {
                if (disableEndChange != value)
                {
                    MarkAsChanged();
                }
                disableEndChange = value;
            }
        }

        public override Type[] AllowedContainers
        {
            get { return AbstractRelation.allowedContainers; }
        }

        /// <summary>
        /// Uid of the start element. The FromItem setter refreshes it, while this property sets it
        /// without binding any object; ReplacePlaceholders resolves it later.
        /// </summary>
        private string fromItemId;

        public string FromItemId
        {
            get { return fromItemId; }
            set { fromItemId = value; }
        }

        private string toItemId;

        public string ToItemId
        {
            get { return toItemId; }
            set { toItemId = value; }
        }

        [OnlyReferenceCopy]
        private IModelElement fromItem;

        [Comparable(IsReference = true)]
        public virtual IModelElement FromItem
        {
            get { return fromItem; }
            set
            {
                // The lock applies only to an end that is already set, so the first assignment
                // always goes through. Any assignment that passes marks the relation changed, even
                // one that repeats the current end.
                if (fromItem != null && DisableStartChange)
                {
                    return;
                }

                MarkAsChanged();

                // The old end drops this relation before the new end is stored; the step is
                // skipped when the old end has no Relations list.
                if (fromItem != null && fromItem.Relations != null)
                {
                    fromItem.RemoveRelationship(this);
                }

                fromItem = value;

                if (fromItem != null)
                {
                    // The contains check stops the relation from being listed twice on the same
                    // end.
                    if (!fromItem.ContainsRelationship(this))
                    {
                        fromItem.AddRelationship(this);
                    }

                    // The id is refreshed only for a non-null end, so assigning null detaches the
                    // old end but leaves fromItemId holding its Uid.
                    fromItemId = fromItem.Uid;
                }
            }
        }

        [OnlyReferenceCopy]
        private IModelElement toItem;

        [Comparable(IsReference = true)]
        public virtual IModelElement ToItem
        {
            get { return toItem; }
            set
            {
                // Same rules as FromItem, with DisableEndChange as the lock.
                if (toItem != null && DisableEndChange)
                {
                    return;
                }

                MarkAsChanged();

                if (toItem != null && toItem.Relations != null)
                {
                    toItem.RemoveRelationship(this);
                }

                toItem = value;

                if (toItem != null)
                {
                    if (!toItem.ContainsRelationship(this))
                    {
                        toItem.AddRelationship(this);
                    }

                    toItemId = toItem.Uid;
                }
            }
        }
        #endregion

        #region Item replacing
        public override void ReplacePlaceholders()
        {
            base.ReplacePlaceholders();

            // Only an end with no object but a non-empty id is looked up. Going through the setter
            // registers the relation with the found element and rewrites the id.
            if (fromItem == null && !string.IsNullOrEmpty(fromItemId))
            {
                FromItem = Project.FindModelElementInAllRepositories(fromItemId);
            }

            if (toItem == null && !string.IsNullOrEmpty(toItemId))
            {
                ToItem = Project.FindModelElementInAllRepositories(toItemId);
            }
        }
        #endregion
        #region Other

        public virtual void Reverse()
        {
            // Swaps objects and ids directly, so no change is marked, the lock flags are ignored
            // and neither end's relationship list is touched.
            IModelElement tmpItem = fromItem;
            fromItem = toItem;
            toItem = tmpItem;

            string tmpItemId = fromItemId;
            fromItemId = toItemId;
            toItemId = tmpItemId;
        }

        public virtual bool CanBeStartItem(IModelElement item)
        {
            // The base accepts any element at either end.
            return true;
        }

        public virtual bool CanBeEndItem(IModelElement item)
        {
            return true;
        }

        /// <summary>
        /// The end that is a T, the start end first; default when neither is.
        /// </summary>
        public T GetEndElement<T>()
        {
            if (fromItem is T fromEnd) return fromEnd;
            if (toItem is T toEnd) return toEnd;
            return default(T);
        }

        /// <summary>
        /// The start end, which owns the relationship.
        /// </summary>
        public virtual IModelElement GetRelationshipContainer()
        {
            return fromItem;
        }

        /// <summary>
        /// The role names that the related elements views show before the other end.
        /// </summary>
        public virtual string GetFromRoleName()
        {
            return "From";
        }

        public virtual string GetToRoleName()
        {
            return "To";
        }

        private static readonly Type[] allowedContainers = { };

        public override void AddReferences()
        {
            base.AddReferences();

            // Re-registers the relation with each set end that has a relationship list and does
            // not already hold it, so repeated calls add no duplicates.
            if (fromItem != null && fromItem.Relations != null && !fromItem.ContainsRelationship(this))
            {
                fromItem.AddRelationship(this);
            }

            if (toItem != null && toItem.Relations != null && !toItem.ContainsRelationship(this))
            {
                toItem.AddRelationship(this);
            }
        }

        public override void RemoveReferences()
        {
            base.RemoveReferences();

            // Only the ends' lists change; the references and ids stay, so AddReferences can
            // attach the relation again.
            if (fromItem != null)
            {
                fromItem.RemoveRelationship(this);
            }

            if (toItem != null)
            {
                toItem.RemoveRelationship(this);
            }
        }

        public override void UpdateAfterDeserialization(List<IConcreteDiagramElement> items)
        {
            // An end whose Uid matches none of the given items is cleared, both object and id, by
            // direct field writes. So no change is marked and no relationship list is updated, and
            // the ends are checked before the base update runs.
            if (toItem != null)
            {
                var found = items.Any(x => x.Uid == toItem.Uid);

                if (!found)
                {
                    toItem = null;
                    toItemId = null;
                }
            }

            if (fromItem != null)
            {
                var found = items.Any(x => x.Uid == fromItem.Uid);

                if (!found)
                {
                    fromItem = null;
                    fromItemId = null;
                }
            }

            base.UpdateAfterDeserialization(items);
        }
        #endregion
        public override void CopyPropertiesTo(IModelElement target, bool copyUid)
        {
            base.CopyPropertiesTo(target, copyUid);

            // Flags, ids and end references go straight into the target's fields, so the copy
            // points at the same ends without being added to their relationship lists. copyUid
            // reaches only the base copy.
            if (target is AbstractRelation)
            {
                AbstractRelation relatTarget = (AbstractRelation)target;
                relatTarget.disableStartChange = this.disableStartChange;
                relatTarget.disableEndChange = this.disableEndChange;

                relatTarget.fromItemId = this.fromItemId;
                relatTarget.toItemId = this.toItemId;

                relatTarget.fromItem = this.fromItem;
                relatTarget.toItem = this.toItem;
            }
        }

        /// <summary>
        /// The ends go with the element's attributes by their ids (ModelElement.LoadItem reads them);
        /// ReplacePlaceholders binds them once the project is read.
        /// </summary>
        public override void SaveItemAttributes(System.Xml.XmlTextWriter xw)
        {
            base.SaveItemAttributes(xw);
            // An end with no id leaves out its attribute.
            if (!string.IsNullOrEmpty(fromItemId)) xw.WriteAttributeString("from", fromItemId);
            if (!string.IsNullOrEmpty(toItemId)) xw.WriteAttributeString("to", toItemId);
        }

        /// <summary>
        /// A relation reads no details of its own: its ends are read with its attributes. The
        /// relations that write details read them after calling this.
        /// </summary>
        public override void SetDetailsFromXElement(ElleRen.Core.ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override string GetDescribedName()
        {
            // Example: a relation named uses, from A to B, of element type Dependency gives "uses
            // [A → B] (Dependency)" followed by the tracking symbol. A missing end shows as
            // nothing beside the arrow, and Trim drops the trailing space.
            string modelTypeName = " (" + MetaModel.MetaModel.Instance.GetElementType(this).Name + ")";

            string endPointsDescription = "";
            if (fromItem != null || toItem != null)
            {
                endPointsDescription = " [" + (fromItem == null ? "" : fromItem.Name) + " → " + (toItem == null ? "" : toItem.Name) + "]";
            }

            string changeTrackingSymbol = ChangeTrackingHelper.ChangeTrackingStateSymbol(this);

            return (Name + endPointsDescription + modelTypeName + " " + changeTrackingSymbol).Trim();
        }
    }
}
