/*
 * Builds the toolbox groups for four diagram kinds: entity-relationship, Data Vault, IDEF1X and
 * Chen entity-relationship. Each method follows the same path. It takes a localizer scoped to the
 * form's "Toolbox" section and creates a fresh ExpanderGroup whose identifier doubles as the key
 * for its localized title. It then sets the list style and passes one entry per tool to
 * AddToolButton: a localized label, an SVG icon decoded from embedded resource bytes, a tool
 * object from a catalog class and a keyboard key. The methods share no state of their own, so they
 * can be called in any order, and every call returns a new group with freshly decoded icons.
 */
using System.Windows.Forms;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.AppTutorial;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Svg;

namespace ElleRen
{
	public partial class MainForm : GarreTix.Controls.Base.EnhancedRibbonForm, IMainForm, IApplicationCommandProcessorProvider, ITutorialTargetContext
	{
		/// <summary>
		/// Returns a new group on each call. The label keys passed to tools.Get are literal texts
		/// such as "1 to 0..n", so editing one of them here changes which localized entry is looked
		/// up.
		/// </summary>
		private ExpanderGroup GetErdDiagramToolGroup()
		{
			// Scoping to LocalizedFormName and "Toolbox" lets every button label below be looked
			// up by its short key alone.
			SpecializedLocalizer tools = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			// The same string is both the group's identifier and, on the next line, the key of its
			// title within the "Toolbox" section. Changing one without the other leaves the group
			// without its translated title.
			ExpanderGroup navigationGroup = new ExpanderGroup("EntityRelationshipDiagram");
			navigationGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "EntityRelationshipDiagram");
			// All four groups built here use the list style.
			navigationGroup.Style = ButtonListStyle.List;

