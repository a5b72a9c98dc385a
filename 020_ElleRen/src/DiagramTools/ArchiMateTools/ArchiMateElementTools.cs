/*
 * Supplies one diagram tool per ArchiMate element or relationship kind, each built around a
 * SimDiagramControl and reading that control's Project. Entity tools create a model element named
 * through the project's default-name lookup, turn it into a concrete diagram item from an empty
 * rectangle, and then give it its default size. Relation tools create an unnamed model relation,
 * add the tool's Stereotype when one is set, and accept only items that implement IArchEntity at
 * either end. Every tool also reports the model type and concrete type it works with, and in each
 * class that pair matches the types its create method builds.
 */
#region Using directives

using System;
using System.Drawing;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.Core.DiagramItems.Archimate.Relationships;

#endregion

namespace ElleRen.DiagramTools.ArchiMateTools
{
    /// <summary>
    /// Entity tool whose model type is ArchGap and whose diagram type is ConcreteArchGap; the same
    /// create pattern repeats in every entity tool below.
    /// </summary>
    public class ArchGapTool : EntityTool 
    {
        public ArchGapTool(SimDiagramControl control) : base(control) { }

        /// <summary>
        /// Builds the element in three steps: create the model object, ask it for its concrete
        /// item, then size that item; the caller gets the concrete item, not the model object.
        /// </summary>
        public override ConcreteEntity CreateNewEntity()
        {
            // The project is passed both as owner and as the source of the name, and the name
            // lookup is keyed by the model type ArchGap, not by the concrete type.
            // RectangleF.Empty supplies zero location and zero size, so no useful bounds come from
            // this call.
            ConcreteEntity newElement = new ArchGap(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchGap))).GetConcreteItem(RectangleF.Empty);
            // Needed because the empty rectangle above carries no dimensions; this call is what
            // gives the new item its size before it is returned.
            newElement.SetDefaultSize();

