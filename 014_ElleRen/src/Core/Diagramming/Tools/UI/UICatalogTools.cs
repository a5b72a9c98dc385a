// The tools that UIToolCatalog names and no other file held: each places the element of its
// kind under the project's default name for it, or draws its connector between two elements.
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Diagramming.Tools.UI;

/// <summary>
/// Each tool in this file adds no members and passes canvas, definition and parameters to
/// ModelUIObjectTool unchanged. Only the two type arguments and the factory differ between them,
/// and each factory hands its project and name straight to the model constructor, here
/// UIAccordionMenu's. Behaviour specific to one control would go in an override here, as
/// SequenceActionTool does with PenUp.
/// </summary>
public class UIAccordionMenuTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteAccordionMenu, UIAccordionMenu>(canvas, definition, parameters, (project, name) => new UIAccordionMenu(project, name));

/// <summary>
/// The model type keeps the UI prefix and the canvas type ConcreteAlert drops it, which is the
/// pairing most tools here follow.
/// </summary>
public class UIAlertTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteAlert, UIAlert>(canvas, definition, parameters, (project, name) => new UIAlert(project, name));

/// <summary>
/// Pairs UIAlphabetBar with ConcreteAlphabetBar; the factory adds nothing to the name.
/// </summary>
public class UIAlphabetBarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteAlphabetBar, UIAlphabetBar>(canvas, definition, parameters, (project, name) => new UIAlphabetBar(project, name));

/// <summary>
/// Pairs UIAppTitlePanel with ConcreteAppTitlePanel; the factory adds nothing to the name.
/// </summary>
public class UIAppTitlePanelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteAppTitlePanel, UIAppTitlePanel>(canvas, definition, parameters, (project, name) => new UIAppTitlePanel(project, name));

/// <summary>
/// Pairs UIArea with ConcreteArea; no members of its own.
/// </summary>
public class UIAreaTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteArea, UIArea>(canvas, definition, parameters, (project, name) => new UIArea(project, name));

/// <summary>
/// Pairs UIBreadcrumbs with ConcreteBreadcrumbs; the factory adds nothing to the name.
/// </summary>
public class UIBreadcrumbsTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteBreadcrumbs, UIBreadcrumbs>(canvas, definition, parameters, (project, name) => new UIBreadcrumbs(project, name));

/// <summary>
/// Pairs UIButtonGroup with ConcreteButtonGroup; no members of its own.
/// </summary>
public class UIButtonGroupTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteButtonGroup, UIButtonGroup>(canvas, definition, parameters, (project, name) => new UIButtonGroup(project, name));

/// <summary>
/// Pairs UIButtonPanel with ConcreteButtonPanel; the factory adds nothing to the name.
/// </summary>
public class UIButtonPanelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteButtonPanel, UIButtonPanel>(canvas, definition, parameters, (project, name) => new UIButtonPanel(project, name));

/// <summary>
/// Pairs UIContextMenu with ConcreteContextMenu; no members of its own.
/// </summary>
public class UIContextMenuTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteContextMenu, UIContextMenu>(canvas, definition, parameters, (project, name) => new UIContextMenu(project, name));

/// <summary>
/// Pairs UIDropDownButton with ConcreteDropDownButton; the factory adds nothing to the name.
/// </summary>
public class UIDropDownButtonTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteDropDownButton, UIDropDownButton>(canvas, definition, parameters, (project, name) => new UIDropDownButton(project, name));

/// <summary>
/// Pairs UICalendar with ConcreteCalendar; no members of its own.
/// </summary>
public class UICalendarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteCalendar, UICalendar>(canvas, definition, parameters, (project, name) => new UICalendar(project, name));

/// <summary>
/// Pairs UISmartphone with ConcreteSmartphone; the factory adds nothing to the name.
/// </summary>
public class UISmartphoneTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteSmartphone, UISmartphone>(canvas, definition, parameters, (project, name) => new UISmartphone(project, name));

/// <summary>
/// Pairs UIFieldList with ConcreteFieldList; no members of its own.
/// </summary>
public class UIFieldListTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteFieldList, UIFieldList>(canvas, definition, parameters, (project, name) => new UIFieldList(project, name));

/// <summary>
/// Pairs UICheckedListBox with ConcreteCheckedListBox; the factory adds nothing to the name.
/// </summary>
public class UICheckedListBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteCheckedListBox, UICheckedListBox>(canvas, definition, parameters, (project, name) => new UICheckedListBox(project, name));

/// <summary>
/// Pairs UIKeyboard with ConcreteKeyboard; no members of its own.
/// </summary>
public class UIKeyboardTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteKeyboard, UIKeyboard>(canvas, definition, parameters, (project, name) => new UIKeyboard(project, name));

/// <summary>
/// Pairs UILoadingSpinner with ConcreteLoadingSpinner; the factory adds nothing to the name.
/// </summary>
public class UILoadingSpinnerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteLoadingSpinner, UILoadingSpinner>(canvas, definition, parameters, (project, name) => new UILoadingSpinner(project, name));

/// <summary>
/// Pairs UILogin with ConcreteLogin; no members of its own.
/// </summary>
public class UILoginTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteLogin, UILogin>(canvas, definition, parameters, (project, name) => new UILogin(project, name));

/// <summary>
/// Pairs UIMap with ConcreteMap; the factory adds nothing to the name.
/// </summary>
public class UIMapTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteMap, UIMap>(canvas, definition, parameters, (project, name) => new UIMap(project, name));