			// Each call passes label, icon, catalog tool and key in that order. This method keeps
			// no reference to the decoded icon beyond handing it to AddToolButton.
			AddToolButton(navigationGroup, tools.Get("Entity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdEntity1), ErdToolCatalog.EntityTool, Keys.E);
			AddToolButton(navigationGroup, tools.Get("Relation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), ErdToolCatalog.RelationTool, Keys.R);
			// The three "?.." entries map to the Auto relation tools of ErdToolCatalog. The
			// question marks are part of the localization key, not placeholders filled in here.
			AddToolButton(navigationGroup, tools.Get("?..1 to ?..1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1), ErdToolCatalog.AutoOneToOneRelation, Keys.O);
			AddToolButton(navigationGroup, tools.Get("?..1 to ?..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_N), ErdToolCatalog.AutoOneToManyRelation, Keys.N);
			AddToolButton(navigationGroup, tools.Get("?..n to ?..m", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_M_N), ErdToolCatalog.AutoManyToManyRelation, Keys.M);
			// From here on, each entry names a fixed cardinality on both ends. The "1 to 1" tool
			// shares the Relationship_1_1 icon with the "?..1 to ?..1" entry above, so in the list
			// only the label tells them apart.
			AddToolButton(navigationGroup, tools.Get("1 to 1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1), ErdToolCatalog.OneToOneRelationTool, Keys.A);
			AddToolButton(navigationGroup, tools.Get("1 to 0..1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_01), ErdToolCatalog.OneToZeroOrOneRelationTool, Keys.B);
			AddToolButton(navigationGroup, tools.Get("1 to 1..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1N), ErdToolCatalog.OneToOneOrMoreRelationTool, Keys.C);
			AddToolButton(navigationGroup, tools.Get("1 to 0..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_0N), ErdToolCatalog.OneToZeroOrMoreRelationTool, Keys.D);
			AddToolButton(navigationGroup, tools.Get("0..n to 0..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_0N_0N), ErdToolCatalog.ZeroOrMoreToZeroOrMoreRelationTool, Keys.F);
			AddToolButton(navigationGroup, tools.Get("1..n to 1..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1N_1N), ErdToolCatalog.OneOrMoreToOneOrMoreRelationTool, Keys.G);

			// The group holds eleven buttons when returned: the entity tool, the generic relation
			// tool, three automatic and six fixed cardinality tools.
			return navigationGroup;
		}


		/// <summary>
		/// Builds the Data Vault group from three node tools of DataVaultToolCatalog, followed by
		/// the ten relation entries of the entity-relationship group. Those ten entries are taken
		/// from ErdToolCatalog, not from a Data Vault catalog.
		/// </summary>
		private ExpanderGroup GetDataVaultDiagramToolGroup()
		{
			SpecializedLocalizer tools = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			ExpanderGroup navigationGroup = new ExpanderGroup("DataVaultDiagram");
			navigationGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "DataVaultDiagram");
			navigationGroup.Style = ButtonListStyle.List;

			// Hub, Satellite and Link all use the ErdEntity1 icon, so only their labels
			// distinguish them visually.
			AddToolButton(navigationGroup, tools.Get("Hub", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdEntity1), DataVaultToolCatalog.HubTool, Keys.H);
			AddToolButton(navigationGroup, tools.Get("Satellite", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdEntity1), DataVaultToolCatalog.SatelliteTool, Keys.S);
			AddToolButton(navigationGroup, tools.Get("Link", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdEntity1), DataVaultToolCatalog.LinkTool, Keys.L);
			// This entry and the nine after it repeat GetErdDiagramToolGroup line for line, with
			// the same keys and tools. A change to the relation set there has to be copied here to
			// keep both toolboxes alike.
			AddToolButton(navigationGroup, tools.Get("Relation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlUnspecifiedAssociation), ErdToolCatalog.RelationTool, Keys.R);
			AddToolButton(navigationGroup, tools.Get("?..1 to ?..1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1), ErdToolCatalog.AutoOneToOneRelation, Keys.O);
			AddToolButton(navigationGroup, tools.Get("?..1 to ?..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_N), ErdToolCatalog.AutoOneToManyRelation, Keys.N);
			AddToolButton(navigationGroup, tools.Get("?..n to ?..m", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_M_N), ErdToolCatalog.AutoManyToManyRelation, Keys.M);
			AddToolButton(navigationGroup, tools.Get("1 to 1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1), ErdToolCatalog.OneToOneRelationTool, Keys.A);
			AddToolButton(navigationGroup, tools.Get("1 to 0..1", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_01), ErdToolCatalog.OneToZeroOrOneRelationTool, Keys.B);
			AddToolButton(navigationGroup, tools.Get("1 to 1..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_1N), ErdToolCatalog.OneToOneOrMoreRelationTool, Keys.C);
			AddToolButton(navigationGroup, tools.Get("1 to 0..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1_0N), ErdToolCatalog.OneToZeroOrMoreRelationTool, Keys.D);
			AddToolButton(navigationGroup, tools.Get("0..n to 0..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_0N_0N), ErdToolCatalog.ZeroOrMoreToZeroOrMoreRelationTool, Keys.F);
			AddToolButton(navigationGroup, tools.Get("1..n to 1..n", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Relationship_1N_1N), ErdToolCatalog.OneOrMoreToOneOrMoreRelationTool, Keys.G);

			// The group holds fourteen buttons when returned.
			return navigationGroup;
		}

		/// <summary>
		/// Builds the IDEF1X group from ErdIdef1xToolCatalog. It holds an entity tool, a relation
		/// tool, two category tools, identifying and non-identifying variants of four
		/// cardinalities, and an optional relationship tool: thirteen buttons in all.
		/// </summary>
		private ExpanderGroup GetErdIdef1xDiagramToolGroup()
		{
			SpecializedLocalizer tools = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			ExpanderGroup navigationGroup = new ExpanderGroup("IDEF1XDiagram");
			navigationGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "IDEF1XDiagram");
			navigationGroup.Style = ButtonListStyle.List;

			// The IDEF1X entity entry uses the UmlClass icon rather than the ErdEntity1 icon of
			// the other entity tools.
			AddToolButton(navigationGroup, tools.Get("Entity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.UmlClass), ErdIdef1xToolCatalog.EntityTool, Keys.E);
			// The entry labelled "Relation" creates an identifying relationship through
			// IdentifyingRelationshipTool, and shares the GenericLine icon with the category
			// connector below.
			AddToolButton(navigationGroup, tools.Get("Relation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), ErdIdef1xToolCatalog.IdentifyingRelationshipTool, Keys.R);
			AddToolButton(navigationGroup, tools.Get("Category Connector", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), ErdIdef1xToolCatalog.CategoryConnector, Keys.N);
			AddToolButton(navigationGroup, tools.Get("Category Discriminator", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1xCategoryDiscriminator), ErdIdef1xToolCatalog.CategoryDiscriminatorTool, Keys.C);
			// The four labels without a suffix select identifying relationship tools. Their
			// non-identifying counterparts follow in the same order, each with "(Non-Identifying)"
			// appended to the label key and its own icon.
			AddToolButton(navigationGroup, tools.Get("Many to Many", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1xNnIdentifying), ErdIdef1xToolCatalog.IdentifyingManyToManyRelationshipTool, Keys.A);
			AddToolButton(navigationGroup, tools.Get("Zero, One or Many", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x1nIdentifying), ErdIdef1xToolCatalog.IdentifyingOneToManyRelationshipTool, Keys.G);
			AddToolButton(navigationGroup, tools.Get("Zero or One", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x01Identifying), ErdIdef1xToolCatalog.IdentifyingOneToZeroOrOneRelationshipTool, Keys.D);
			AddToolButton(navigationGroup, tools.Get("One or More", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x11nIdentifying), ErdIdef1xToolCatalog.IdentifyingOneToOneOrMoreRelationshipTool, Keys.F);
			AddToolButton(navigationGroup, tools.Get("Many to Many (Non-Identifying)", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1xNnNonIdentifying), ErdIdef1xToolCatalog.NonIdentifyingManyToManyRelationshipTool, Keys.A);
			AddToolButton(navigationGroup, tools.Get("Zero, One or Many (Non-Identifying)", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x1nNonIdentifying), ErdIdef1xToolCatalog.NonIdentifyingOneToManyRelationshipTool, Keys.G);
			AddToolButton(navigationGroup, tools.Get("Zero or One (Non-Identifying)", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x01NonIdentifying), ErdIdef1xToolCatalog.NonIdentifyingOneToZeroOrOneRelationshipTool, Keys.H);
			AddToolButton(navigationGroup, tools.Get("One or More (Non-Identifying)", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1x11nNonIdentifying), ErdIdef1xToolCatalog.NonIdentifyingOneToOneOrMoreRelationshipTool, Keys.I);
			// The optional relationship tool comes last, with a dedicated icon.
			AddToolButton(navigationGroup, tools.Get("Optional Relationship", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Idef1xOptional), ErdIdef1xToolCatalog.OptionalRelationshipTool, Keys.O);

			return navigationGroup;
		}

		/// <summary>
		/// Builds the Chen notation group from ErdChenToolCatalog in three runs: entity and
		/// relationship shapes first, then attribute shapes, then the connecting lines.
		/// </summary>
		private ExpanderGroup GetChenErdDiagramToolGroup()
		{
			SpecializedLocalizer tools = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");

			ExpanderGroup navigationGroup = new ExpanderGroup("ChenEntityRelationshipDiagram");
			navigationGroup.Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "ChenEntityRelationshipDiagram");
			navigationGroup.Style = ButtonListStyle.List;

			// This entry uses its own key, "Entity (Chen)", separate from the "Entity" key of the
			// other groups, so the two can be localized independently.
			AddToolButton(navigationGroup, tools.Get("Entity (Chen)", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenEntity), ErdChenToolCatalog.StandardEntityTool, Keys.E);
			AddToolButton(navigationGroup, tools.Get("Weak Entity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenWeakEntity), ErdChenToolCatalog.WeakEntityTool, Keys.W);
			AddToolButton(navigationGroup, tools.Get("Relationship", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenRelationship), ErdChenToolCatalog.StandardRelationshipTool, Keys.R);
			AddToolButton(navigationGroup, tools.Get("Weak Relationship", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenWeakRelationship), ErdChenToolCatalog.WeakRelationshipTool, Keys.I);
			// The associative entity entry is backed by AssociativeEntityRelationshipTool, a
			// relationship tool, although its label and icon name an entity.
			AddToolButton(navigationGroup, tools.Get("Associative Entity", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenAssociativeEntity), ErdChenToolCatalog.AssociativeEntityRelationshipTool, Keys.S);
			AddToolButton(navigationGroup, tools.Get("Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenAttribute), ErdChenToolCatalog.StandardAttributeTool, Keys.A);
			AddToolButton(navigationGroup, tools.Get("Key Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenKeyAttribute), ErdChenToolCatalog.KeyAttributeTool, Keys.K);
			// The weak key attribute reuses the plain ErdChenAttribute icon, so in the list it
			// looks like the standard attribute entry two lines above.
			AddToolButton(navigationGroup, tools.Get("Weak Key Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenAttribute), ErdChenToolCatalog.WeakKeyAttributeTool, Keys.E);
			AddToolButton(navigationGroup, tools.Get("Derived Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenDerivedAttribute), ErdChenToolCatalog.DerivedAttributeTool, Keys.D);
			AddToolButton(navigationGroup, tools.Get("Multivalue Attribute", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenMultivalueAttriburte), ErdChenToolCatalog.MultiValueAttributeTool, Keys.M);
			// The attribute connector, standard participation and total participation entries all
			// use the GenericLine icon; only optional participation has a dedicated one. The
			// "AttributeConnector" key is written without a space, and the localization entry is
			// found only under that exact spelling.
			AddToolButton(navigationGroup, tools.Get("AttributeConnector", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), ErdChenToolCatalog.AttributeConnectorTool, Keys.O);
			AddToolButton(navigationGroup, tools.Get("Participation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), ErdChenToolCatalog.StandardParticipationTool, Keys.P);
			AddToolButton(navigationGroup, tools.Get("Optional Participation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.ErdChenOptionalParticipation), ErdChenToolCatalog.OptionalParticipationTool, Keys.O);
			AddToolButton(navigationGroup, tools.Get("Total Participation", true), SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.GenericLine), ErdChenToolCatalog.TotalParticipationTool, Keys.T);

			// The group holds fourteen buttons when returned.
			return navigationGroup;
		}
	}
}