            return newElement;
        }

        /// <summary>
        /// Must stay in step with the concrete type that CreateNewEntity actually returns, which
        /// here is ConcreteArchGap.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchGap);
        }

        /// <summary>
        /// Must stay in step with the model type constructed in CreateNewEntity; changing one
        /// without the other leaves the tool reporting a type it does not build.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ArchGap);
        }
        
    }
    /// <summary>
    /// Entity tool for ArchGoal, producing ConcreteArchGoal items by the same create, name and size
    /// sequence.
    /// </summary>
    public class ArchGoalTool : EntityTool 
    {
        public ArchGoalTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            // Default name is looked up for typeof(ArchGoal), so each model type gets names from
            // its own lookup key.
            ConcreteEntity newElement = new ArchGoal(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchGoal))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchGoal);
        }

        public override Type GetElementType()
        {
            return typeof(ArchGoal);
        }        
    }
    /// <summary>
    /// Entity tool for ArchInteraction with ConcreteArchInteraction as its diagram type.
    /// </summary>
    public class ArchInteractionTool : EntityTool 
    {
        public ArchInteractionTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            // Same order as the other tools: model object first, concrete item second, default
            // size last.
            ConcreteEntity newElement = new ArchInteraction(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchInteraction))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchInteraction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchInteraction);
        }        
        
    }
    /// <summary>
    /// Entity tool for ArchInterface with ConcreteArchInterface as its diagram type.
    /// </summary>
    public class ArchInterfaceTool : EntityTool 
    {
        public ArchInterfaceTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchInterface(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchInterface))).GetConcreteItem(RectangleF.Empty);
            // Sizing happens after GetConcreteItem because the size belongs to the concrete item,
            // not to the model object.
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchInterface);
        }

        public override Type GetElementType()
        {
            return typeof(ArchInterface);
        }        
    }
    /// <summary>
    /// Entity tool for ArchJunction with ConcreteArchJunction as its diagram type; it is built like
    /// any other entity here, with a default name and default size.
    /// </summary>
    public class ArchJunctionTool : EntityTool 
    {
        public ArchJunctionTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchJunction(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchJunction))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchJunction);
        }

        public override Type GetElementType()
        {
            return typeof(ArchJunction);
        }                
    }
    /// <summary>
    /// Entity tool for ArchLocation with ConcreteArchLocation as its diagram type.
    /// </summary>
    public class ArchLocationTool : EntityTool 
    {
        public ArchLocationTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchLocation(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchLocation))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchLocation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchLocation);
        }                
    }
    /// <summary>
    /// Entity tool for ArchMeaning with ConcreteArchMeaning as its diagram type.
    /// </summary>
    public class ArchMeaningTool : EntityTool 
    {
        public ArchMeaningTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchMeaning(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchMeaning))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchMeaning);
        }

        public override Type GetElementType()
        {
            return typeof(ArchMeaning);
        }                
    }
    /// <summary>
    /// Entity tool for ArchNetwork with ConcreteArchNetwork as its diagram type.
    /// </summary>
    public class ArchNetworkTool : EntityTool 
    {
        public ArchNetworkTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchNetwork(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchNetwork))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNetwork);
        }

        public override Type GetElementType()
        {
            return typeof(ArchNetwork);
        }                
    }
    /// <summary>
    /// Entity tool for ArchNode with ConcreteArchNode as its diagram type.
    /// </summary>
    public class ArchNodeTool : EntityTool 
    {
        public ArchNodeTool(SimDiagramControl control) : base(control) { }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchNode(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchNode))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchNode);
        }

        public override Type GetElementType()
        {
            return typeof(ArchNode);
        }                
    }
    /// <summary>
    /// Entity tool for ArchObject with ConcreteArchObject as its diagram type.
    /// </summary>
    public class ArchObjectTool : EntityTool 
    {
        public ArchObjectTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchObject(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchObject))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchObject);
        }

        public override Type GetElementType()
        {
            return typeof(ArchObject);
        }                
    }
    /// <summary>
    /// Entity tool for ArchPlateau with ConcreteArchPlateau as its diagram type.
    /// </summary>
    public class ArchPlateauTool : EntityTool 
    {
        public ArchPlateauTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchPlateau(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchPlateau))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchPlateau);
        }

        public override Type GetElementType()
        {
            return typeof(ArchPlateau);
        }                
    }
    /// <summary>
    /// Entity tool for ArchPrinciple with ConcreteArchPrinciple as its diagram type.
    /// </summary>
    public class ArchPrincipleTool : EntityTool 
    {
        public ArchPrincipleTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchPrinciple(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchPrinciple))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchPrinciple);
        }

        public override Type GetElementType()
        {
            return typeof(ArchPrinciple);
        }                
    }
    /// <summary>
    /// Entity tool for ArchProcess with ConcreteArchProcess as its diagram type.
    /// </summary>
    public class ArchProcessTool : EntityTool 
    {
        public ArchProcessTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchProcess(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchProcess))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProcess);
        }

        public override Type GetElementType()
        {
            return typeof(ArchProcess);
        }                
    }
    /// <summary>
    /// Entity tool for ArchProduct with ConcreteArchProduct as its diagram type.
    /// </summary>
    public class ArchProductTool : EntityTool 
    {
        public ArchProductTool(SimDiagramControl control) : base(control) { }
        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchProduct(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchProduct))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchProduct);
        }

        public override Type GetElementType()
        {
            return typeof(ArchProduct);
        }                
    }
    /// <summary>
    /// Relation tool for ArchRealization; unlike the entity tools it builds a ConcreteRelation and
    /// also decides which items may take part and whether the relation is symmetric.
    /// </summary>
    public class ArchRealizationTool : RelationTool 
    {
        public ArchRealizationTool(SimDiagramControl control) : base(control) { }

        /// <summary>
        /// Creates the model relation, applies the optional stereotype, and only then builds the
        /// concrete relation item from it, so the stereotype is already on the model relation when
        /// the concrete item is made.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            // The relation is given string.Empty as its name rather than a project default name,
            // in contrast to the entity tools.
            ArchRealization newRelation = new ArchRealization(this.Control.Project, string.Empty);
            // Null and empty Stereotype values both add nothing; a value such as "x" adds exactly
            // one entry to Stereotypes.
            if (string.IsNullOrEmpty(this.Stereotype) == false)
                newRelation.Stereotypes.Add(this.Stereotype);
            ConcreteRelation newItem = newRelation.GetConcreteItem(RectangleF.Empty);

            return newItem;
        }
        /// <summary>
        /// An item qualifies only if it implements IArchEntity; any other ModelElement, and null,
        /// fails the is test and is rejected.
        /// </summary>
        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is IArchEntity;
        }

        /// <summary>
        /// Returning false reports this relation kind as not symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
        /// <summary>
        /// Must match the concrete type returned by CreateRelationship, here
        /// ConcreteArchRealization.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRealization);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRealization);
        }

    }
    /// <summary>
    /// Entity tool for ArchRepresentation with ConcreteArchRepresentation as its diagram type.
    /// </summary>
    public class ArchRepresentationTool : EntityTool 
    {
        public ArchRepresentationTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchRepresentation(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchRepresentation))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRepresentation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRepresentation);
        }
    }
    /// <summary>
    /// Entity tool for ArchRequirement with ConcreteArchRequirement as its diagram type.
    /// </summary>
    public class ArchRequirementTool : EntityTool 
    {
        public ArchRequirementTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchRequirement(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchRequirement))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRequirement);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRequirement);
        }                
    }
    /// <summary>
    /// Entity tool for ArchRole with ConcreteArchRole as its diagram type.
    /// </summary>
    public class ArchRoleTool : EntityTool 
    {
        public ArchRoleTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchRole(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchRole))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchRole);
        }

        public override Type GetElementType()
        {
            return typeof(ArchRole);
        }                
    }
    /// <summary>
    /// Entity tool for ArchService with ConcreteArchService as its diagram type.
    /// </summary>
    public class ArchServiceTool : EntityTool 
    {
        public ArchServiceTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchService(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchService))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchService);
        }

        public override Type GetElementType()
        {
            return typeof(ArchService);
        }                
    }
    /// <summary>
    /// Relation tool for ArchSpecialization; its creation, item check and symmetry answer follow
    /// the same rules as the realization tool above.
    /// </summary>
    public class ArchSpecializationTool : RelationTool 
    {
        public ArchSpecializationTool(SimDiagramControl control) : base(control) { }

        /// <summary>
        /// Model relation first, stereotype second, concrete item last; the concrete relation
        /// returned is built from the already stereotyped model relation.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            ArchSpecialization newRelation = new ArchSpecialization(this.Control.Project, string.Empty);
            // A stereotype is added only when Stereotype holds at least one character, so a tool
            // with no stereotype produces a relation with none added.
            if (string.IsNullOrEmpty(this.Stereotype) == false)
                newRelation.Stereotypes.Add(this.Stereotype);
            ConcreteRelation newItem = newRelation.GetConcreteItem(RectangleF.Empty);

            return newItem;
        }
        /// <summary>
        /// Both ends of a specialization are limited to IArchEntity items, the same test the
        /// realization tool uses.
        /// </summary>
        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is IArchEntity;
        }

        /// <summary>
        /// Reported as not symmetric, like the realization tool.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }
        /// <summary>
        /// Must stay paired with the concrete type CreateRelationship builds, here
        /// ConcreteArchSpecialization.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchSpecialization);
        }

        public override Type GetElementType()
        {
            return typeof(ArchSpecialization);
        }

    }
    /// <summary>
    /// Entity tool for ArchStakeholder with ConcreteArchStakeholder as its diagram type.
    /// </summary>
    public class ArchStakeholderTool : EntityTool 
    {
        public ArchStakeholderTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            ConcreteEntity newElement = new ArchStakeholder(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchStakeholder))).GetConcreteItem(RectangleF.Empty);
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchStakeholder);
        }

        public override Type GetElementType()
        {
            return typeof(ArchStakeholder);
        }                
    }
    /// <summary>
    /// Entity tool for ArchSystemSoftware with ConcreteArchSystemSoftware as its diagram type.
    /// </summary>
    public class ArchSystemSoftwareTool : EntityTool 
    {
        public ArchSystemSoftwareTool(SimDiagramControl control) : base(control) { }

        public override ConcreteEntity CreateNewEntity()
        {
            // Default name is looked up for typeof(ArchSystemSoftware) and the item starts from an
            // empty rectangle, as in every entity tool here.
            ConcreteEntity newElement = new ArchSystemSoftware(this.Control.Project, this.Control.Project.GetDefaultName(typeof(ArchSystemSoftware))).GetConcreteItem(RectangleF.Empty);
            // Gives the new item its size, since the empty rectangle passed to GetConcreteItem
            // carried none.
            newElement.SetDefaultSize();

            return newElement;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchSystemSoftware);
        }

        public override Type GetElementType()
        {
            return typeof(ArchSystemSoftware);
        }                
    }
}
