/*
 * Holds a UML use case's textual specification (description, actors, conditions, guarantees,
 * priority, scope, state) together with a tree of flow-of-events steps, and reads and writes them
 * as XML. Setters backed by fields and the list methods on UmlUseCase call MarkAsChanged when they
 * alter data. UmlUseCaseFlowEvent forwards its own changes to its owning use case, so a step
 * reports changes only once it has an Owner. SetDetailsFromXElement leaves the primary actor as a
 * placeholder that holds only a uid, and BindToEntities must be called afterwards to swap in the
 * project's real actor. Steps nest through Parent and SubEvents, and GetNumber uses that depth to
 * ask the numbering definition for a step's label. UmlUseCaseFlowEventType is a self-registering
 * set of step kinds that steps save by name and look up again on load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Xml;

using ElleRen.Core.CommonInterfaces;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Queries;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;
using ElleRen.Core.Properties;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Варіант використання (сценарій) UML.
    /// </summary>
    [Serializable]
    public class UmlUseCase : ModelElement<ConcreteUmlUseCase>, IBindableFromProject, ILinkableObjectOwner, IUmlEntity
    {
        /// <summary>The element's UML visibility (XMI import and export read and write it).</summary>
        public ElleRen.Types.VisibilityType Visibility { get; set; } = ElleRen.Types.VisibilityTypes.Undefined;

        #region Fields
        /// <summary>
        /// Plain-text description; the FormattedDescription setter overwrites it with the formatted
        /// text's plain text, so the two stay in step when edited through that property.
        /// </summary>
        private string description;
        private FormattedText formattedDescription;
        /// <summary>
        /// After loading, this holds a placeholder actor that carries only a uid until
        /// BindToEntities replaces it with the project's actor.
        /// </summary>
        private UmlActor primaryActor;
        private string preCondition;
        private string frequencyOfUse;

        private string minimalGuarantees;
        private string successGuarantees;

        private string triggers;
        private Priority priority;
        /// <summary>
        /// Saved only when non-zero and read back with 0 as the fallback, so a value of 0 survives
        /// a round trip as an absent element.
        /// </summary>
        private int precisePriority;
        private DesignScope designScope;
        private GoalLevel goalLevel;
        private UseCaseState state;

        /// <summary>
        /// When this is null, GetNumber falls back to NumberingDefinition.NumbersLetters.
        /// </summary>
        private NumberingDefinition flowEventsNumbering;
        /// <summary>
        /// Top-level steps of the main flow, in display order; nested steps live in each event's
        /// SubEvents.
        /// </summary>
        private List<UmlUseCaseFlowEvent> flowEvents = new List<UmlUseCaseFlowEvent>();
        #endregion

        #region Properties
        /// <summary>
        /// Ім'я типу сутності у рядковому вигляді.
        /// </summary>
        public override string TypeName
        {
            // Matches the name of the XML element that SaveDetail writes and
            // SetDetailsFromXElement reads.
            get { return "use-case"; }
        }

        /// <summary>
        /// Короткий опис варіанту використання.
        /// </summary>
        [Comparable]
        public string Description
        {
            get { return description; }
            set
            {
                // Each field-backed setter follows this pattern: MarkAsChanged runs only when the
                // new value differs, so assigning the same value leaves the change state alone.
                if (description != value)
                    MarkAsChanged();
                description = value;
            }
        }

        /// <summary>
        /// Форматований текст опису варіанту використання.
        /// </summary>
        public FormattedText FormattedDescription
        {
            get { return formattedDescription; }
            set
            {
                if (formattedDescription != value)
                    MarkAsChanged();
                formattedDescription = value;
                // Keeps the plain description in step with the formatted one; this assignment
                // bypasses the Description setter, so the change mark comes only from the
                // formatted-text comparison above.
                description = formattedDescription.Text;
            }
        }

        /// <summary>
        /// Зв'язок з користувачем, що ініціює взаємодію в рамках варіанту використання.
        /// </summary>
        [Comparable(IsReference = true)]
        public UmlActor PrimaryActor
        {
            get { return primaryActor; }
            set
            {
                if (primaryActor != value)
                    MarkAsChanged();
                primaryActor = value;
            }
        }

        /// <summary>
        /// Передумова (стан програмної середи, що необхідний для виконання сценарію).
        /// </summary>
        [Comparable]
        public string PreCondition
        {
            get { return preCondition; }
            set
            {
                if (preCondition != value)
                    MarkAsChanged();
                preCondition = value;
            }
        }

        /// <summary>
        /// Частота виконання варіанту використання.
        /// </summary>
        [Comparable]
        public string FrequencyOfUse
        {
            get { return frequencyOfUse; }
            set
            {
                if (frequencyOfUse != value)
                    MarkAsChanged();
                frequencyOfUse = value;
            }
        }

        /// <summary>
        /// Мінімальні гарантії – являють собою ті гарантії, які, принаймні повинна забезпечити програма при ініціалізації варіанта використання.
        /// </summary>
        [Comparable]
        public string MinimalGuarantees
        {
            get { return minimalGuarantees; }
            set
            {
                if (minimalGuarantees != value)
                    MarkAsChanged();
                minimalGuarantees = value;
            }
        }

        /// <summary>
        /// Гарантії, що забезпечуються при успішному закінченні варіанта використання.
        /// </summary>
        [Comparable]
        public string SuccessGuarantees
        {
            get { return successGuarantees; }
            set
            {
                if (successGuarantees != value)
                    MarkAsChanged();
                successGuarantees = value;
            }
        }

        /// <summary>
        /// Умова, яка активує варіант використання.
        /// </summary>
        [Comparable]
        public string Triggers
        {
            get { return triggers; }
            set
            {
                if (triggers != value)
                    MarkAsChanged();
                triggers = value;
            }
        }

        /// <summary>
        /// Пріоритет варіанта використання.
        /// </summary>
        [Comparable]
        public Priority Priority
        {
            get { return priority; }
            set
            {
                if (priority != value)
                    MarkAsChanged();
                priority = value;
            }
        }

        /// <summary>
        /// Точний пріоритет варіанта використання.
        /// </summary>
        [Comparable]
        public int PrecisePriority
        {
            get { return precisePriority; }
            set
            {
                if (precisePriority != value)
                    MarkAsChanged();
                precisePriority = value;
            }
        }

        /// <summary>
        /// Ступінь деталізації варіанта використання.
        /// </summary>
        [Comparable]
        public DesignScope DesignScope
        {
            get { return designScope; }
            set
            {
                if (designScope != value)
                    MarkAsChanged();
                designScope = value;
            }
        }

        /// <summary>
        /// Мета варіанта використання.
        /// </summary>
        [Comparable]
        public GoalLevel GoalLevel
        {
            get { return goalLevel; }
            set
            {
                if (goalLevel != value)
                    MarkAsChanged();
                goalLevel = value;
            }
        }

        /// <summary>
        /// Стан варіанта використання.
        /// </summary>
        [Comparable(IsReference = true)]
        public UseCaseState State
        {
            get { return state; }
            set
            {
                if (state != value)
                    MarkAsChanged();
                state = value;
            }
        }

        /// <summary>
        /// Нумерація потоку подій.
        /// </summary>
        public NumberingDefinition FlowEventsNumbering
        {
            get { return flowEventsNumbering; }
            set
            {
                if (flowEventsNumbering != value)
                    MarkAsChanged();
                flowEventsNumbering = value;
            }
        }

        /// <summary>
        /// Потік подій, з якого складається варіант використання.
        /// </summary>
        [Comparable(SetMethod = "SetFlowEvents")]
        public ReadOnlyCollection<UmlUseCaseFlowEvent> FlowEvents
        {
            // Callers get a read-only view and must go through AddFlowEvent, InsertFlowEvent and
            // RemoveFlowEvent, which set Owner and keep the change mark current.
            get { return flowEvents.AsReadOnly(); }
        }

        /// <summary>
        /// Extra lists exposed only as read-only views; their Add methods mark the use case changed
        /// every time, their Remove methods only when an item was actually removed.
        /// </summary>
        private readonly List<UmlUseCaseFlowEvent> alternativeFlowEvents = new List<UmlUseCaseFlowEvent>();
        private readonly List<UmlUseCaseFlowEvent> variationFlowEvents = new List<UmlUseCaseFlowEvent>();
        private readonly List<Requirements.RequirementElement> specialRequirements = new List<Requirements.RequirementElement>();
        private readonly List<UmlUseCaseOpenIssue> openIssues = new List<UmlUseCaseOpenIssue>();

        /// <summary>The condition that holds after the use case has run.</summary>
        public string PostCondition { get; set; }

        /// <summary>The flows that replace steps of the main flow (extensions).</summary>
        public ReadOnlyCollection<UmlUseCaseFlowEvent> AlternativeFlowEvents => alternativeFlowEvents.AsReadOnly();

        /// <summary>The variations of the technology and data of the steps.</summary>
        public ReadOnlyCollection<UmlUseCaseFlowEvent> TechAndDataVariations => variationFlowEvents.AsReadOnly();

        /// <summary>The name of the system (scope) that the use case describes.</summary>
        public string DesignScopeName { get; set; }

        /// <summary>The actors with an interest in the use case besides its primary actor.</summary>
        public List<UmlActor> Stakeholders { get; set; } = new List<UmlActor>();

        /// <summary>
        /// Requirement elements attached to this use case, read-only; change the list through
        /// AddSpecialRequirement and RemoveSpecialRequirement.
        /// </summary>
        public ReadOnlyCollection<Requirements.RequirementElement> SpecialRequirements => specialRequirements.AsReadOnly();

        /// <summary>
        /// Open issues, read-only; GetOpenIssueNumber derives the next issue ID from them.
        /// </summary>
        public ReadOnlyCollection<UmlUseCaseOpenIssue> OpenIssues => openIssues.AsReadOnly();

        public void AddAlternativeFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            MarkAsChanged();
            alternativeFlowEvents.Add(flowEvent);
        }

        public void RemoveAlternativeFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            // List.Remove returns false when the item is absent, so removing an unknown item
            // leaves the change mark untouched.
            if (alternativeFlowEvents.Remove(flowEvent))
                MarkAsChanged();
        }

        public void AddVariationFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            MarkAsChanged();
            variationFlowEvents.Add(flowEvent);
        }

        public void RemoveVariationFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            if (variationFlowEvents.Remove(flowEvent))
                MarkAsChanged();
        }

        public void AddSpecialRequirement(Requirements.RequirementElement requirement)
        {
            MarkAsChanged();
            specialRequirements.Add(requirement);
        }

        public void RemoveSpecialRequirement(Requirements.RequirementElement requirement)
        {
            if (specialRequirements.Remove(requirement))
                MarkAsChanged();
        }

        public void AddOpenIssue(UmlUseCaseOpenIssue openIssue)
        {
            MarkAsChanged();
            openIssues.Add(openIssue);
        }

        public void RemoveOpenIssue(UmlUseCaseOpenIssue openIssue)
        {
            if (openIssues.Remove(openIssue))
                MarkAsChanged();
        }

        /// <summary>The ID for a new open issue: "I" and the next number after those of the issues the use case has ("I1", "I2" ...).</summary>
        public string GetOpenIssueNumber()
        {
            int last = openIssues.Select(x => int.TryParse(x.CustomID?.TrimStart('I'), out int n) ? n : 0).DefaultIfEmpty(0).Max();
            return "I" + (last + 1);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Стандартний конструктор, використовуваний десеріалізаторами.
        /// </summary>
        protected UmlUseCase() { }

        /// <summary>
        /// Конструктор нової сутності.
        /// </summary>
        /// <param name="project">Проект.</param>
        /// <param name="name">Назва варіанту використання.</param>
        public UmlUseCase(Project project, string name)
            : base(project, name) { }

        /// <summary>
        /// Конструктор нової сутності.
        /// </summary>
        /// <param name="project">Проект.</param>
        /// <param name="name">Назва варіанту використання.</param>
        /// <param name="id">Ідентифікатор сутності.</param>
        public UmlUseCase(Project project, string name, string id)
            : base(project, name, id) { }
        #endregion

        #region Methods
        /// <summary>
        /// Створення типового об'єкта, що представляє данну сутність на діаграмі.
        /// </summary>
        /// <param name="bounds">Границя розміру об'єкта на діаграмі.</param>
        /// <returns>Типовий об'єкт, що має границю розміру і ідентифікатор зображуваної сутності.</returns>
        public override ConcreteUmlUseCase CreateTypedDiagramElement(RectangleF bounds)
        {
            // The diagram shape receives this model element and its bounds; its type is fixed by
            // the generic base ModelElement<ConcreteUmlUseCase>.
            return new ConcreteUmlUseCase(this, bounds);
        }
        /// <summary>
        /// Виконується при записі сутності у XML.
        /// </summary>
        /// <param name="xw">Потік для запису XML.</param>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // All details go inside one use-case element, the name SetDetailsFromXElement looks
            // for. Empty strings, nulls and a zero precise priority are skipped, and on load such
            // missing elements get a null value or the loader's fallback.
            xw.WriteStartElement("use-case");
            if (!String.IsNullOrEmpty(description))
                xw.WriteElementString("description", description);
            if (formattedDescription != null && formattedDescription.Length > 0)
            {
                xw.WriteStartElement("formatted-description");
                formattedDescription.SaveToXml(xw);
                xw.WriteEndElement();
            }
            if (!String.IsNullOrEmpty(preCondition))
                xw.WriteElementString("pre-condition", preCondition);
            // Only the actor's uid is written; the reference is rebuilt on load through a
            // placeholder actor and BindToEntities.
            if (primaryActor != null)
                xw.WriteElementString("primary-actor", primaryActor.Uid);
            if (!String.IsNullOrEmpty(frequencyOfUse))
                xw.WriteElementString("frequency-of-use", frequencyOfUse);
            // Design scope, goal level and state are stored by Name and resolved again by name on
            // load.
            if (designScope != null)
                xw.WriteElementString("design-scope", designScope.Name);
            if (goalLevel != null)
                xw.WriteElementString("goal-level", goalLevel.Name);
            if (state != null)
                xw.WriteElementString("state", state.Name);
            if (!String.IsNullOrEmpty(minimalGuarantees))
                xw.WriteElementString("minimal-guarantees", minimalGuarantees);
            if (!String.IsNullOrEmpty(successGuarantees))
                xw.WriteElementString("success-guarantees", successGuarantees);
            if (!String.IsNullOrEmpty(triggers))
                xw.WriteElementString("triggers", triggers);
            // Priority is stored as its integer Value with invariant formatting, so the file does
            // not depend on the current culture.
            if (priority != null)
                xw.WriteElementString("priority", priority.Value.ToString(SimXmlWriter.invariantNumberFormat));
            if (precisePriority != 0)
                xw.WriteElementString("precise-priority", precisePriority.ToString(SimXmlWriter.invariantNumberFormat));
            // The flow element is omitted when there are no top-level events; each event writes
            // its own nested sub-events.
            if (flowEvents.Count > 0)
            {
                xw.WriteStartElement("flow-of-events");
                if (flowEventsNumbering != null)
                    xw.WriteAttributeString("numbering", flowEventsNumbering.Name);
                foreach (UmlUseCaseFlowEvent e in flowEvents)
                    e.Save(xw);
                xw.WriteEndElement();
            }
            xw.WriteEndElement();

        }

        /// <summary>
        /// Виконується при читанні сутності зі стандартного файла XML.
        /// </summary>
        /// <param name="reader">Основний об'єкт, що здійснює читання.</param>
        /// <param name="xElem">Поточний XML елемент, що зв'язаний з сутністною.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
        {
            // Reads back what SaveDetail writes; when the use-case element is missing, every field
            // keeps its current value.
            XElement xeUseCase = xElem.Element("use-case");
            if (xeUseCase != null)
            {
                // Fields are assigned directly rather than through the setters, so reading these
                // values does not call MarkAsChanged.
                description = XmlUtils.GetValue(xeUseCase.Element("description"));

                XElement xeFormattedDescription = xeUseCase.Element("formatted-description");
                if (xeFormattedDescription != null)
                {
                    // Only the inner text element is handed to FormattedText; when
                    // formatted-description is missing, the field keeps its current value.
                    FormattedText text = FormattedText.LoadFromXml(xeFormattedDescription.Element("text"), false);
                    formattedDescription = text;
                }

                preCondition = XmlUtils.GetValue(xeUseCase.Element("pre-condition"));
                // An older post-condition element is read into successGuarantees first so that
                // files without success-guarantees still fill it; the null check below lets the
                // newer element win when it is present.
                successGuarantees = XmlUtils.GetValue(xeUseCase.Element("post-condition")); // For compatibility

                designScope = DesignScope.GetDesignScopeByName(XmlUtils.GetValue(xeUseCase.Element("design-scope")));
                goalLevel = GoalLevel.GetGoalLevelByName(XmlUtils.GetValue(xeUseCase.Element("goal-level")));
                state = UseCaseState.GetByName(XmlUtils.GetValue(xeUseCase.Element("state")));

                minimalGuarantees = XmlUtils.GetValue(xeUseCase.Element("minimal-guarantees"));
                string successGuarReaded = XmlUtils.GetValue(xeUseCase.Element("success-guarantees"));
                if (successGuarReaded != null)// Якщо є елемент, то читаємо його. Основни формат файлів XML.
                    successGuarantees = successGuarReaded;
                triggers = XmlUtils.GetValue(xeUseCase.Element("triggers"));
                frequencyOfUse = XmlUtils.GetValue(xeUseCase.Element("frequency-of-use"));

                // -1 is passed as the parse fallback for a missing or non-numeric priority, and
                // the resulting number is looked up through Priority.GetPriorityByValue.
                priority = Priority.GetPriorityByValue(Parsers.ParseIntInvariant(XmlUtils.GetValue(xeUseCase.Element("priority")), -1));
                precisePriority = Parsers.ParseIntInvariant(XmlUtils.GetValue(xeUseCase.Element("precise-priority")), 0);

                string primaryActorUid = XmlUtils.GetValue(xeUseCase.Element("primary-actor"));
                // A placeholder actor with no project and no name holds just the uid;
                // BindToEntities must run after loading to swap in the real actor, or PrimaryActor
                // keeps pointing at this stub.
                if (!String.IsNullOrEmpty(primaryActorUid))
                    primaryActor = new UmlActor(null, null, primaryActorUid);

                XElement xeFlowOfEvents = xeUseCase.Element("flow-of-events");
                if (xeFlowOfEvents != null)
                {
                    // The numbering is replaced only when the attribute exists; otherwise
                    // flowEventsNumbering keeps its value and GetNumber may fall back to
                    // NumbersLetters.
                    string numberingName = XmlUtils.GetValue(xeFlowOfEvents.Attribute("numbering"));
                    if (numberingName != null)
                        flowEventsNumbering = NumberingDefinition.GetDefinition(numberingName, null);
                    // Events go through AddFlowEvent, which sets their Owner, appends them in file
                    // order and calls MarkAsChanged once per event.
                    foreach (var flowEvensElem in xeFlowOfEvents.Elements("event"))
                        AddFlowEvent(UmlUseCaseFlowEvent.GetFromXElement(this, flowEvensElem));
                }
            }
        }

        /// <summary>
        /// Добавити подію потоку.
        /// </summary>
        /// <param name="flowEvent">Подія потоку.</param>
        public void AddFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            // Owner must be set so the event's own setters can forward changes here and so links
            // to the event resolve through this use case. Parent is left untouched; GetLevel
            // returns 0 only when Parent is null.
            MarkAsChanged();
            flowEvent.Owner = this;
            flowEvents.Add(flowEvent);
        }

        /// <summary>
        /// Видалити подію потоку.
        /// </summary>
        /// <param name="flowEvent">Подія потоку.</param>
        public void RemoveFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            // Checking Contains first keeps the change mark untouched when the event is not in the
            // list.
            if (flowEvents.Contains(flowEvent))
            {
                MarkAsChanged();
                flowEvents.Remove(flowEvent);
            }
        }

        public void ConteinsFlowEvent(UmlUseCaseFlowEvent flowEvent)
        {
            flowEvents.Contains(flowEvent);
        }

        /// <summary>
        /// Вставити подію потоку.
        /// </summary>
        /// <param name="index">Позиція для вставки.</param>
        /// <param name="flowEvent">Подія потоку.</param>
        public void InsertFlowEvent(int index, UmlUseCaseFlowEvent flowEvent)
        {
            // index must lie between 0 and Count inclusive, or List.Insert throws
            // ArgumentOutOfRangeException.
            MarkAsChanged();
            flowEvent.Owner = this;
            flowEvents.Insert(index, flowEvent);
        }
        /// <summary>
        /// Встановити зв'язки з рештою моделі.	
        /// </summary>
        /// <returns>True – якщо усі зв’язки були встановлені;  false – в іншому випадку.</returns>
        public bool BindToEntities(Project project)
        {
            // Resolves the placeholder left by SetDetailsFromXElement by looking up its uid in all
            // project repositories. With no primary actor there is nothing to bind and the result
            // is true.
            if (primaryActor != null)
            {
                UmlActor realPrimaryActor = project.FindModelElementInAllRepositories(primaryActor.Uid) as UmlActor;
                // When no element has that uid, or the element found is not a UmlActor, false is
                // returned and the placeholder stays in place.
                if (realPrimaryActor == null)
                    return false;
                primaryActor = realPrimaryActor;
            }
            return true;
        }
        /// <summary>
        /// Очистити події потоку
        /// </summary>
        public void ClearFlowEvents()
        {
            // Clearing an already empty list does not mark the use case changed.
            if (flowEvents.Count > 0)
            {
                MarkAsChanged();
                flowEvents.Clear();
            }
        }
        /// <summary>
        /// Добавити події потоку.
        /// </summary>
        public void AddFlowEvents(IEnumerable<UmlUseCaseFlowEvent> events)
        {
            // Each event goes through AddFlowEvent, so each gets this use case as Owner and
            // triggers MarkAsChanged.
            foreach (UmlUseCaseFlowEvent e in events)
            {
                AddFlowEvent(e);
            }
        }
        /// <summary>
        /// Встановити події потоку.
        /// </summary>
        public void SetFlowEvents(IEnumerable<UmlUseCaseFlowEvent> events)
        {
            // The Comparable attribute on FlowEvents names this method. The list is cleared before
            // events is enumerated, so events must not be a view over this use case's own list,
            // such as FlowEvents, or nothing would be added.
            ClearFlowEvents();
            AddFlowEvents(events);
        }

        #region ILinkableObjectOwner Members

        /// <summary>
        /// Отримати зв'язувану назву-об'єкт по ідентифікатору.
        /// </summary>
        /// <param name="uid">Унікальний ідентифікатор.</param>
        /// <returns>Зв'язувана назва-об'єкт, якщо вона знайдена, інакше - null.</returns>
        public ILinkableObject GetLinkableObjectByID(string uid)
        {
            // Only top-level events are searched, so the uid of a sub-event yields null.
            return flowEvents.FirstOrDefault(x => x.Uid == uid);
        }

        /// <summary>
        /// Отримати форматований текст номера події потоку.
        /// </summary>
        /// <param name="parentEvent">Батьківська подія.</param>
        /// <param name="index">Позиція в списку.</param>
        /// <returns>Форматований текст номера події потоку.</returns>
        public string GetNumber(UmlUseCaseFlowEvent parentEvent, int index = -1)
        {
            // Builds a step label from depth, position and the parent's CustomID, leaving the text
            // format to the numbering definition.
            NumberingDefinition numberingDefinition = FlowEventsNumbering;
            if (numberingDefinition == null)
                numberingDefinition = NumberingDefinition.NumbersLetters;
            int level = 0;
            if (parentEvent != null)
                level = parentEvent.GetLevel() + 1;
            int subIndex = index;
            // An index of -1 means the next free position, one past the current count. Example:
            // with no parent and 3 top-level events this calls GetNumber(0, 4, null); for a
            // top-level parent with CustomID "2" and 2 sub-events it calls GetNumber(1, 3, "2").
            if (subIndex == -1)
            {
                if (parentEvent == null)
                    subIndex = flowEvents.Count + 1;
                else
                    subIndex = parentEvent.SubEvents.Count + 1;
            }
            string parentId = null;
            if (parentEvent != null)
                parentId = parentEvent.CustomID;
            return numberingDefinition.GetNumber(level, subIndex, parentId);
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// A step in a use case's flow of events; steps form a tree through Parent and SubEvents, and
    /// the Owner link lets a step's changes reach its use case.
    /// </summary>
    [global::System.Serializable()]
    public class UmlUseCaseFlowEvent : ILinkableObject, IIdentifiable
    {
        #region Fields
        /// <summary>
        /// Every constructor sets a fresh GUID-based value; GetFromXElement overwrites it with the
        /// stored id.
        /// </summary>
        private string uid;
        private string name = "";
        private FormattedText description = new FormattedText();
        private string customID = "";
        private UmlUseCaseFlowEventType type = UmlUseCaseFlowEventType.Standard;
        private UmlUseCase owner;
        private UmlUseCaseFlowEvent parent;
        private List<UmlUseCaseFlowEvent> subEvents = new List<UmlUseCaseFlowEvent>();
        /// <summary>
        /// The default height of 80 is also the fallback GetFromXElement uses when row-height is
        /// missing.
        /// </summary>
        private int rowHeight = 80;
        #endregion

        #region Properties
        /// <summary>
        /// Унікальний ідентифікатор події потоку.
        /// </summary>
        [ComparisonKey]
        public string Uid
        {
            get { return uid; }
            // Uid, Owner, Parent and RowHeight are set without calling MarkAsChanged, unlike the
            // content properties below.
            set { uid = value; }
        }

        /// <summary>
        /// Варіант використання, якому належить подія.
        /// </summary>
        public UmlUseCase Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// Назва події потоку.
        /// </summary>
        [Comparable]
        public string Name
        {
            get { return name; }
            set
            {
                // Content setters forward a change to the owning use case only when the value
                // differs; without an Owner the mark goes nowhere.
                if (name != value)
                    MarkAsChanged();
                name = value;
            }
        }

        /// <summary>
        /// Опис події потоку.
        /// </summary>
        [Comparable]
        public FormattedText Description
        {
            get { return description; }
            set
            {
                if (description != value)
                    MarkAsChanged();
                description = value;
            }
        }

        /// <summary>
        /// Користувацький ідентифікатор, що буде показуватися.
        /// </summary>
        [Comparable]
        public string CustomID
        {
            get { return customID; }
            set
            {
                if (customID != value)
                    MarkAsChanged();
                customID = value;
            }
        }

        /// <summary>
        /// Тип події потоку.
        /// </summary>
        [Comparable]
        public UmlUseCaseFlowEventType Type
        {
            get { return type; }
            set
            {
                if (type != value)
                    MarkAsChanged();
                type = value;
            }
        }

        /// <summary>
        /// Батьківська подія потоку.
        /// </summary>
        public UmlUseCaseFlowEvent Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Підпорядковані події потоку.
        /// </summary>
        [Comparable]
        public ReadOnlyCollection<UmlUseCaseFlowEvent> SubEvents
        {
            get { return subEvents.AsReadOnly(); }
        }

        /// <summary>
        /// Висота рядка.
        /// </summary>
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Створити нову подію потоку.
        /// </summary>
        public UmlUseCaseFlowEvent()
        {
            // The "N" format writes the GUID as 32 hex digits without hyphens, after the ucfe-
            // prefix.
            uid = "ucfe-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Створити нову подію потоку.
        /// </summary>
        /// <param name="type">Тип створюваної події потоку.</param>
        public UmlUseCaseFlowEvent(UmlUseCaseFlowEventType type)
            : this()
        {
            this.type = type;
        }

        /// <summary>
        /// Створити подію потоку, копіюючи існуючу.
        /// </summary>
        /// <param name="flowEvent">Існуюча подія потоку.</param>
        public UmlUseCaseFlowEvent(UmlUseCaseFlowEvent flowEvent)
            : this()
        {
            // The copy keeps the new uid from this(), and gets a new FormattedText built from the
            // source description and recursively copied sub-events instead of shared ones.
            customID = flowEvent.customID;
            name = flowEvent.name;
            description = new FormattedText(flowEvent.description);
            subEvents = new List<UmlUseCaseFlowEvent>();
            foreach (UmlUseCaseFlowEvent sub in flowEvent.subEvents)
            {
                // AddSubEvent makes each copied child point to this copy as Parent; the copy has
                // no Owner yet, so these calls record no change.
                AddSubEvent(new UmlUseCaseFlowEvent(sub));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Зберегти подію потоку для XML.
        /// </summary>
        /// <param name="xw">Потік для запису XML.</param>
        public void Save(XmlTextWriter xw)
        {
            // id, cid, name, row height and formatted description are written every time; type is
            // written only when it is not Standard, which matches GetByName's Standard fallback on
            // load.
            xw.WriteStartElement("event");
            xw.WriteElementString("id", uid);
            xw.WriteElementString("cid", customID);
            xw.WriteElementString("name", name);
            // The invariant number format keeps the file independent of the current culture.
            xw.WriteElementString("row-height", rowHeight.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            xw.WriteStartElement("formatted-description");
            description.SaveToXml(xw);
            xw.WriteEndElement();
            // type.ToString() returns the type's text; each non-Standard type is built with the
            // three-argument constructor, so its text equals its name and GetByName can read it
            // back.
            if (type != UmlUseCaseFlowEventType.Standard)
                xw.WriteElementString("type", type.ToString());
            if (subEvents.Count > 0)
            {
                xw.WriteStartElement("sub-events");
                foreach (UmlUseCaseFlowEvent subEvent in subEvents)
                {
                    // Recursion writes the whole sub-tree nested inside this event element.
                    subEvent.Save(xw);
                }
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// Отримати із XML подію потоку.
        /// </summary>
        /// <param name="owner">Варіант використання, якому належить подія.</param>
        /// <param name="xElem">XML елемент, з якого читається подія потоку.</param>
        /// <returns>Подія потоку.</returns>
        public static UmlUseCaseFlowEvent GetFromXElement(UmlUseCase owner, XElement xElem)
        {
            // The uid generated by the constructor is replaced below by the stored id.
            UmlUseCaseFlowEvent eventReaded = new UmlUseCaseFlowEvent();

            // Owner is set before sub-events are read, so AddSubEvent passes the same owner to
            // every child.
            eventReaded.owner = owner;
            eventReaded.uid = XmlUtils.GetValue(xElem.Element("id"));

            eventReaded.customID = XmlUtils.GetValue(xElem.Element("cid"));
            eventReaded.name = XmlUtils.GetValue(xElem.Element("name"));
            eventReaded.rowHeight = Parsers.ParseIntInvariant(XmlUtils.GetValue(xElem.Element("row-height")), 80);

            // A plain description element holding non-whitespace text takes priority over
            // formatted-description; when neither is present the default empty FormattedText
            // stays.
            string rawDesc = XmlUtils.GetValue(xElem.Element("description"));
            if (!string.IsNullOrWhiteSpace(rawDesc))
            {
                eventReaded.description = new FormattedText(rawDesc);
            }
            else
            {
                XElement xeFormattedDescription = xElem.Element("formatted-description");
                if (xeFormattedDescription != null)
                {
                    FormattedText text = FormattedText.LoadFromXml(xeFormattedDescription.Element("text"), true);
                    eventReaded.description = text;
                }
            }
            // A missing or unknown type name resolves to Standard.
            eventReaded.type = UmlUseCaseFlowEventType.GetByName(XmlUtils.GetValue(xElem.Element("type")));

            XElement xeSubEvents = xElem.Element("sub-events");
            if (xeSubEvents != null)
            {
                foreach (var subEventElement in xeSubEvents.Elements("event"))
                {
                    // Each child is read recursively and attached through AddSubEvent, which sets
                    // its Parent to this event; since owner is already set, these calls forward
                    // MarkAsChanged to the use case.
                    eventReaded.AddSubEvent(GetFromXElement(owner, subEventElement));
                }
            }
            return eventReaded;
        }

        /// <summary>
        /// Добавити підпорядковану подію.
        /// </summary>
        /// <param name="flowEvent">Подія потоку.</param>
        public void AddSubEvent(UmlUseCaseFlowEvent flowEvent)
        {
            // The child takes this event's current owner and gets this event as Parent, so
            // GetLevel counts it one level deeper.
            MarkAsChanged();
            flowEvent.owner = owner;
            flowEvent.parent = this;
            subEvents.Add(flowEvent);
        }

        /// <summary>
        /// Вставити підпорядковану подію.
        /// </summary>
        /// <param name="index">Позиція вставки.</param>
        /// <param name="flowEvent">Подія потоку.</param>
        public void InsertSubEvent(int index, UmlUseCaseFlowEvent flowEvent)
        {
            MarkAsChanged();
            flowEvent.owner = owner;
            flowEvent.parent = this;
            subEvents.Insert(index, flowEvent);
        }

        /// <summary>
        /// Видалити підпорядковану подію.
        /// </summary>
        /// <param name="flowEvent">Подія потоку.</param>
        public void RemoveSubEvent(UmlUseCaseFlowEvent flowEvent)
        {
            MarkAsChanged();
            // Owner and Parent are cleared and MarkAsChanged runs even when the event was not a
            // child of this one.
            flowEvent.owner = null;
            flowEvent.parent = null;
            subEvents.Remove(flowEvent);
        }

        /// <summary>
        /// Отримати позицію підпорядкованої події.
        /// </summary>
        /// <param name="flowEvent">Подія потоку.</param>
        /// <returns>Позиція події.</returns>
        public int IndexOfSubEvent(UmlUseCaseFlowEvent flowEvent)
        {
            // List.IndexOf returns -1 when the event is not a direct child.
            return subEvents.IndexOf(flowEvent);
        }

        #region ILinkableObject Members

        public string ObjectUid
        {
            // Links identify a step by its Uid.
            get { return Uid; }
        }

        /// <summary>
        /// Власник події потоку.
        /// </summary>
        public ILinkableObjectOwner ObjectOwner
        {
            // The owning use case resolves link uids back to steps through GetLinkableObjectByID.
            get { return owner; }
        }

        /// <summary>
        /// Отримати назву для події потоку.
        /// </summary>
        /// <param name="format">Не використовується.</param>
        /// <returns>Назва події потоку.</returns>
        public string GetName(LinkableObjectNameFormat format)
        {
            // The format argument is ignored; the result is the custom ID, a space, then the name,
            // so CustomID "3" and name "Pay" give "3 Pay".
            return customID + " " + name;
        }

        /// <summary>
        /// Отримати доступні формати.
        /// </summary>
        /// <returns>Доступний формат.</returns>
        public LinkableObjectNameFormat[] GetFormats()
        {
            // Only the default format is offered, in line with GetName ignoring its argument.
            return new LinkableObjectNameFormat[1] { LinkableObjectNameFormat.Default };
        }
        #endregion

        /// <summary>
        /// Отримати рівень рівень події потоку.
        /// </summary>
        /// <returns>Рівень події потоку.</returns>
        public int GetLevel()
        {
            int level = 0;
            UmlUseCaseFlowEvent parentEvent = this;
            // Walks up the Parent chain counting steps: a top-level event gives 0, its child 1, a
            // grandchild 2.
            while ((parentEvent = parentEvent.Parent) != null)
                level++;
            return level;
        }

        private void MarkAsChanged()
        {
            // Without an owner the change is not recorded anywhere.
            if (owner != null)
                owner.MarkAsChanged();
        }
        #endregion
    }

    /// <summary>
    /// A set of step kinds, each with a name used for storage, a display text, an integer value
    /// that decides equality, and an icon.
    /// </summary>
    [global::System.Serializable()]
    public class UmlUseCaseFlowEventType : INamedIconEnumeration
    {
        /// <summary>
        /// Declared before the static instances so the list exists when their constructors add
        /// themselves; C# runs static field initializers in textual order.
        /// </summary>
        private static readonly List<UmlUseCaseFlowEventType> types = new List<UmlUseCaseFlowEventType>();
        public static ReadOnlyCollection<UmlUseCaseFlowEventType> Types
        {
            get { return types.AsReadOnly(); }
        }

        /// <summary>
        /// Standard is the fallback for GetByValue and GetByName, and Save never writes it to XML.
        /// </summary>
        public static readonly UmlUseCaseFlowEventType Standard = new UmlUseCaseFlowEventType("Standard", "", 0, global::ElleRen.Resources.Properties.Resources.StandardStep);
        /// <summary>
        /// The remaining kinds use the three-argument constructor, so their display text equals
        /// their name.
        /// </summary>
        public static readonly UmlUseCaseFlowEventType If = new UmlUseCaseFlowEventType("If", 1, global::ElleRen.Resources.Properties.Resources.IfStep);
        public static readonly UmlUseCaseFlowEventType Else = new UmlUseCaseFlowEventType("Else", 2, global::ElleRen.Resources.Properties.Resources.ElseStep);
        public static readonly UmlUseCaseFlowEventType ElseIf = new UmlUseCaseFlowEventType("ElseIf", 3, global::ElleRen.Resources.Properties.Resources.ElseIfStep);

        public static readonly UmlUseCaseFlowEventType ForEachLoop = new UmlUseCaseFlowEventType("ForEach", 4, global::ElleRen.Resources.Properties.Resources.ForEachLoopStep);
        public static readonly UmlUseCaseFlowEventType WhileLoop = new UmlUseCaseFlowEventType("While", 5, global::ElleRen.Resources.Properties.Resources.WhileLoopStep);
        public static readonly UmlUseCaseFlowEventType ExitLoop = new UmlUseCaseFlowEventType("ExitLoop", 6, global::ElleRen.Resources.Properties.Resources.ExitLoopStep);
        public static readonly UmlUseCaseFlowEventType ResumeLoop = new UmlUseCaseFlowEventType("ResumeLoop", 7, global::ElleRen.Resources.Properties.Resources.ResumeLoopStep);

        public static readonly UmlUseCaseFlowEventType GoTo = new UmlUseCaseFlowEventType("GoTo", 8, global::ElleRen.Resources.Properties.Resources.GoToStep);

        private string name;
        public override string ToString()
        {
            return text;
        }

        /// <summary>
        /// Hashing and equality both use only value, so two instances with the same value are equal
        /// whatever their name or icon.
        /// </summary>
        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Comparing GetType makes an instance of a derived type unequal to a base instance
            // with the same value.
            if (obj == null || GetType() != obj.GetType())
                return false;
            return ((UmlUseCaseFlowEventType)obj).value == value;
        }


        public static UmlUseCaseFlowEventType GetByValue(int value)
        {
            // An unknown value falls back to Standard instead of null; with duplicate values the
            // earliest registered instance wins.
            return types.FirstOrDefault(x => x.value == value) ?? Standard;
        }

        public static UmlUseCaseFlowEventType GetByName(string name)
        {
            // Matches Name exactly and case-sensitively; a null or unknown name yields Standard.
            return types.FirstOrDefault(x => x.name == name) ?? Standard;
        }

        private string text;
        private int value;
        private Image icon;

        public string Name { get { return name; } }
        public string Text { get { return text; } }
        [Comparable(IsSummary = true)]
        public int Value { get { return value; } }
        public Image Icon { get { return icon; } }

        public UmlUseCaseFlowEventType(string name, int value, Image icon)
            : this(name, name, value, icon)
        {
        }
        /// <summary>
        /// Every instance, including any created outside this class through the public
        /// constructors, registers itself in types and so becomes visible to Types, GetByValue and
        /// GetByName.
        /// </summary>
        public UmlUseCaseFlowEventType(string name, string text, int value, Image icon)
        {
            this.name = name;
            this.text = text;
            this.value = value;
            this.icon = icon;
            types.Add(this);
        }
    }
}
