/*
 * Creates and finishes association lines. CreateRelationship builds a UmlAssociation of the chosen
 * relation type, with both roles set to the visibility from settings and with the optional
 * stereotype. After the base tool ends the drag, PenUp checks whether either end was dropped on an
 * attribute field. It links each such attribute to the matching role and runs the collected
 * commands as one combined command, so that the whole step can be undone at once.
 */
using System;
using System.Collections.Generic;

using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;
using ElleRen.Core.Properties;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Types;

namespace ElleRen.DiagramTools
{
	public class AssociationTool
		: RelationTool
	{
		private UmlRelationType type;

		public AssociationTool(CanvasProcessor canvas, UmlRelationType type, string stereotype)
			: base(canvas, stereotype)
		{
			// Temporary tools are always disabled for associations.
			this.AllowTemporaryTools = false;
			this.type = type;
		}

		public AssociationTool(CanvasProcessor canvas, UmlRelationType type)
			: this(canvas, type, null)
		{ }

		public UmlRelationType Type
		{
			get { return type; }
			set { this.type = value; }
		}

		/// <summary>
		/// base.PenUp runs first because FromField, ToField and editedRelation are read only after
		/// it returns.
		/// </summary>
		public override void PenUp(PenEventArgs e)
		{
			base.PenUp(e);

			AttributeField fromAtt = null;
			AttributeField toAtt = null;

			// An end field that is not an AttributeField leaves its attribute null, so that role
			// keeps its attribute ID.
			if (FromField is AttributeField)
				fromAtt = (AttributeField)FromField;

			if (ToField is AttributeField)
				toAtt = (AttributeField)ToField;

			if (editedRelation is ConcreteUmlRelation)
			{
				List<Command> commands = new List<Command>();
				// CheckFieldPair only adds to the commands list; nothing in it is executed until
				// the CombinedCommand runs.
				CheckFieldPair(editedRelation.FromItem, editedRelation.ToItem, fromAtt, toAtt, commands);
				// The cast assumes that each ConcreteUmlRelation made by this tool wraps a
				// UmlAssociation, as CreateRelationship produces.
				UmlAssociation assoc = (UmlAssociation)editedRelation.ModelElement;

				if (fromAtt != null)
					assoc.StartRole.AttributeID = fromAtt.Uid;

				if (toAtt != null)
					assoc.EndRole.AttributeID = toAtt.Uid;

				CombinedCommand setFieldPairCommand = new CombinedCommand("SetAttributePair", commands);
				Canvas.Project.Execute(setFieldPairCommand);
			}
		}

		public override ConcreteRelation CreateRelationship()
		{
			UmlAssociation drelation = new UmlAssociation(Canvas.Project, "");
			drelation.RelationType = this.Type;
			drelation.StartRole.Visibility = VisibilityType.Parse(Properties.Settings.Default.DefaultRoleVisibilty);
			// The end role copies the parsed start visibility, so the setting is parsed once and
			// both roles match.
			drelation.EndRole.Visibility = drelation.StartRole.Visibility;

			if (!string.IsNullOrEmpty(this.Stereotype))
				drelation.AddStereotype(this.Stereotype);

			ConcreteRelation newRel = (ConcreteRelation)drelation.CreateDiagramElement();
			return newRel;
		}

		/// <summary>
		/// Only Composite and Shared relation types count as symmetric; every other type returns
		/// false.
		/// </summary>
		public override bool IsSymmetric()
		{
			return (type == UmlRelationType.Composite) || (type == UmlRelationType.Shared);
		}

		public override Type GetElementType()
		{
			return typeof(UmlAssociation);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlRelation);
		}
	}
}
