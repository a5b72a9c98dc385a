/*
 * Builds the toolbox groups for five diagram kinds: crow's-foot ERD, IDEF1X, Chen ERD, UML
 * sequence and robustness diagrams. Each method follows the same steps. It gets a localizer for
 * the form's "Toolbox" section and creates an ExpanderGroup with a fixed identifier. It sets the
 * group's title from a localized lookup and chooses the small button style. It then passes each
 * tool to AddToolButton with a label, an icon, a tool instance from a static catalog and a
 * shortcut key. The methods share no state apart from the form's LocalizedFormName and the
 * Localizer singleton, so they can be called in any order, and every call returns a new group.
 */
using System;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.Dialogs;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Ribbon;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Dialogs;
using ElleRen.Core.Diagramming.Layout;
using ElleRen.Core.Diagramming.Styling;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projects;
using ElleRen.Helpers;
using ElleRen.Properties;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Diagramming.Adornments;
using System.Xml.Linq;
using ElleRen.Core.Analysis;
using ElleRen.Diagramming;
using SharpSvn;

namespace ElleRen
{
	partial class MainForm
	{
		#region Diagram Tool Groups

		/// <summary>
		/// Builds the entity-relationship group: one entity tool plus a plain relation tool and six
		/// relation tools, each fixed to a cardinality pair such as one to zero-or-many.
		/// </summary>
		private ExpanderGroup GetErdDiagramToolGroup()
		{
			// The specialized localizer is bound to the form name and the "Toolbox" section, so
			// each button label below is looked up by its English key alone.
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer( LocalizedFormName, "Toolbox" );

			// The string passed to the constructor is the group's identifier; the visible caption
			// is set separately on the next line.
			ExpanderGroup group = new ExpanderGroup( "EntityRelationshipDiagram" );
			// The title goes through the full three-part lookup on the shared Localizer rather
			// than through the specialized localizer created above, but it uses the same form name
			// and section.
			group.Title = Localizer.Instance.GetLocalized( LocalizedFormName, "Toolbox", "EntityRelationshipDiagram" );
			// Small style is used for every group in this file.
			group.Style = ButtonListStyle.Small;

			// The label is the localized text, the icon comes from the project resources, the tool
			// is a catalog singleton and the key is the button's shortcut.
			AddToolButton( group, localizer.Get( "Entity", true ), Resources.Class128, ErdToolCatalog.EntityTool, Keys.E );
			AddToolButton( group, localizer.Get( "Relation", true ), Resources.AssociationUnspecified128, ErdToolCatalog.RelationTool, Keys.R );
			// The six cardinality relation tools reuse the plain relation icon, so only their
			// labels tell them apart in the toolbox.
			AddToolButton( group, localizer.Get( "1 to 1", true ), Resources.AssociationUnspecified128, ErdToolCatalog.OneToOneRelationTool, Keys.A );
			AddToolButton( group, localizer.Get( "1 to 0..1", true ), Resources.AssociationUnspecified128, ErdToolCatalog.OneToZeroOrOneRelationTool, Keys.B );
			AddToolButton( group, localizer.Get( "1 to 1..n", true ), Resources.AssociationUnspecified128, ErdToolCatalog.OneToOneOrMoreRelationTool, Keys.C );
			AddToolButton( group, localizer.Get( "1 to 0..n", true ), Resources.AssociationUnspecified128, ErdToolCatalog.OneToZeroOrMoreRelationTool, Keys.D );
			AddToolButton( group, localizer.Get( "0..n to 0..n", true ), Resources.AssociationUnspecified128, ErdToolCatalog.ZeroOrMoreToZeroOrMoreRelationTool, Keys.F );
			AddToolButton( group, localizer.Get( "1..n to 1..n", true ), Resources.AssociationUnspecified128, ErdToolCatalog.OneOrMoreToOneOrMoreRelationTool, Keys.G );
			
			return group;
		}

		/// <summary>
		/// Builds the IDEF1X group: an entity tool, identifying and non-identifying relationship
		/// tools, category connector and discriminator tools, and an optional relationship tool.
		/// </summary>
		private ExpanderGroup GetErdIdef1xDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// The identifier and the title lookup key are both "IDEF1XDiagram".
			ExpanderGroup group = new ExpanderGroup("IDEF1XDiagram");
			group.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "IDEF1XDiagram");
			group.Style = ButtonListStyle.Small;

