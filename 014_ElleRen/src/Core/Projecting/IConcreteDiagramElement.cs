/*
 * Declares the contract for an element placed on a diagram, which links to an IModelElement
 * through ModelElement. Besides what its base interfaces bring, it covers geometry (bounds,
 * rotation, transform matrices, perimeter positions), nesting and attached parts, relationships,
 * fields and labels, drawing, hit-testing, grip handling, drag-and-drop and XML persistence.
 * Relationships, Labels, AttachedParts and NestedElements are read-only lists. Methods elsewhere
 * in the interface change them: AddRelationship, RegisterLabel, the attached-part pair and the
 * nested-element pair. Many members come as overload pairs, one taking an IConcreteDiagramElement
 * and one taking an IModelElement.
 */
using System;
using System.Collections.ObjectModel;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Searching;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.Projecting
{
	/// <summary>
	/// IIdentifiableProjectItem brings Uid, CreationDate, TypeName and reference registration.
	/// INamedItem comes both through that interface and through IDocumentable, and C# merges it
	/// into one interface, so an implementation satisfies its members once.
	/// </summary>
	public interface IConcreteDiagramElement : IIdentifiableProjectItem, Core.Commands.Mementos.IMultiMementoOriginator, IStereotypableElement, ElleRen.Core.DiagramItems.Stereotyping.IStereotypable, IOrderableItem, IStyleable, Synchro.Synchronization.IChangeNotifiable, ISynchronizable, IDocumentable
	{
		int OrderIndex {get; set;}

		void NormalizeAfterBoundsChange();
		bool IsNestableToNonContainers {get;}
		string UniqueInstanceId {get; set;}
		bool IsComplicated {get;}
		SizeF Size {get; set;}
		bool IsPositionLocked {get; set;}
		/// <summary>
		/// IReadOnlyList has no Add or Remove, so through this interface the list changes only via
		/// AddRelationship and RemoveRelationship.
		/// </summary>
		System.Collections.Generic.IReadOnlyList<ElleRen.Core.DiagramItems.Concrete.ConcreteRelation> Relationships {get;}
		bool IsDynamicGroup {get;}
		System.Collections.Generic.IReadOnlyList<IConcreteDiagramElement> ParentGroups {get;}
		/// <summary>
		/// The overloads test a candidate group against either a diagram element or a bare model
		/// element; IsDynamicGroupAllowed instead takes the container as its argument.
		/// </summary>
		bool CanBeUsedAsDynamicGroupFor(IConcreteDiagramElement element);
		bool CanBeUsedAsDynamicGroupFor(IModelElement modelElement);
		bool IsDynamicGroupAllowed(IConcreteDiagramElement container);
		bool CanBeSelectedTogetherWithOthers();
      /// <summary>
      /// The type is the concrete class ConcreteDiagramElementBase rather than an interface, and it
      /// has a setter, so every implementation and caller depends on that class.
      /// </summary>
      ConcreteDiagramElementBase BaseElement {get; set;}
		/// <summary>The element itself, as its handle (ConcreteDiagramElementBase) names it.</summary>
		IConcreteDiagramElement Specification { get; }
		/// <summary>
		/// RegisterLabel adds a single ElementLabel, and the interface declares no matching remove
		/// method.
		/// </summary>
		IReadOnlyList<ElementLabel> Labels { get; }
		CalculatedLayoutManager CalculatedLayoutManager {get;}
		void InitializeLabels();
		bool IsTemporary {get; set;}
		/// <summary>
		/// Returns a mutable List for a rectangle and a fullContainment flag, whereas the Fields
		/// property further down gives every field as an IEnumerable.
		/// </summary>
		System.Collections.Generic.List<ElleRen.Core.DiagramItems.Fields.ConcreteField> GetFields(RectangleF insideBounds, bool fullContainment);
		bool DefaultShowFields {get;}
		/// <summary>
		/// LayoutSuspended has a public setter, so suspension state can also be changed without
		/// this pair; ResumeLayoutWithoutUpdating is a separate, parameterless resume method.
		/// </summary>
		void SuspendLayout();
		void ResumeLayout(bool updateLayout);
		void AddAttachedPart(IConcreteDiagramElement item);
		void RegenerateIid();
		void RegenerateUniqueInstanceId();
		void AddChildrenToDiagram(Diagram diagram);
		/// <summary>
		/// Optional parameter values such as suppressLayoutChanges = false are taken from the
		/// static type at the call site. Calls made through this interface therefore use the
		/// defaults written here, even if an implementing class declares different ones.
		/// </summary>
		void AddNestedElement(IConcreteDiagramElement item, bool suppressLayoutChanges = false);
		void AddReferences();
      void AddRelationship(ConcreteRelation concreteRelation);
		void AddToParent();
		PointF AdjustBorderPoint(PointF point);
		bool AllowContainerAutoInflate { get; }
		bool AllowContainerChange { get; }
		Type[] AllowedContainers { get; }
		ReadOnlyCollection<Type> AllowedNestedItems { get; }
		bool AllowSnapLinesForNestedSiblings { get; }
		void ApplyBoundsConstraints();
		bool AreEmptyCompartmentsDisplayed { get; }
		bool CanBeMoved(float moveX, float moveY);
		bool AreFieldsDisplayed { get; }
		bool AreFieldTaggedValuesDisplayed { get; }
		bool AreSpecialIndicatorsDisplayed { get; }
		bool AreStereotypesDisplayed { get; }
		bool AreTaggedValuesDisplayed { get; }
		/// <summary>
		/// Changed through AddAttachedPart and RemoveAttachedPart; BindAttachedParts works per
		/// Diagram.
		/// </summary>
		IReadOnlyList<IConcreteDiagramElement> AttachedParts { get; }
		void BindReference(IConcreteDiagramElement item);
		RectangleF Bounds { get; set; }
		bool CanBeConnectedWith(IConcreteDiagramElement item);
		List<IModelElement> GetAllReferencedElements();
		bool CanBeUsedAsContainerFor(IConcreteDiagramElement element);
		bool CanBeUsedAsContainerFor(IModelElement modelElement);
		void DrawCustomProperty(DiagramDrawer drawer, DrawingParameters param, Rectangle bounds, string fieldName, bool isVertical = false);
		bool ConnectWith(IConcreteDiagramElement item);
		IConcreteDiagramElement Container { get; set; }
		/// <summary>
		/// Hit tests take integer Point values, while IsFreePositionOnBorder, IsInContainerMainArea
		/// and the transform helpers use PointF. There is no implicit PointF-to-Point conversion,
		/// so callers must round or truncate, for example with Point.Round or Point.Truncate.
		/// </summary>
		bool ContainsPoint(Point point, bool ignoreLabels);
		bool ContainsPointOnBackground(Point point);
		void CopyPropertiesTo(IConcreteDiagramElement target);
		/// <summary>
		/// Receives both pointer positions and a LocationSizeMemento and returns an ItemGrip;
		/// RotateTo takes the same memento, GridSettings and ChangeBoundsSettings trio.
		/// </summary>
		ItemGrip DoGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, Commands.Mementos.LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings);
		void Draw(DiagramDrawer drawer, DrawingParameters param);
		void DrawCompartment(int index, DiagramDrawer drawer, DrawingParameters param, Rectangle bounds);
		void DrawName(DiagramDrawer drawer, DrawingParameters param, RectangleF? bounds);
		void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param, bool isVertical = false);
		void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param, Rectangle screenBounds);
		void OnParentDiagramChanged(Diagram parentDiagram);
		void DrawTaggedValues(DiagramDrawer drawer, DrawingParameters param, bool isVertical = false);
		DiagramNavigableField EditNextField(IElementEditor diagramControl, DiagramNavigableField editedField, bool reverseOrder, bool nextSection);
		string FullName { get; }
		List<IConcreteDiagramElement> GetAllConnectedElements();
		List<IConcreteDiagramElement> GetAllContainers();
		HashSet<IConcreteDiagramElement> GetAllChangeAffectedItems(HashSet<IConcreteDiagramElement> evaluatedElements);
		List<IConcreteDiagramElement> GetAllIngoingElements();
		List<IConcreteDiagramElement> GetAllNestedItemsRecursive(bool order);
		List<IConcreteDiagramElement> GetAllOutgoingElements();
		/// <summary>
		/// Both auto-size methods share one parameter list and defaults (includeNested true,
		/// maxWidth 0, useCurrentSizeAsDefault false); the first returns a RectangleF, the second
		/// an AutoSizeInfo.
		/// </summary>
		RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false);
		ElleRen.Core.DiagramItems.AutoSizeInfo GetAdvancedAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false);
		IConcreteDiagramElement GetConnectedElement();
		RectangleF GetContainerNestingArea();
		RectangleF GetDefaultBounds();
		DiagramNavigableField GetDefaultField();
		string GetDescribedName();
		string GetDisplayedName();
		DiagramNavigableField GetField(ElleRen.Core.Projecting.Fields.IElementField field);
		DiagramNavigableField GetField(string fieldName, int fieldIndex);
		DiagramNavigableField GetFieldAt(Point location);
		ElleRen.Core.Commands.Mementos.LocationSizeMemento GetFullLayoutMemento(ItemGrip grip);
		List<PlacedItemGrip> GetCustomGrips();
		ElleRen.Core.DiagramRendering.Grips.ItemGrip GetGripTypeAt(PointF location);
		PlacedItemGrip GetHotArea(Point location);
		/// <summary>
		/// Matrix, like the GraphicsPath returned by GetOutlinePath, is an IDisposable GDI+
		/// wrapper.
		/// </summary>
		Matrix GetInvertedTransformMatrix();
		Matrix GetInvertedTransformMatrix(DiagramDrawer drawer);
		void InvalidateOutlineBounds();
		void OnPreferedBoundsChanged();
		void OnBoundsChanged(RectangleF previousBounds);
		void OnLayoutInvalidated();
		void OnNestedElementAdded(IConcreteDiagramElement item);
		void OnNestedElementRemoved(IConcreteDiagramElement item);
		void OnContainerChanged(IConcreteDiagramElement oldContainer);
		ElleRen.Core.Commands.Mementos.LocationSizeMemento GetLayoutMemento(ItemGrip grip);
		DiagramNavigableField GetNameField();
		IConcreteDiagramElement GetNestedElementAt(Point location, IConcreteDiagramElement activeElement);
		IConcreteDiagramElement GetNestedElementAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements);
		IConcreteDiagramElement GetNestedElementByLocation(Point location);
		IConcreteDiagramElement GetNestedElementOnBackgroundAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements);
		List<IConcreteDiagramElement> GetNestedElementsAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements);
		List<IConcreteDiagramElement> GetNestedElementsOnBackgroundAt(Point location, IEnumerable<IConcreteDiagramElement> activeElements);
		GraphicsPath GetOutlinePath();
		/// <summary>
		/// Perimeter positions are doubles. GetPointOnBorder maps one back to an integer Point,
		/// while GetPerpendicularPoint returns a PointF at an int distance.
		/// </summary>
		double GetPerimeterPosition(PointF point);
		double GetPerimeterPosition(PointF point1, PointF point2);
		double GetPerimeterPosition(PointF point1, PointF point2, bool onlyStraightLine);
		Point GetPointOnBorder(double perimeterPosition);
		Point GetPointOnBorder(double perimeterPosition, double absolutePosition);
		IConcreteDiagramElement GetRootContainer();
		/// <summary>
		/// The out parameter makes C# require every implementation to assign substitutedGrip before
		/// returning normally.
		/// </summary>
		IConcreteDiagramElement GetSubstitute(ItemGrip itemGrip, out ItemGrip substitutedGrip);
		Matrix GetTransformMatrix();
		Matrix GetTransformMatrix(DiagramDrawer drawer);
		Matrix GetTransformMatrixWithinGroup();
		bool HasModel {get;}
		bool HasAnyBindableReferenceOf(string id);
		bool HasMissingRelationships();
		/// <summary>
		/// Iid has no setter here, so through this interface it changes only via RegenerateIid;
		/// UniqueInstanceId can be set directly or regenerated.
		/// </summary>
		string Iid { get; }
		string VersionedEntityIid { get; }
		bool HasNestedElements { get; }
		bool HasNestedNonBorderElements { get; }
		ProjectImage Image{get; set;}
		void InitializeLists();
		bool IntersectsWith(RectangleF bounds, bool includingLabels = true);
		void InvalidateLayout();
		void UpdateRelativeLocationsOfNestedItems();
		PointF InverseTransformPoint(PointF point);
		bool IsAllowedMoving();
      bool IsAllowedDelete();
		bool IsConnected();
		bool IsConnectedWith(IConcreteDiagramElement item);
		bool IsContainer { get; }
		bool IsContainerAllowed(IConcreteDiagramElement container);
      string GetTextDefinition();
      bool IsCustomIdDisplayed { get; }
      bool IsDisplayed(object field);
		/// <summary>
		/// IsEqual is separate from Equals. The HashSet parameters of GetAllChangeAffectedItems and
		/// UpdateRelationsAfterBoundsChanged use the default comparer unless their creator supplies
		/// another, and that comparer calls Equals and GetHashCode, never IsEqual.
		/// </summary>
		bool IsEqual(IConcreteDiagramElement item);
		bool IsFilteredOut { get; set; }
		bool IsFreePositionOnBorder(PointF location);
		bool IsInContainerMainArea(PointF location);
		bool IsNameDisplayed { get; }
		bool IsParentNameDisplayed { get; }
		bool IsPlaceholder { get; set; }
		bool IsRotationSupported { get; }
		DiagramLayer Layer {get; set;}
		bool LayoutInvalidated {get;}
		bool LayoutSuspended {get; set;}
		PointF Location {get; set;}
		RectangleF NameBounds { get; }
		/// <summary>
		/// Changed through AddNestedElement and RemoveNestedElement, each with an optional
		/// suppressLayoutChanges flag, or through RemoveNestedItem, which has no flag.
		/// </summary>
		IReadOnlyList<IConcreteDiagramElement> NestedElements { get; }
		/// <summary>The nested elements, by their older name.</summary>
		IReadOnlyList<IConcreteDiagramElement> NestedItems { get; }
		RectangleF OutlineBounds { get; }
		Diagram ParentDiagram {get; set;}
		RectangleF PreferredBounds {get; set;}
		PresentationStyle PresentationStyle { get; set; }
		void RefreshLayout();
		void RefreshLayoutIfNeeded();
		PointF RelativeLocation { get; set; }
		void RemoveAttachedPart(IConcreteDiagramElement item);
		void RemoveFromParent();
		void RemoveChildrenFromDiagram(Diagram diagram);
		void RemoveNestedElement(IConcreteDiagramElement item, bool suppressLayoutChanges = false);
		/// <summary>RemoveNestedElement by its older name.</summary>
		void RemoveNestedItem(IConcreteDiagramElement item);
		void RemoveReferences();
		void RemoveRelationship(ConcreteRelation concreteRelation);
		float RotationAngle {get; set;}
		PointF AbsoluteRotationCenter { get; }
		PointF RelativeRotationCenter { get; set; }
		PointF RelativeScaledRotationCenter {get;}
		SearchInfo Search(SearchRequest request);
		List<IConcreteDiagramElement> SelectAllowedElementsForNesting(IEnumerable<IConcreteDiagramElement> elements);
		RectangleF SelectionBounds {get;}
		RectangleF SelectionBoundsAfterRotation {get;}
		/// <summary>
		/// Only this method can pass suppressDependantChanges; the Container setter takes no such
		/// flag.
		/// </summary>
		void SetContainer(IConcreteDiagramElement value, bool suppressDependantChanges = false);
		void SetDefaultSize();
		/// <summary>
		/// Returns a bool and hands back a BasicMemento through the out parameter, which every
		/// implementation must assign; SetObjectField takes an object value and has no such out
		/// parameter.
		/// </summary>
		bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento);
		/// <summary>
		/// The constraint limits T to Memento or its subclasses, so a GroupMemento over any other
		/// type will not compile here.
		/// </summary>
		void SetGroupMemento<T>(GroupMemento<T> memento) where T: Memento;
		bool SetObjectField(DiagramNavigableField field, object newValue);
		/// <summary>
		/// These Show properties are bool?, so each can be null as well as true or false. Casting a
		/// null value straight to bool throws InvalidOperationException, so readers must handle
		/// null, for example with GetValueOrDefault or ??.
		/// </summary>
		bool? ShowCustomId { get; set; }
		bool? ShowEmptyCompartments {get; set;}
		bool? ShowFieldTaggedValues { get; set; }
		bool? ShowFields { get; set; }
		bool? ShowName { get; set; }
		bool? OverridenShowName { get; }
		NameStyle NameStyle { get; set; }
		bool? ShowParentName { get; set; }
		bool? ShowSpecialIndicators { get; set; }
		bool? ShowStereotypes { get; set; }
		bool? ShowTaggedValues { get; set; }
		/// <summary>
		/// Every class already has a public ToString from object, so this member does not force an
		/// implementation to override it.
		/// </summary>
		string ToString();
		PointF TransformPoint(PointF point);
		/// <summary>
		/// When only the element list and project are passed, reuseExistingModel is false and
		/// originalIds is null. The dictionary, when given, is keyed by IModelElement.
		/// </summary>
		void UpdateAfterDeserialization(IReadOnlyList<IConcreteDiagramElement> elements, Project project, bool reuseExistingModel = false, IReadOnlyDictionary<IModelElement, string> originalIds = null);
		void UpdateItemId(Project project, bool newIfExists);
		void UpdateLocationByContainer(PointF containerLocation);
		void UpdateNestedItemsLocation();
		void UpdateRelationsAfterBoundsChanged(HashSet<IConcreteDiagramElement> elements, HashSet<ConcreteRelation> updated, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSSate);
		void UpdateRelationshipsLockedToFields();
		void UpdateRelativeLocation(PointF containerLocation);
      IModelElement ModelElement { get; set; }
		IModelElement OwnerRepresentative { get; }
		void BindAttachedParts(Diagram diagram);
		List<FirmlyConnectedElementInfo> GetFirmlyConnectedElements(bool includeNested = false);
		ContainerLayout ContainerLayout { get; set; }
		ElementDockStyle DockStyle { get; set; }
		ElementAnchorStyles AnchorStyle { get; set; }
		bool AllowNearRelationshipEndsVertically { get; }
		bool AllowNearRelationshipEndsHorizontally { get; }
		void RegisterLabel(ElementLabel elementLabel);
		PointF GetPerpendicularPoint(double perimeterPosition, int distance);
		void ResumeLayoutWithoutUpdating();
		List<SnapPoint> GetSnapPoints();
		/// <summary>
		/// Both pages are plain strings, and DrawNestedElements takes a containerPage that defaults
		/// to null.
		/// </summary>
		string ActiveContainerPage { get; set; }
		string ContainerPage {get; set;}
		/// <summary>
		/// action defaults to ItemGripAction.Primary, bound at the call site like every optional
		/// value in this interface.
		/// </summary>
		GarreTix.Common.Commands.Command GetGripCommand(CanvasProcessor canvasProcessor, ItemGrip grip, ItemGripAction action = ItemGripAction.Primary);
		void DrawNestedElements(DiagramDrawer drawer, DrawingParameters param, string containerPage = null);
		IEnumerable<ConcreteField> Fields { get; }
		bool IsNestedIn(IConcreteDiagramElement obj);
		ConcreteField ConfirmField(IElementField field);
		void PerformLayout();
		/// <summary>
		/// Persistence uses two paths. Details are written with SimXmlWriter and read back from a
		/// SimXmlReader plus an XElement. Layout is written with XmlTextWriter, where both save
		/// methods return a bool, and loaded from an XElement alone.
		/// </summary>
		void SaveDetails(SimXmlWriter xw);
		void SetDetailsFromXElement(SimXmlReader reader, XElement elem);
		void LoadItemDetails(SimXmlReader reader, XElement elem);
		bool SaveLayout(XmlTextWriter xw);
		bool SaveLayoutAttributes(XmlTextWriter xw);
		void LoadLayout(XElement elem);
		/// <summary>
		/// position defaults to default(PointF), which is (0, 0), so an omitted position cannot be
		/// told apart from the origin. The Drop and CanBe...Dropped methods share these optional
		/// parameters.
		/// </summary>
		DropElementResult DropDiagramToThisElement(Diagram diagram, string name = null, bool insideContainerArea = false, PointF position = default);
		DropElementResult DropElementToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default);
		DropElementResult DropElementToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default);
		bool CanBeElementDroppedToThisElement(IConcreteDiagramElement element, string name = null, bool insideContainerArea = false, PointF position = default);
		bool CanBeElementDroppedToThisElement(IModelElement element, string name = null, bool insideContainerArea = false, PointF position = default);
		bool CanBeDiagramDroppedToThisElement(Diagram diagram, string name = null, bool insideContainerArea = false, PointF position = default);
		/// <summary>
		/// Takes any object with an optional ItemGrip, defaulting to null, and an optional name;
		/// CanBeObjectDroppedToThisElement mirrors it.
		/// </summary>
		DropElementResult DropObjectToThisElement(object obj, ItemGrip overArea = null, string name = null);
		bool CanBeObjectDroppedToThisElement(object obj, ItemGrip overArea = null, string name = null);
		string GetActionNameForRepresentingElementSetting(IConcreteDiagramElement element);
		string GetActionNameForRepresentingElementSetting(IModelElement element);
		IConcreteDiagramElement GetContainerSubstitute(IEnumerable<IConcreteDiagramElement> elementsToContainer);
		Type GetModelElementType();
		string GetIconKey();
		GarreTix.Common.Commands.Command GetDefaultInsertUpAction(ICommonToolSettings toolSettings);
		GarreTix.Common.Commands.Command GetDefaultInsertDownAction(ICommonToolSettings toolSettings);
		bool HasCustomDefaultInsertUpAction();
		bool HasCustomDefaultInsertDownAction();
		void DrawHeader(DiagramDrawer drawer, RectangleF visibleArea);
		bool IsNameVisible(RectangleF visibleArea);
		bool IsPinnableHeaderVisible(RectangleF visibleArea);
		Orientation GetNestedRegionsOrientation();
		bool IsConditionFulfilled(string condition);
		void RotateTo(float angle, ElleRen.Core.Commands.Mementos.LocationSizeMemento memento, GridSettings gridSettings, ChangeBoundsSettings settings);
		void UpdateBoundsWithinGroup(RectangleF originalGroupBounds, RectangleF itemOriginalBounds, RectangleF itemOriginalPreferredBounds, RectangleF newBounds);
		void ConfirmNestedElementOrder();
		bool IsAnyRotation();
		bool IsAllowedToResize(GripType grip);
		/// <summary>
		/// NotifyGroupBoundsChanged and ChangeBoundsOnUserAction share the signature (RectangleF,
		/// bool isFinalPosition), while UpdateBoundsWithinGroup takes the original group, item and
		/// preferred bounds along with the new bounds.
		/// </summary>
		void NotifyGroupBoundsChanged(RectangleF newBounds, bool isFinalPosition);
		float Width { get; }
		float Height { get; }
		void ChangeBoundsOnUserAction(RectangleF newBounds, bool isFinalPosition);
		/// <summary>
		/// Returns a Command, like GetGripCommand and the two default insert-action getters;
		/// HasCustomDefaultInsertUpAction and HasCustomDefaultInsertDownAction are separate bool
		/// checks.
		/// </summary>
		GarreTix.Common.Commands.Command GetDiagramSpecificDropActionCommand(Diagram diagram, PointF location);
		bool IsExcludedFromContainerBoundsCalculation();
		IEnumerable<ReferencedArea> GetReferencedAreas();
      void OnCreated();
   }
}