/// <summary>
/// Pairs UINamedBox with ConcreteNamedBox; no members of its own.
/// </summary>
public class UINamedBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteNamedBox, UINamedBox>(canvas, definition, parameters, (project, name) => new UINamedBox(project, name));

/// <summary>
/// Pairs UINumericBox with ConcreteNumericBox; the factory adds nothing to the name.
/// </summary>
public class UINumericBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteNumericBox, UINumericBox>(canvas, definition, parameters, (project, name) => new UINumericBox(project, name));

/// <summary>
/// Pairs UIOnOffButton with ConcreteOnOffButton; no members of its own.
/// </summary>
public class UIOnOffButtonTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteOnOffButton, UIOnOffButton>(canvas, definition, parameters, (project, name) => new UIOnOffButton(project, name));

/// <summary>
/// Pairs UIPager with ConcretePager; the factory adds nothing to the name.
/// </summary>
public class UIPagerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcretePager, UIPager>(canvas, definition, parameters, (project, name) => new UIPager(project, name));

/// <summary>
/// Pairs UIPanel with ConcretePanel; no members of its own.
/// </summary>
public class UIPanelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcretePanel, UIPanel>(canvas, definition, parameters, (project, name) => new UIPanel(project, name));

/// <summary>
/// Pairs UIParagraph with ConcreteParagraph; the factory adds nothing to the name.
/// </summary>
public class UIParagraphTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteParagraph, UIParagraph>(canvas, definition, parameters, (project, name) => new UIParagraph(project, name));

/// <summary>
/// Pairs UIRatingBar with ConcreteRatingBar; no members of its own.
/// </summary>
public class UIRatingBarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteRatingBar, UIRatingBar>(canvas, definition, parameters, (project, name) => new UIRatingBar(project, name));

/// <summary>
/// Pairs UIRuler with ConcreteRuler; the factory adds nothing to the name.
/// </summary>
public class UIRulerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteRuler, UIRuler>(canvas, definition, parameters, (project, name) => new UIRuler(project, name));

/// <summary>
/// Pairs UISearchBox with ConcreteSearchBox; no members of its own.
/// </summary>
public class UISearchBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteSearchBox, UISearchBox>(canvas, definition, parameters, (project, name) => new UISearchBox(project, name));

/// <summary>
/// Pairs UISlider with ConcreteSlider; the factory adds nothing to the name.
/// </summary>
public class UISliderTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteSlider, UISlider>(canvas, definition, parameters, (project, name) => new UISlider(project, name));

/// <summary>
/// Pairs UISplitter with ConcreteSplitter; no members of its own.
/// </summary>
public class UISplitterTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteSplitter, UISplitter>(canvas, definition, parameters, (project, name) => new UISplitter(project, name));

/// <summary>
/// Pairs UITabs with ConcreteTabs; the factory adds nothing to the name.
/// </summary>
public class UITabsTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteTabs, UITabs>(canvas, definition, parameters, (project, name) => new UITabs(project, name));

/// <summary>
/// Pairs UIMultiLineTextBox with ConcreteMultiLineTextBox; no members of its own.
/// </summary>
public class UIMultiLineTextBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteMultiLineTextBox, UIMultiLineTextBox>(canvas, definition, parameters, (project, name) => new UIMultiLineTextBox(project, name));

/// <summary>
/// Pairs UIThumbnailView with ConcreteThumbnailView; the factory adds nothing to the name.
/// </summary>
public class UIThumbnailViewTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteThumbnailView, UIThumbnailView>(canvas, definition, parameters, (project, name) => new UIThumbnailView(project, name));

/// <summary>
/// Pairs UITimeControl with ConcreteTimeControl; no members of its own.
/// </summary>
public class UITimeControlTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteTimeControl, UITimeControl>(canvas, definition, parameters, (project, name) => new UITimeControl(project, name));

/// <summary>
/// Pairs UITitledPanel with ConcreteTitledPanel; the factory adds nothing to the name.
/// </summary>
public class UITitledPanelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteTitledPanel, UITitledPanel>(canvas, definition, parameters, (project, name) => new UITitledPanel(project, name));

/// <summary>
/// Pairs UIToolbar with ConcreteToolbar; no members of its own.
/// </summary>
public class UIToolbarTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteToolbar, UIToolbar>(canvas, definition, parameters, (project, name) => new UIToolbar(project, name));

/// <summary>
/// Pairs UITree with ConcreteTree; the factory adds nothing to the name.
/// </summary>
public class UITreeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteTree, UITree>(canvas, definition, parameters, (project, name) => new UITree(project, name));

/// <summary>
/// Pairs UIVideo with ConcreteVideo; no members of its own.
/// </summary>
public class UIVideoTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteVideo, UIVideo>(canvas, definition, parameters, (project, name) => new UIVideo(project, name));

/// <summary>
/// Pairs UIWebBrowser with ConcreteWebBrowser; the factory adds nothing to the name.
/// </summary>
public class UIWebBrowserTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteWebBrowser, UIWebBrowser>(canvas, definition, parameters, (project, name) => new UIWebBrowser(project, name));

/// <summary>
/// Unlike the other tools here, its canvas type ConcreteUISizeLabel keeps the UI prefix, so the
/// concrete name cannot be built from the model name by dropping it.
/// </summary>
public class UISizeLabelTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
	: ModelUIObjectTool<ConcreteUISizeLabel, UISizeLabel>(canvas, definition, parameters, (project, name) => new UISizeLabel(project, name));