			// Keys.E opens the entity tool in this group, the same key used for entities in the
			// other ERD groups.
			AddToolButton(group, localizer.Get("Entity", true), Resources.Class128, ErdIdef1xToolCatalog.EntityTool, Keys.E);

			// The "Relation" button is wired to the identifying relationship tool.
			AddToolButton(group, localizer.Get("Relation", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.IdentifyingRelationshipTool, Keys.R);
			AddToolButton(group, localizer.Get("Category Connector", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.CategoryConnector, Keys.N);
			// The category discriminator is the only IDEF1X tool with the entry-point icon; the
			// other connecting tools share the association icon.
			AddToolButton(group, localizer.Get("Category Discriminator", true), Resources.EntryPoint128, ErdIdef1xToolCatalog.CategoryDiscriminatorTool, Keys.C);
			AddToolButton(group, localizer.Get("Many to Many", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.IdentifyingManyToManyRelationshipTool, Keys.A);
			AddToolButton(group, localizer.Get("Zero or One", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.IdentifyingOneToZeroOrOneRelationshipTool, Keys.D);
			AddToolButton(group, localizer.Get("One or More", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.IdentifyingOneToOneOrMoreRelationshipTool, Keys.F);
			AddToolButton(group, localizer.Get("Zero, One or Many (Non-Identifying)", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.NonIdentifyingOneToManyRelationshipTool, Keys.G);
			AddToolButton(group, localizer.Get("Zero or One (Non-Identifying)", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.NonIdentifyingOneToZeroOrOneRelationshipTool, Keys.H);
			AddToolButton(group, localizer.Get("One or More (Non-Identifying)", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.IdentifyingOneToOneOrMoreRelationshipTool, Keys.I);
			AddToolButton(group, localizer.Get("Optional Relationship", true), Resources.AssociationUnspecified128, ErdIdef1xToolCatalog.OptionalRelationshipTool, Keys.O);

			return group;
		}

		/// <summary>
		/// Builds the Chen notation group in four blocks: entities, relationships, attributes with
		/// their connector, and participation lines.
		/// </summary>
		private ExpanderGroup GetChenErdDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer( LocalizedFormName, "Toolbox" );

			ExpanderGroup group = new ExpanderGroup( "ChenEntityRelationshipDiagram" );
			group.Title = Localizer.Instance.GetLocalized( LocalizedFormName, "Toolbox", "ChenEntityRelationshipDiagram" );
			group.Style = ButtonListStyle.Small;

			// Standard and weak entities share the class icon and differ only in label, tool and
			// key.
			AddToolButton( group, localizer.Get( "Entity", true ), Resources.Class128, ErdChenToolCatalog.StandardEntityTool, Keys.E );
			AddToolButton( group, localizer.Get( "Weak Entity", true ), Resources.Class128, ErdChenToolCatalog.WeakEntityTool, Keys.W );

			// The three relationship-shaped tools, including the associative entity, share the
			// merge icon.
			AddToolButton( group, localizer.Get( "Relationship", true ), Resources.Merge128, ErdChenToolCatalog.StandardRelationshipTool, Keys.R );
			AddToolButton( group, localizer.Get( "Weak Relationship", true ), Resources.Merge128, ErdChenToolCatalog.WeakRelationshipTool, Keys.I );
			AddToolButton( group, localizer.Get( "Associative Entity", true ), Resources.Merge128, ErdChenToolCatalog.AssociativeEntityRelationshipTool, Keys.S );

			// The four attribute variants share the use-case icon and use the shortcut keys A, K,
			// D and M.
			AddToolButton( group, localizer.Get( "Attribute", true ), Resources.UseCase128, ErdChenToolCatalog.StandardAttributeTool, Keys.A );
			AddToolButton( group, localizer.Get( "Key Attribute", true ), Resources.UseCase128, ErdChenToolCatalog.KeyAttributeTool, Keys.K );
			AddToolButton( group, localizer.Get( "Derived Attribute", true ), Resources.UseCase128, ErdChenToolCatalog.DerivedAttributeTool, Keys.D );
			AddToolButton( group, localizer.Get( "Multivalue Attribute", true ), Resources.UseCase128, ErdChenToolCatalog.MultiValueAttributeTool, Keys.M );
			AddToolButton( group, localizer.Get( "AttributeConnector", true ), Resources.AssociationUnspecified128, ErdChenToolCatalog.AttributeConnectorTool, Keys.O );

			// Participation tools connect entities to relationships and reuse the association
			// icon, the same one used by the attribute connector above.
			AddToolButton( group, localizer.Get( "Participation", true ), Resources.AssociationUnspecified128, ErdChenToolCatalog.StandardParticipationTool, Keys.P );
			AddToolButton( group, localizer.Get( "Optional Participation", true ), Resources.AssociationUnspecified128, ErdChenToolCatalog.OptionalParticipationTool, Keys.O );

			return group;
		}

		/// <summary>
		/// Builds the largest group, the UML sequence diagram group: lifelines, execution and frame
		/// tools, message kinds, interaction fragments, then invariant, constraint, coregion and
		/// concurrent tools.
		/// </summary>
		private ExpanderGroup GetUmlSequenceDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer( LocalizedFormName, "Toolbox" );

			// The identifier is "SequenceDiagram", while the title below is looked up under the
			// key "UmlSequenceDiagram".
			ExpanderGroup group = new ExpanderGroup( "SequenceDiagram" );
			group.Title = Localizer.Instance.GetLocalized( LocalizedFormName, "Toolbox", "UmlSequenceDiagram" );
			group.Style = ButtonListStyle.Small;

			// The generic lifeline, the actor lifeline and the stereotyped boundary, control and
			// entity lifelines each map to their own catalog tool.
			AddToolButton( group, localizer.Get( "Lifeline", true ), Resources.Lifeline128, UmlToolCatalog.LifelineTool, Keys.L );
			AddToolButton( group, localizer.Get( "Actor", true ), Resources.Actor128, UmlToolCatalog.ActorLifelineTool, Keys.C );
			// Keys.None is passed where a button gets no shortcut; here the boundary, control and
			// entity lifelines have none.
			AddToolButton( group, localizer.Get( "Boundary", true ), Resources.Lifeline128, UmlToolCatalog.BoundaryLifelineTool, Keys.None );
			AddToolButton( group, localizer.Get( "Control", true ), Resources.Lifeline128, UmlToolCatalog.ControlLifelineTool, Keys.None );
			AddToolButton( group, localizer.Get( "Entity", true ), Resources.Lifeline128, UmlToolCatalog.EntityLifelineTool, Keys.None );

			// The execution occurrence and the sd frame come before the message tools and take
			// shortcuts A and F.
			AddToolButton( group, localizer.Get( "Execution Occurrence", true ), Resources.ActivationBar128, UmlToolCatalog.ExecutionOccurrenceTool, Keys.A );
			AddToolButton( group, localizer.Get( "Frame", true ), Resources.Fragment128, UmlToolCatalog.FrameSdTool, Keys.F );

			// Each message kind maps to its own catalog tool; call, send, create and delete share
			// the call icon, and the others have their own icons.
			AddToolButton( group, localizer.Get( "Call Message", true ), Resources.Call128, UmlToolCatalog.CallSequenceActionTool, Keys.T );
			AddToolButton( group, localizer.Get( "Reply Message", true ), Resources.Return128, UmlToolCatalog.ReplySequenceActionTool, Keys.R );
			AddToolButton( group, localizer.Get( "Send Message", true ), Resources.Call128, UmlToolCatalog.SendSequenceActionTool, Keys.S );
			AddToolButton( group, localizer.Get( "Create Message", true ), Resources.Call128, UmlToolCatalog.CreateSequenceActionTool, Keys.E );
			AddToolButton( group, localizer.Get( "Delete Message", true ), Resources.Call128, UmlToolCatalog.DeleteSequenceActionTool, Keys.None );
			AddToolButton( group, localizer.Get( "Self Message", true ), Resources.SelfMessage128, UmlToolCatalog.SequenceSelfMessageTool, Keys.F );
			AddToolButton( group, localizer.Get( "Recursive Message", true ), Resources.RecursiveMessage128, UmlToolCatalog.SequenceRecursiveMessageTool, Keys.U );
			AddToolButton( group, localizer.Get( "Destroy Occurrence", true ), Resources.Dispose128, UmlToolCatalog.DestroyOccurrenceTool, Keys.Y );
			AddToolButton( group, localizer.Get( "Duration Message", true ), Resources.DurationMessage128, UmlToolCatalog.DurationMessageTool, Keys.D );
			AddToolButton( group, localizer.Get( "Lost Message", true ), Resources.LostMessage128, UmlToolCatalog.LostMessageTool, Keys.M );
			AddToolButton( group, localizer.Get( "Found Message", true ), Resources.FoundMessage128, UmlToolCatalog.FoundMessageTool, Keys.O );
			AddToolButton( group, localizer.Get( "Gate", true ), Resources.Process128, UmlToolCatalog.GateTool, Keys.G );

			// The fragment tools share one icon, and each maps to its own operator tool: opt, alt,
			// loop, sd, par, neg and break. Interaction use and operand get their own tools as
			// well.
			AddToolButton( group, localizer.Get( "Interaction Use", true ), Resources.Fragment128, UmlToolCatalog.InteractionUseTool, Keys.J );
			AddToolButton( group, localizer.Get( "Interaction Operand", true ), Resources.Fragment128, UmlToolCatalog.InteractionOperandTool, Keys.I );
			AddToolButton( group, localizer.Get( "Opt Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentOptTool, Keys.P );
			AddToolButton( group, localizer.Get( "Alt Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentAltTool, Keys.B );
			AddToolButton( group, localizer.Get( "Loop Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentLoopTool, Keys.H );
			AddToolButton( group, localizer.Get( "Sd Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentSdTool, Keys.K );
			AddToolButton( group, localizer.Get( "Par Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentParTool, Keys.Q );
			AddToolButton( group, localizer.Get( "Neg Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentNegTool, Keys.N );
			AddToolButton( group, localizer.Get( "Break Fragment", true ), Resources.Fragment128, UmlToolCatalog.FragmentBreakTool, Keys.None );

			// The state invariant takes the state icon and shortcut V.
			AddToolButton( group, localizer.Get( "State Invariant", true ), Resources.State128, UmlToolCatalog.StateInvariantTool, Keys.V );

			AddToolButton( group, localizer.Get( "Duration Constraint", true ), Resources.DurationConstraint128, UmlToolCatalog.DurationConstraintTool, Keys.W );

			// Coregion and concurrent take the last free letters, X and Z.
			AddToolButton( group, localizer.Get( "Coregion", true ), Resources.Coregion128, UmlToolCatalog.SequenceCoregionTool, Keys.X );
			AddToolButton( group, localizer.Get( "Concurrent", true ), Resources.Concurrent128, UmlToolCatalog.SequenceConcurrentTool, Keys.Z );

			return group;
		}

		/// <summary>
		/// Builds the robustness diagram group from UML catalog tools: actor, use case, the
		/// boundary/control/entity element tools and a one-directional association.
		/// </summary>
		private ExpanderGroup GetRobustnessDiagramToolGroup()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer( LocalizedFormName, "Toolbox" );

			ExpanderGroup group = new ExpanderGroup( "RobustnessDiagram" );
			group.Title = Localizer.Instance.GetLocalized( LocalizedFormName, "Toolbox", "RobustnessDiagram" );
			group.Style = ButtonListStyle.Small;

			// These actor and use-case tools are the plain UML element tools, not the lifeline
			// variants used in the sequence group.
			AddToolButton( group, localizer.Get( "Actor", true ), Resources.Actor128, UmlToolCatalog.ActorTool, Keys.C );
			AddToolButton( group, localizer.Get( "Use Case", true ), Resources.UseCase128, UmlToolCatalog.UseCaseTool, Keys.U );
			// Boundary, control and entity reuse the class icon here, and use different catalog
			// tools from the sequence group's lifelines with the same labels.
			AddToolButton( group, localizer.Get( "Boundary", true ), Resources.Class128, UmlToolCatalog.BoundaryTool, Keys.B );
			AddToolButton( group, localizer.Get( "Control", true ), Resources.Class128, UmlToolCatalog.ControlTool, Keys.O );
			AddToolButton( group, localizer.Get( "Entity", true ), Resources.Class128, UmlToolCatalog.EntityElementTool, Keys.E );

			// Only the one-directional association tool is offered for linking elements in this
			// group.
			AddToolButton( group, localizer.Get( "Association", true ), Resources.AssociationUniDir128, UmlToolCatalog.OneDirectionalAssociationTool, Keys.I );

			// The caller receives a fully populated group and owns it from here on; nothing in
			// this method keeps a reference to it.
			return group;
		}

		#endregion Diagram Tool Groups
	}
}
