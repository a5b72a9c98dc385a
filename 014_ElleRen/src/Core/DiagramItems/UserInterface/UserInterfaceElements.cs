// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.UserInterface;

    /// <summary>
    /// Mock-up element reporting the type name "container-ui-object". It derives from
    /// SimpleUIObject over the general ConcreteDiagramElement, and it builds no diagram element of
    /// its own.
    /// </summary>
    [Serializable]
    public class GeneralContainerUIObject : SimpleUIObject<global::ElleRen.Core.Projecting.ConcreteDiagramElement>
    {
        /// <summary>
        /// Public constant, so code can compare against this type name without an instance;
        /// TypeName returns the same text.
        /// </summary>
        public const string ElementTypeName = "container-ui-object";

        public override string TypeName => ElementTypeName;

        protected GeneralContainerUIObject() { }

        public GeneralContainerUIObject(Project project, string name) : base(project, name) { }

        public GeneralContainerUIObject(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns null for any bounds, so a caller that places this element on a diagram gets no
        /// diagram element back and has to handle null.
        /// </summary>
        public override global::ElleRen.Core.Projecting.ConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => null;
    }

    /// <summary>
    /// Mock-up element with the type name "simple-ui-object", typed over the general
    /// ConcreteDiagramElement. It cannot be placed on a diagram through CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class GeneralUIObject : SimpleUIObject<global::ElleRen.Core.Projecting.ConcreteDiagramElement>
    {
        public const string ElementTypeName = "simple-ui-object";

        public override string TypeName => ElementTypeName;

        protected GeneralUIObject() { }

        public GeneralUIObject(Project project, string name) : base(project, name) { }

        public GeneralUIObject(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Every call throws NotSupportedException, so code that creates diagram elements
        /// generically must keep this type away from that call or catch the exception.
        /// </summary>
        public override global::ElleRen.Core.Projecting.ConcreteDiagramElement CreateTypedDiagramElement(RectangleF bounds) => throw new NotSupportedException();
    }

    /// <summary>
    /// Button mock-up that adds no settings to the inherited ones and creates a ConcreteButton as
    /// its diagram element.
    /// </summary>
    [Serializable]
    public class UIButton : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButton>
    {
        public const string ElementTypeName = "ui-button";

        public override string TypeName => ElementTypeName;

        protected UIButton() { }

        public UIButton(Project project, string name) : base(project, name) { }

        public UIButton(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The new diagram element is handed this model element and the bounds, so it stands at
        /// that place and is tied to this button.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButton CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButton(this, bounds);
    }

    /// <summary>
    /// Button group mock-up, drawn by ConcreteButtonGroup; it stores nothing beyond the inherited
    /// settings.
    /// </summary>
    [Serializable]
    public class UIButtonGroup : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonGroup>
    {
        public const string ElementTypeName = "ui-button-group";

        public override string TypeName => ElementTypeName;

        protected UIButtonGroup() { }

        public UIButtonGroup(Project project, string name) : base(project, name) { }

        public UIButtonGroup(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonGroup CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonGroup(this, bounds);
    }

    /// <summary>
    /// Diagram element of a button group. Its typed constructors accept only a UIButtonGroup as
    /// model element and pass it, with the bounds when given, on to ConcreteUIObject.
    /// </summary>
    [Serializable]
    public class ConcreteButtonGroup : ConcreteUIObject
    {
        protected ConcreteButtonGroup() { }

        public ConcreteButtonGroup(global::ElleRen.Core.DiagramItems.UserInterface.UIButtonGroup item) : base(item) { }

        public ConcreteButtonGroup(global::ElleRen.Core.DiagramItems.UserInterface.UIButtonGroup item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// The override is empty, so this element adds nothing in its own drawing step.
        /// </summary>
        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Button panel mock-up paired with ConcreteButtonPanel, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UIButtonPanel : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonPanel>
    {
        public const string ElementTypeName = "ui-button-panel";

        public override string TypeName => ElementTypeName;

        protected UIButtonPanel() { }

        public UIButtonPanel(Project project, string name) : base(project, name) { }

        public UIButtonPanel(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonPanel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteButtonPanel(this, bounds);
    }

    /// <summary>
    /// Diagram element of a button panel; only a UIButtonPanel can be passed as its model element.
    /// </summary>
    [Serializable]
    public class ConcreteButtonPanel : ConcreteUIObject
    {
        protected ConcreteButtonPanel() { }

        public ConcreteButtonPanel(global::ElleRen.Core.DiagramItems.UserInterface.UIButtonPanel item) : base(item) { }

        public ConcreteButtonPanel(global::ElleRen.Core.DiagramItems.UserInterface.UIButtonPanel item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Empty override: nothing is drawn in this element's own step.
        /// </summary>
        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Calendar mock-up paired with ConcreteCalendar; it saves and loads only what SimpleUIObject
    /// does.
    /// </summary>
    [Serializable]
    public class UICalendar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCalendar>
    {
        public const string ElementTypeName = "ui-calendar";

        public override string TypeName => ElementTypeName;

        protected UICalendar() { }

        public UICalendar(Project project, string name) : base(project, name) { }

        public UICalendar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCalendar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCalendar(this, bounds);
    }

    /// <summary>
    /// Diagram element of a calendar, created by UICalendar.CreateTypedDiagramElement with the
    /// bounds that call is given.
    /// </summary>
    [Serializable]
    public class ConcreteCalendar : ConcreteUIObject
    {
        protected ConcreteCalendar() { }

        public ConcreteCalendar(global::ElleRen.Core.DiagramItems.UserInterface.UICalendar item) : base(item) { }

        public ConcreteCalendar(global::ElleRen.Core.DiagramItems.UserInterface.UICalendar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Check box mock-up with one setting, CheckState. It is written after the inherited details in
    /// a ui-check-box element and read back from that element.
    /// </summary>
    [Serializable]
    public class UICheckBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckBox>
    {
        public const string ElementTypeName = "ui-check-box";

        public override string TypeName => ElementTypeName;

        protected UICheckBox() { }

        /// <summary>
        /// Kept on the model element rather than on a diagram element, and saved under the name
        /// "state".
        /// </summary>
        public UICheckState CheckState { get; set; }

        public UICheckBox(Project project, string name) : base(project, name) { }

        public UICheckBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckBox(this, bounds);

        /// <summary>Writes the mock-up's settings, then the check state.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // The base writes first, so the inherited details come before the ui-check-box
            // element.
            ElementDetails.Save(xw, "ui-check-box", ("state", CheckState));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Reads "state" of "ui-check-box", the same names SaveDetail uses. Renaming one side
            // alone would leave every loaded check box at its current state.
            CheckState = Parsers.ParseEnum(ElementDetails.Get(elem, "ui-check-box", "state"), CheckState);
        }
    }

    /// <summary>
    /// Checked list mock-up with the type name "ui-checked-list", paired with
    /// ConcreteCheckedListBox; it adds no settings.
    /// </summary>
    [Serializable]
    public class UICheckedListBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckedListBox>
    {
        public const string ElementTypeName = "ui-checked-list";

        public override string TypeName => ElementTypeName;

        protected UICheckedListBox() { }

        public UICheckedListBox(Project project, string name) : base(project, name) { }

        public UICheckedListBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckedListBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteCheckedListBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a checked list; its constructors take a UICheckedListBox and hand it to
    /// ConcreteUIObject.
    /// </summary>
    [Serializable]
    public class ConcreteCheckedListBox : ConcreteUIObject
    {
        protected ConcreteCheckedListBox() { }

        public ConcreteCheckedListBox(global::ElleRen.Core.DiagramItems.UserInterface.UICheckedListBox item) : base(item) { }

        public ConcreteCheckedListBox(global::ElleRen.Core.DiagramItems.UserInterface.UICheckedListBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Field list mock-up that shows the attributes of a classifier. It keeps the classifier's id
    /// and resolves the object only when Model is read.
    /// </summary>
    [Serializable]
    public class UIFieldList : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteFieldList>
    {
        public const string ElementTypeName = "ui-field-list";

        public override string TypeName => ElementTypeName;

        protected UIFieldList() { }

        /// <summary>The classifier whose attributes the field list shows.</summary>
        public global::ElleRen.Core.DiagramItems.Fields.IElementWithAttributes Model { get => ElementDetails.Resolve(Project, ref model, modelRef); set => modelRef = (model = value)?.Uid; }

        /// <summary>
        /// Cache of the resolved classifier. Model passes it by ref to ElementDetails.Resolve
        /// together with modelRef, and the setter and the load keep the two in step.
        /// </summary>
        private global::ElleRen.Core.DiagramItems.Fields.IElementWithAttributes model;

        /// <summary>The id of the classifier, which the project file keeps.</summary>
        private string modelRef;

        public UIFieldList(Project project, string name) : base(project, name) { }

        public UIFieldList(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteFieldList CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteFieldList(this, bounds);

        /// <summary>Writes the mock-up's settings, then the id of the classifier that the list shows.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // Writes the stored id rather than reading Model, so saving does not need the
            // classifier resolved. An id read from the file is written back unchanged when Model
            // was never set.
            ElementDetails.Save(xw, "ui-field-list", ("model", modelRef));
        }

        /// <summary>Reads what SaveDetail wrote; Model finds the classifier when it is first read.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Takes whatever id ElementDetails.Get finds under ui-field-list, replacing the one
            // held before.
            modelRef = ElementDetails.Get(elem, "ui-field-list", "model");
            // Clearing the cache makes the next read of Model resolve the id just loaded instead
            // of returning a classifier cached for the previous id.
            model = null;
        }
    }

    /// <summary>
    /// Diagram element of a field list; only a UIFieldList can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteFieldList : ConcreteUIObject
    {
        protected ConcreteFieldList() { }

        public ConcreteFieldList(global::ElleRen.Core.DiagramItems.UserInterface.UIFieldList item) : base(item) { }

        public ConcreteFieldList(global::ElleRen.Core.DiagramItems.UserInterface.UIFieldList item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Grid mock-up whose columns and classifier are saved in a ui-grid element. The classifier is
    /// held as an id and resolved when Model is read, as in UIFieldList.
    /// </summary>
    [Serializable]
    public class UIGrid : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGrid>
    {
        public const string ElementTypeName = "ui-grid";

        public override string TypeName => ElementTypeName;

        protected UIGrid() { }

        /// <summary>
        /// Replaced as a whole on load, and only each column's Name is written to the file.
        /// </summary>
        public System.Collections.Generic.List<UIGridColumn> Columns { get; set; } = new System.Collections.Generic.List<UIGridColumn>();

        /// <summary>The classifier whose attributes the grid's columns show.</summary>
        public global::ElleRen.Core.DiagramItems.Fields.IElementWithAnyAttributes Model { get => ElementDetails.Resolve(Project, ref model, modelRef); set => modelRef = (model = value)?.Uid; }

        /// <summary>
        /// Cache of the resolved classifier, filled through ElementDetails.Resolve from modelRef
        /// and cleared on load.
        /// </summary>
        private global::ElleRen.Core.DiagramItems.Fields.IElementWithAnyAttributes model;

        /// <summary>The id of the classifier, which the project file keeps.</summary>
        private string modelRef;

        public UIGrid(Project project, string name) : base(project, name) { }

        public UIGrid(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGrid CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGrid(this, bounds);

        /// <summary>Writes the mock-up's settings, then the id of the classifier that the grid shows and the columns' names.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            xw.WriteStartElement("ui-grid");
            // The model attribute is written only when an id is set, so a grid without a
            // classifier saves no model attribute.
            if (modelRef != null)
                xw.WriteAttributeString("model", modelRef);
            // Columns go out as column children with a text attribute each. A column named Price
            // becomes one column element with text Price, and a null name is written as an empty
            // text.
            UITextList.Save(xw, "column", Columns.Select(x => x.Name));
            xw.WriteEndElement();
        }

        /// <summary>Reads what SaveDetail wrote; Model finds the classifier when it is first read.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            XElement grid = elem.Element("ui-grid");
            // A file without ui-grid returns here, leaving the id, the cache and Columns as they
            // were.
            if (grid == null)
                return;
            modelRef = SimXmlReader.GetValue(grid.Attribute("model"));
            // Clearing the cache makes Model resolve the id just read instead of keeping a
            // classifier resolved for an earlier id.
            model = null;
            // Each saved text becomes one UIGridColumn in file order. A column element without a
            // text attribute yields a column built from the empty string.
            Columns = UITextList.Load(grid, "column").Select(x => new UIGridColumn(x)).ToList();
        }
    }

    /// <summary>
    /// Diagram element of a grid; its typed constructors accept only a UIGrid as model element.
    /// </summary>
    [Serializable]
    public class ConcreteGrid : ConcreteUIObject
    {
        protected ConcreteGrid() { }

        public ConcreteGrid(global::ElleRen.Core.DiagramItems.UserInterface.UIGrid item) : base(item) { }

        public ConcreteGrid(global::ElleRen.Core.DiagramItems.UserInterface.UIGrid item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Group box mock-up paired with ConcreteGroupBox, with no settings beyond the inherited ones.
    /// </summary>
    [Serializable]
    public class UIGroupBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGroupBox>
    {
        public const string ElementTypeName = "ui-group-box";

        public override string TypeName => ElementTypeName;

        protected UIGroupBox() { }

        public UIGroupBox(Project project, string name) : base(project, name) { }

        public UIGroupBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGroupBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteGroupBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a group box; both constructors hand the UIGroupBox to ConcreteUIObject.
    /// </summary>
    [Serializable]
    public class ConcreteGroupBox : ConcreteUIObject
    {
        protected ConcreteGroupBox() { }

        public ConcreteGroupBox(global::ElleRen.Core.DiagramItems.UserInterface.UIGroupBox item) : base(item) { }

        public ConcreteGroupBox(global::ElleRen.Core.DiagramItems.UserInterface.UIGroupBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Map mock-up paired with ConcreteMap; saving and loading are left entirely to the base class.
    /// </summary>
    [Serializable]
    public class UIMap : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMap>
    {
        public const string ElementTypeName = "ui-map";

        public override string TypeName => ElementTypeName;

        protected UIMap() { }

        public UIMap(Project project, string name) : base(project, name) { }

        public UIMap(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMap CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMap(this, bounds);
    }

    /// <summary>
    /// Diagram element of a map, built by UIMap.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteMap : ConcreteUIObject
    {
        protected ConcreteMap() { }

        public ConcreteMap(global::ElleRen.Core.DiagramItems.UserInterface.UIMap item) : base(item) { }

        public ConcreteMap(global::ElleRen.Core.DiagramItems.UserInterface.UIMap item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Menu mock-up paired with ConcreteMenu, with no saved settings of its own.
    /// </summary>
    [Serializable]
    public class UIMenu : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMenu>
    {
        public const string ElementTypeName = "ui-menu";

        public override string TypeName => ElementTypeName;

        protected UIMenu() { }

        public UIMenu(Project project, string name) : base(project, name) { }

        public UIMenu(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMenu CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMenu(this, bounds);
    }

    /// <summary>
    /// Diagram element of a menu. It keeps the simulation's open menu items on the diagram element,
    /// so two diagram elements of one menu can have different items open.
    /// </summary>
    [Serializable]
    public class ConcreteMenu : ConcreteUIObject
    {
        protected ConcreteMenu() { }

        /// <summary>The menu items whose sub-menus are open while the GUI is simulated.</summary>
        public System.Collections.Generic.List<string> OpenMenuItems { get; } = new System.Collections.Generic.List<string>();

        public ConcreteMenu(global::ElleRen.Core.DiagramItems.UserInterface.UIMenu item) : base(item) { }

        public ConcreteMenu(global::ElleRen.Core.DiagramItems.UserInterface.UIMenu item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Multi-line text box mock-up with the type name "ui-multi-line", paired with
    /// ConcreteMultiLineTextBox.
    /// </summary>
    [Serializable]
    public class UIMultiLineTextBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMultiLineTextBox>
    {
        public const string ElementTypeName = "ui-multi-line";

        public override string TypeName => ElementTypeName;

        protected UIMultiLineTextBox() { }

        public UIMultiLineTextBox(Project project, string name) : base(project, name) { }

        public UIMultiLineTextBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMultiLineTextBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteMultiLineTextBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a multi-line text box; only a UIMultiLineTextBox can be its model
    /// element.
    /// </summary>
    [Serializable]
    public class ConcreteMultiLineTextBox : ConcreteUIObject
    {
        protected ConcreteMultiLineTextBox() { }

        public ConcreteMultiLineTextBox(global::ElleRen.Core.DiagramItems.UserInterface.UIMultiLineTextBox item) : base(item) { }

        public ConcreteMultiLineTextBox(global::ElleRen.Core.DiagramItems.UserInterface.UIMultiLineTextBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Named box mock-up paired with ConcreteNamedBox, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UINamedBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNamedBox>
    {
        public const string ElementTypeName = "ui-named-box";

        public override string TypeName => ElementTypeName;

        protected UINamedBox() { }

        public UINamedBox(Project project, string name) : base(project, name) { }

        public UINamedBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNamedBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNamedBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a named box; its constructors pass the UINamedBox, and the bounds when
    /// given, to the base.
    /// </summary>
    [Serializable]
    public class ConcreteNamedBox : ConcreteUIObject
    {
        protected ConcreteNamedBox() { }

        public ConcreteNamedBox(global::ElleRen.Core.DiagramItems.UserInterface.UINamedBox item) : base(item) { }

        public ConcreteNamedBox(global::ElleRen.Core.DiagramItems.UserInterface.UINamedBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Numeric box mock-up paired with ConcreteNumericBox; it stores only the inherited settings.
    /// </summary>
    [Serializable]
    public class UINumericBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNumericBox>
    {
        public const string ElementTypeName = "ui-numeric-box";

        public override string TypeName => ElementTypeName;

        protected UINumericBox() { }

        public UINumericBox(Project project, string name) : base(project, name) { }

        public UINumericBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNumericBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteNumericBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a numeric box, created with the bounds passed to
    /// UINumericBox.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteNumericBox : ConcreteUIObject
    {
        protected ConcreteNumericBox() { }

        public ConcreteNumericBox(global::ElleRen.Core.DiagramItems.UserInterface.UINumericBox item) : base(item) { }

        public ConcreteNumericBox(global::ElleRen.Core.DiagramItems.UserInterface.UINumericBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// On/off switch mock-up whose IsOn is saved as the on attribute of a ui-on-off element, after
    /// the inherited details.
    /// </summary>
    [Serializable]
    public class UIOnOffButton : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteOnOffButton>
    {
        public const string ElementTypeName = "ui-on-off";

        public override string TypeName => ElementTypeName;

        protected UIOnOffButton() { }

        /// <summary>
        /// Starts false, and because the load falls back to the current value, it stays false for a
        /// file that does not record it.
        /// </summary>
        public bool IsOn { get; set; }

        public UIOnOffButton(Project project, string name) : base(project, name) { }

        public UIOnOffButton(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteOnOffButton CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteOnOffButton(this, bounds);

        /// <summary>Writes the mock-up's settings, then whether the button is on.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // The inherited details are written first, matching the order in which
            // SetDetailsFromXElement reads them.
            ElementDetails.Save(xw, "ui-on-off", ("on", IsOn));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Uses the same element and attribute names as SaveDetail; a change to one must be
            // made in both.
            IsOn = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-on-off", "on"), IsOn);
        }
    }

    /// <summary>
    /// Diagram element of an on/off switch; only a UIOnOffButton can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteOnOffButton : ConcreteUIObject
    {
        protected ConcreteOnOffButton() { }

        public ConcreteOnOffButton(global::ElleRen.Core.DiagramItems.UserInterface.UIOnOffButton item) : base(item) { }

        public ConcreteOnOffButton(global::ElleRen.Core.DiagramItems.UserInterface.UIOnOffButton item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Pager mock-up paired with ConcretePager, with no settings beyond the inherited ones.
    /// </summary>
    [Serializable]
    public class UIPager : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcretePager>
    {
        public const string ElementTypeName = "ui-pager";

        public override string TypeName => ElementTypeName;

        protected UIPager() { }

        public UIPager(Project project, string name) : base(project, name) { }

        public UIPager(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcretePager CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcretePager(this, bounds);
    }

    /// <summary>
    /// Diagram element of a pager; both constructors hand the UIPager to ConcreteUIObject.
    /// </summary>
    [Serializable]
    public class ConcretePager : ConcreteUIObject
    {
        protected ConcretePager() { }

        public ConcretePager(global::ElleRen.Core.DiagramItems.UserInterface.UIPager item) : base(item) { }

        public ConcretePager(global::ElleRen.Core.DiagramItems.UserInterface.UIPager item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Panel mock-up paired with ConcretePanel, derived from SimpleUIObject with no settings of its
    /// own.
    /// </summary>
    [Serializable]
    public class UIPanel : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcretePanel>
    {
        public const string ElementTypeName = "ui-panel";

        public override string TypeName => ElementTypeName;

        protected UIPanel() { }

        public UIPanel(Project project, string name) : base(project, name) { }

        public UIPanel(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcretePanel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcretePanel(this, bounds);
    }

    /// <summary>
    /// Diagram element of a panel, created by UIPanel.CreateTypedDiagramElement with the given
    /// bounds.
    /// </summary>
    [Serializable]
    public class ConcretePanel : ConcreteUIObject
    {
        protected ConcretePanel() { }

        public ConcretePanel(global::ElleRen.Core.DiagramItems.UserInterface.UIPanel item) : base(item) { }

        public ConcretePanel(global::ElleRen.Core.DiagramItems.UserInterface.UIPanel item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Paragraph mock-up whose ParagraphType is saved as the type attribute of a ui-paragraph
    /// element.
    /// </summary>
    [Serializable]
    public class UIParagraph : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteParagraph>
    {
        public const string ElementTypeName = "ui-paragraph";

        public override string TypeName => ElementTypeName;

        protected UIParagraph() { }

        /// <summary>
        /// Starts at the enum's zero value and is kept when a loaded file has no type.
        /// </summary>
        public ParagraphType ParagraphType { get; set; }

        public UIParagraph(Project project, string name) : base(project, name) { }

        public UIParagraph(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteParagraph CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteParagraph(this, bounds);

        /// <summary>Writes the mock-up's settings, then the paragraph's type.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // The base writes its details first, then this one name and value pair.
            ElementDetails.Save(xw, "ui-paragraph", ("type", ParagraphType));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Reads "type" of "ui-paragraph", the same names SaveDetail writes; the current
            // ParagraphType is the fallback.
            ParagraphType = Parsers.ParseEnum(ElementDetails.Get(elem, "ui-paragraph", "type"), ParagraphType);
        }
    }

    /// <summary>
    /// Diagram element of a paragraph; only a UIParagraph can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteParagraph : ConcreteUIObject
    {
        protected ConcreteParagraph() { }

        public ConcreteParagraph(global::ElleRen.Core.DiagramItems.UserInterface.UIParagraph item) : base(item) { }

        public ConcreteParagraph(global::ElleRen.Core.DiagramItems.UserInterface.UIParagraph item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Progress bar mock-up with three settings, its kind, value and percentage flag. All three are
    /// written in one ui-progress-bar element after the inherited details.
    /// </summary>
    [Serializable]
    public class UIProgressBar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteProgressBar>
    {
        public const string ElementTypeName = "ui-progress-bar";

        public override string TypeName => ElementTypeName;

        protected UIProgressBar() { }

        public ProgressBarType ProgressBarType { get; set; }

        /// <summary>
        /// No range is enforced here, so any int that the file or a caller gives is kept, negative
        /// or above 100 alike.
        /// </summary>
        public int ProgressValue { get; set; }

        public bool ShowPercentage { get; set; }

        public UIProgressBar(Project project, string name) : base(project, name) { }

        public UIProgressBar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteProgressBar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteProgressBar(this, bounds);

        /// <summary>Writes the mock-up's settings, then the bar's kind, value and whether it shows the percentage.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // Three name and value pairs go into one ui-progress-bar element; the load reads the
            // same three names.
            ElementDetails.Save(xw, "ui-progress-bar", ("type", ProgressBarType), ("value", ProgressValue), ("show-percentage", ShowPercentage));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            ProgressBarType = Parsers.ParseEnum(ElementDetails.Get(elem, "ui-progress-bar", "type"), ProgressBarType);
            // A file whose value is 40 sets ProgressValue to 40; one without a value keeps 0 for a
            // newly built bar.
            ProgressValue = Parsers.ParseIntInvariant(ElementDetails.Get(elem, "ui-progress-bar", "value"), ProgressValue);
            ShowPercentage = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-progress-bar", "show-percentage"), ShowPercentage);
        }
    }

    /// <summary>
    /// Diagram element of a progress bar; its constructors take a UIProgressBar.
    /// </summary>
    [Serializable]
    public class ConcreteProgressBar : ConcreteUIObject
    {
        protected ConcreteProgressBar() { }

        public ConcreteProgressBar(global::ElleRen.Core.DiagramItems.UserInterface.UIProgressBar item) : base(item) { }

        public ConcreteProgressBar(global::ElleRen.Core.DiagramItems.UserInterface.UIProgressBar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Radio button mock-up whose IsChecked is saved as the checked attribute of a ui-radio-button
    /// element.
    /// </summary>
    [Serializable]
    public class UIRadioButton : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRadioButton>
    {
        public const string ElementTypeName = "ui-radio-button";

        public override string TypeName => ElementTypeName;

        protected UIRadioButton() { }

        /// <summary>
        /// Kept on the model element; nothing shown here unchecks other radio buttons when this one
        /// is set.
        /// </summary>
        public bool IsChecked { get; set; }

        public UIRadioButton(Project project, string name) : base(project, name) { }

        public UIRadioButton(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRadioButton CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRadioButton(this, bounds);

        /// <summary>Writes the mock-up's settings, then whether the button is checked.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            ElementDetails.Save(xw, "ui-radio-button", ("checked", IsChecked));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Same element and attribute names as SaveDetail; the current IsChecked is the
            // fallback.
            IsChecked = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-radio-button", "checked"), IsChecked);
        }
    }

    /// <summary>
    /// Rating bar mock-up paired with ConcreteRatingBar, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UIRatingBar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRatingBar>
    {
        public const string ElementTypeName = "ui-rating-bar";

        public override string TypeName => ElementTypeName;

        protected UIRatingBar() { }

        public UIRatingBar(Project project, string name) : base(project, name) { }

        public UIRatingBar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRatingBar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRatingBar(this, bounds);
    }

    /// <summary>
    /// Diagram element of a rating bar; both constructors pass the UIRatingBar to the base.
    /// </summary>
    [Serializable]
    public class ConcreteRatingBar : ConcreteUIObject
    {
        protected ConcreteRatingBar() { }

        public ConcreteRatingBar(global::ElleRen.Core.DiagramItems.UserInterface.UIRatingBar item) : base(item) { }

        public ConcreteRatingBar(global::ElleRen.Core.DiagramItems.UserInterface.UIRatingBar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Ruler mock-up paired with ConcreteRuler; saving and loading are the base class's.
    /// </summary>
    [Serializable]
    public class UIRuler : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRuler>
    {
        public const string ElementTypeName = "ui-ruler";

        public override string TypeName => ElementTypeName;

        protected UIRuler() { }

        public UIRuler(Project project, string name) : base(project, name) { }

        public UIRuler(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRuler CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteRuler(this, bounds);
    }

    /// <summary>
    /// Diagram element of a ruler, built by UIRuler.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteRuler : ConcreteUIObject
    {
        protected ConcreteRuler() { }

        public ConcreteRuler(global::ElleRen.Core.DiagramItems.UserInterface.UIRuler item) : base(item) { }

        public ConcreteRuler(global::ElleRen.Core.DiagramItems.UserInterface.UIRuler item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Scroll bar mock-up paired with ConcreteScrollBar. Its model element holds no orientation;
    /// that lives on the diagram element.
    /// </summary>
    [Serializable]
    public class UIScrollBar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteScrollBar>
    {
        public const string ElementTypeName = "ui-scroll-bar";

        public override string TypeName => ElementTypeName;

        protected UIScrollBar() { }

        public UIScrollBar(Project project, string name) : base(project, name) { }

        public UIScrollBar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteScrollBar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteScrollBar(this, bounds);
    }

    /// <summary>
    /// Diagram element of a scroll bar, carrying its own orientation flag.
    /// </summary>
    [Serializable]
    public class ConcreteScrollBar : ConcreteUIObject
    {
        protected ConcreteScrollBar() { }

        /// <summary>
        /// Held per diagram element, so two diagram elements of one scroll bar can lie in different
        /// directions; it starts false.
        /// </summary>
        public bool IsHorizontal { get; set; }

        public ConcreteScrollBar(global::ElleRen.Core.DiagramItems.UserInterface.UIScrollBar item) : base(item) { }

        public ConcreteScrollBar(global::ElleRen.Core.DiagramItems.UserInterface.UIScrollBar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Search box mock-up paired with ConcreteSearchBox, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UISearchBox : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSearchBox>
    {
        public const string ElementTypeName = "ui-search-box";

        public override string TypeName => ElementTypeName;

        protected UISearchBox() { }

        public UISearchBox(Project project, string name) : base(project, name) { }

        public UISearchBox(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSearchBox CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSearchBox(this, bounds);
    }

    /// <summary>
    /// Diagram element of a search box; only a UISearchBox can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteSearchBox : ConcreteUIObject
    {
        protected ConcreteSearchBox() { }

        public ConcreteSearchBox(global::ElleRen.Core.DiagramItems.UserInterface.UISearchBox item) : base(item) { }

        public ConcreteSearchBox(global::ElleRen.Core.DiagramItems.UserInterface.UISearchBox item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Size label mock-up paired with ConcreteUISizeLabel. Like container-ui-object and
    /// simple-ui-object, its type name has no ui- prefix.
    /// </summary>
    [Serializable]
    public class UISizeLabel : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteUISizeLabel>
    {
        public const string ElementTypeName = "size-label";

        public override string TypeName => ElementTypeName;

        protected UISizeLabel() { }

        public UISizeLabel(Project project, string name) : base(project, name) { }

        public UISizeLabel(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteUISizeLabel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteUISizeLabel(this, bounds);
    }

    /// <summary>
    /// Diagram element of a size label; its constructors take a UISizeLabel.
    /// </summary>
    [Serializable]
    public class ConcreteUISizeLabel : ConcreteUIObject
    {
        protected ConcreteUISizeLabel() { }

        public ConcreteUISizeLabel(global::ElleRen.Core.DiagramItems.UserInterface.UISizeLabel item) : base(item) { }

        public ConcreteUISizeLabel(global::ElleRen.Core.DiagramItems.UserInterface.UISizeLabel item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Slider mock-up paired with ConcreteSlider, with no settings beyond the inherited ones.
    /// </summary>
    [Serializable]
    public class UISlider : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSlider>
    {
        public const string ElementTypeName = "ui-slider";

        public override string TypeName => ElementTypeName;

        protected UISlider() { }

        public UISlider(Project project, string name) : base(project, name) { }

        public UISlider(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSlider CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSlider(this, bounds);
    }

    /// <summary>
    /// Diagram element of a slider, created with the bounds given to
    /// UISlider.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteSlider : ConcreteUIObject
    {
        protected ConcreteSlider() { }

        public ConcreteSlider(global::ElleRen.Core.DiagramItems.UserInterface.UISlider item) : base(item) { }

        public ConcreteSlider(global::ElleRen.Core.DiagramItems.UserInterface.UISlider item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Smartphone frame mock-up paired with ConcreteSmartphone; it stores only the inherited
    /// settings.
    /// </summary>
    [Serializable]
    public class UISmartphone : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSmartphone>
    {
        public const string ElementTypeName = "ui-smartphone";

        public override string TypeName => ElementTypeName;

        protected UISmartphone() { }

        public UISmartphone(Project project, string name) : base(project, name) { }

        public UISmartphone(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSmartphone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteSmartphone(this, bounds);
    }

    /// <summary>
    /// Diagram element of a smartphone frame; both constructors hand the UISmartphone to the base.
    /// </summary>
    [Serializable]
    public class ConcreteSmartphone : ConcreteUIObject
    {
        protected ConcreteSmartphone() { }

        public ConcreteSmartphone(global::ElleRen.Core.DiagramItems.UserInterface.UISmartphone item) : base(item) { }

        public ConcreteSmartphone(global::ElleRen.Core.DiagramItems.UserInterface.UISmartphone item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Time control mock-up paired with ConcreteTimeControl, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UITimeControl : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTimeControl>
    {
        public const string ElementTypeName = "ui-time-control";

        public override string TypeName => ElementTypeName;

        protected UITimeControl() { }

        public UITimeControl(Project project, string name) : base(project, name) { }

        public UITimeControl(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTimeControl CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTimeControl(this, bounds);
    }

    /// <summary>
    /// Diagram element of a time control; only a UITimeControl can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteTimeControl : ConcreteUIObject
    {
        protected ConcreteTimeControl() { }

        public ConcreteTimeControl(global::ElleRen.Core.DiagramItems.UserInterface.UITimeControl item) : base(item) { }

        public ConcreteTimeControl(global::ElleRen.Core.DiagramItems.UserInterface.UITimeControl item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Titled panel mock-up paired with ConcreteTitledPanel; saving and loading are left to the
    /// base class.
    /// </summary>
    [Serializable]
    public class UITitledPanel : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTitledPanel>
    {
        public const string ElementTypeName = "ui-titled-panel";

        public override string TypeName => ElementTypeName;

        protected UITitledPanel() { }

        public UITitledPanel(Project project, string name) : base(project, name) { }

        public UITitledPanel(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTitledPanel CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTitledPanel(this, bounds);
    }

    /// <summary>
    /// Diagram element of a titled panel, built by UITitledPanel.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteTitledPanel : ConcreteUIObject
    {
        protected ConcreteTitledPanel() { }

        public ConcreteTitledPanel(global::ElleRen.Core.DiagramItems.UserInterface.UITitledPanel item) : base(item) { }

        public ConcreteTitledPanel(global::ElleRen.Core.DiagramItems.UserInterface.UITitledPanel item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Toolbar mock-up paired with ConcreteToolbar, with no settings beyond the inherited ones.
    /// </summary>
    [Serializable]
    public class UIToolbar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteToolbar>
    {
        public const string ElementTypeName = "ui-toolbar";

        public override string TypeName => ElementTypeName;

        protected UIToolbar() { }

        public UIToolbar(Project project, string name) : base(project, name) { }

        public UIToolbar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteToolbar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteToolbar(this, bounds);
    }

    /// <summary>
    /// Diagram element of a toolbar; its constructors take a UIToolbar.
    /// </summary>
    [Serializable]
    public class ConcreteToolbar : ConcreteUIObject
    {
        protected ConcreteToolbar() { }

        public ConcreteToolbar(global::ElleRen.Core.DiagramItems.UserInterface.UIToolbar item) : base(item) { }

        public ConcreteToolbar(global::ElleRen.Core.DiagramItems.UserInterface.UIToolbar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Track bar mock-up paired with ConcreteTrackBar, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UITrackBar : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTrackBar>
    {
        public const string ElementTypeName = "ui-track-bar";

        public override string TypeName => ElementTypeName;

        protected UITrackBar() { }

        public UITrackBar(Project project, string name) : base(project, name) { }

        public UITrackBar(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTrackBar CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTrackBar(this, bounds);
    }

    /// <summary>
    /// Diagram element of a track bar; both constructors pass the UITrackBar to ConcreteUIObject.
    /// </summary>
    [Serializable]
    public class ConcreteTrackBar : ConcreteUIObject
    {
        protected ConcreteTrackBar() { }

        public ConcreteTrackBar(global::ElleRen.Core.DiagramItems.UserInterface.UITrackBar item) : base(item) { }

        public ConcreteTrackBar(global::ElleRen.Core.DiagramItems.UserInterface.UITrackBar item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Tree mock-up paired with ConcreteTree; it saves and loads only what SimpleUIObject does.
    /// </summary>
    [Serializable]
    public class UITree : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTree>
    {
        public const string ElementTypeName = "ui-tree";

        public override string TypeName => ElementTypeName;

        protected UITree() { }

        public UITree(Project project, string name) : base(project, name) { }

        public UITree(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTree CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteTree(this, bounds);
    }

    /// <summary>
    /// Diagram element of a tree; only a UITree can be its model element.
    /// </summary>
    [Serializable]
    public class ConcreteTree : ConcreteUIObject
    {
        protected ConcreteTree() { }

        public ConcreteTree(global::ElleRen.Core.DiagramItems.UserInterface.UITree item) : base(item) { }

        public ConcreteTree(global::ElleRen.Core.DiagramItems.UserInterface.UITree item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Video mock-up paired with ConcreteVideo, with no settings of its own.
    /// </summary>
    [Serializable]
    public class UIVideo : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteVideo>
    {
        public const string ElementTypeName = "ui-video";

        public override string TypeName => ElementTypeName;

        protected UIVideo() { }

        public UIVideo(Project project, string name) : base(project, name) { }

        public UIVideo(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteVideo CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteVideo(this, bounds);
    }

    /// <summary>
    /// Diagram element of a video, created with the bounds given to
    /// UIVideo.CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteVideo : ConcreteUIObject
    {
        protected ConcreteVideo() { }

        public ConcreteVideo(global::ElleRen.Core.DiagramItems.UserInterface.UIVideo item) : base(item) { }

        public ConcreteVideo(global::ElleRen.Core.DiagramItems.UserInterface.UIVideo item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Web browser mock-up paired with ConcreteWebBrowser, with no settings beyond the inherited
    /// ones.
    /// </summary>
    [Serializable]
    public class UIWebBrowser : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWebBrowser>
    {
        public const string ElementTypeName = "ui-web-browser";

        public override string TypeName => ElementTypeName;

        protected UIWebBrowser() { }

        public UIWebBrowser(Project project, string name) : base(project, name) { }

        public UIWebBrowser(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWebBrowser CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWebBrowser(this, bounds);
    }

    /// <summary>
    /// Diagram element of a web browser; its constructors take a UIWebBrowser.
    /// </summary>
    [Serializable]
    public class ConcreteWebBrowser : ConcreteUIObject
    {
        protected ConcreteWebBrowser() { }

        public ConcreteWebBrowser(global::ElleRen.Core.DiagramItems.UserInterface.UIWebBrowser item) : base(item) { }

        public ConcreteWebBrowser(global::ElleRen.Core.DiagramItems.UserInterface.UIWebBrowser item, RectangleF bounds) : base(item, bounds) { }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param) { }
    }

    /// <summary>
    /// Window mock-up with four flags for the title bar's buttons and the size grip, written as one
    /// ui-window element after the inherited details.
    /// </summary>
    [Serializable]
    public class UIWindow : SimpleUIObject<global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWindow>
    {
        public const string ElementTypeName = "ui-window";

        public override string TypeName => ElementTypeName;

        protected UIWindow() { }

        /// <summary>
        /// The three title-bar buttons start shown for every new window, whichever constructor is
        /// used, because these initializers run before each constructor body.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;

        public bool ShowMaximizeButton { get; set; } = true;

        public bool ShowMinimizeButton { get; set; } = true;

        /// <summary>
        /// Starts false, so the size grip is hidden until set.
        /// </summary>
        public bool ShowSizeGrip { get; set; }

        public UIWindow(Project project, string name) : base(project, name) { }

        public UIWindow(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWindow CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.UserInterface.ConcreteWindow(this, bounds);

        /// <summary>Writes the mock-up's settings, then the title bar's buttons and the size grip.</summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            base.SaveDetail(xw);
            // Writes four name and value pairs into one ui-window element; the load reads the same
            // four names.
            ElementDetails.Save(xw, "ui-window", ("close-button", ShowCloseButton), ("maximize-button", ShowMaximizeButton), ("minimize-button", ShowMinimizeButton), ("size-grip", ShowSizeGrip));
        }

        /// <summary>Reads what SaveDetail wrote; a value that the file lacks keeps its default.</summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            base.SetDetailsFromXElement(reader, elem);
            // Each value falls back to the current one, which for a fresh window comes from the
            // initializer, so a file lacking close-button keeps the close button shown.
            ShowCloseButton = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-window", "close-button"), ShowCloseButton);
            ShowMaximizeButton = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-window", "maximize-button"), ShowMaximizeButton);
            ShowMinimizeButton = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-window", "minimize-button"), ShowMinimizeButton);
            ShowSizeGrip = Parsers.ParseBooleanInvariant(ElementDetails.Get(elem, "ui-window", "size-grip"), ShowSizeGrip);
        }
    }
