using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Projecting.Settings;
using ElleRen.Projecting.Styles;
using ElleRen.Projecting.Types;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands;
using ElleRen.Projecting.Logging;
using ElleRen.Core;
using ElleRen.DiagramItems;

namespace ElleRen.Projecting
{
    /// <summary>
    /// Represents a project in the application.
    /// </summary>
    public class Project
    {

        #region Properties

        /// <summary>
        /// Counters for default names. Each one is raised before use, so the first name it gives
        /// ends in 1.
        /// </summary>
        private int modelCounter;
        private int diagramCounter;
        private int classDiagramCounter;
        private int useCaseDiagramCounter;
        private int activityDiagramCounter;
        private int sequenceDiagramCounter;
        private int stateMachineDiagramCounter;
        private int profileDiagramCounter;
        private int objectDiagramCounter;
        private int communicationDiagramCounter;
        private int deploymentDiagramCounter;
        private int crcCardDiagramCounter;
        private int mindMapCounter;
        /// <summary>
        /// Starts at 1 because GetDefaultCommentName post-increments, so the first comment is
        /// "Comment 1".
        /// </summary>
        private int commentCounter = 1;

        /// <summary>
        /// Keyed by type and stereotype. One dictionary drives default names, the other custom IDs,
        /// so they count independently.
        /// </summary>
        private Dictionary<ItemType, int> entityCounters = new Dictionary<ItemType, int>();
        private Dictionary<ItemType, int> entityIdCounters = new Dictionary<ItemType, int>();

        private Random rnd = new Random();

        private IMainForm registredForm;
        public IMainForm RegistredForm
        {
            get { return registredForm; }
            set { registredForm = value; }
        }
        private CommandStack executedCommands = new CommandStack();
        public CommandStack ExecutedCommands
        {
            get { return executedCommands; }
            private set { executedCommands = value; }
        }
        private string name;
        /// <summary>
        /// Gets and sets the name of the project.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string description;
        /// <summary>
        /// Gets and sets the description of the project.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string authors;
        /// <summary>
        /// Gets and sets the authors of the project.
        /// </summary>
        public string Authors
        {
            get { return authors; }
            set { authors = value; }
        }
        private bool isChanged;
        /// <summary>
        /// gets and sets true, if the project has changed since the last save.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
            set { isChanged = value; }
        }
        private List<Model> models = new List<Model>();
        /// <summary>
        /// Gets and Sets the models of the project.
        /// </summary>
        public List<Model> Models
        {
            get { return models; }
            set { models = value; }
        }
        /// <summary>
        /// Project-level items keyed by Uid. AddItem makes sure each key is unique.
        /// </summary>
        protected Dictionary<string, AbstractDiagramItem> items = new Dictionary<string, AbstractDiagramItem>();
        /// <summary>
        /// Gets all entities in thhe project.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<AbstractDiagramItem> Items
        {
            get
            {
                // Returns a fresh snapshot each time, so callers may change the project while they
                // iterate over it.
                return items.Select(x => x.Value).ToList().AsReadOnly();
            }
        }
        private ElleRen.Projecting.Styles.StyleSet styleSet;
        /// <summary>
        /// Gets and sets the style set of the project.
        /// </summary>
        public ElleRen.Projecting.Styles.StyleSet StyleSet
        {
            get { return styleSet; }
            // Raises StyleSetChanged on every assignment, even when the same set is assigned
            // again.
            set { 
                styleSet = value;
                this.OnStyleSetChanged(new System.EventArgs());
            }
        }
        private TypeSet typeSet = TypeSet.DefaultTypeSet;
        /// <summary>
        /// Gets and sets the type whihc are used in the project.
        /// </summary>
        public TypeSet TypeSet
        {
            get { return typeSet; }
            set { typeSet = value; }
        }
        private GridSettings gridSettings = new GridSettings();
        /// <summary>
        /// Gets and sets the grid settings of the project.
        /// </summary>
        public GridSettings GridSettings
        {
            get { return gridSettings; }
            set { gridSettings = value; }
        }
        private GlobalSettings globalSettings = new GlobalSettings();
        /// <summary>
        /// Gets and sets the global settings of the project.
        /// </summary>
        public GlobalSettings GlobalSettings
        {
            get { return globalSettings; }
            set { globalSettings = value; }
        }
        private ProjectLog log = new ProjectLog();
        /// <summary>
        /// Gets and sets the log of the project.
        /// </summary>
        public ProjectLog Log
        {
            get { return log; }
            set { log = value; }
        }
        #endregion

        #region Events
        public event EventHandler StyleSetChanged;
        protected void OnStyleSetChanged(EventArgs e)
        {
            if(StyleSetChanged!=null)
                StyleSetChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Initializes a new object of the Project class.
        /// </summary>
        public Project(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Generates the uniqe Icon Id for the selected type of object.
        /// </summary>
        /// <param name="forDiagramItem">true, if it should generate Id for diagram item, false if for element of the project</param>
        /// <returns>A uniqe Id in a string format.</returns>
        public string GenerateUniqueId (bool forDiagramItem)
        {
            // Item IDs are "di" followed by two nine-digit numbers, for example "di" + 123456789 +
            // 987654321. The loop retries until the ID is not yet a key in items.
            if (forDiagramItem)
            {
                // A new Random is created on every call. Two calls in quick succession may get the
                // same seed and produce the same first candidate.
                Random rndForDi = new Random();
                int part1, part2;
                string Id;
                do
                {
                    part1 = rndForDi.Next(100000000, 999999999);
                    part2 = rndForDi.Next(100000000, 999999999);
                    Id = "di" + part1.ToString() + part2.ToString();
                } while
                  (
                    items.ContainsKey(Id)
                   );
                return Id;
            }
            // Project-element IDs use the "p" prefix and are checked only against model and
            // diagram Uids.
            HashSet<string> usedIds = new HashSet<string>();
            foreach (Model m in models)
            {
                usedIds.Add(m.Uid);
                foreach (Diagram d in m.Diagrams)
                {
                    usedIds.Add(d.Uid);
                }
            }
            string idForIcon;
            int part1_, part2_;
            do
            {
                part1_ = rnd.Next(100000000, 999999999);
                part2_ = rnd.Next(100000000, 999999999);
                idForIcon = "p" + part1_.ToString() + part2_.ToString();
            } while
               (usedIds.Contains(idForIcon));
            return idForIcon;
        }

        /// <summary>
        /// Gets the item by the selected id.
        /// </summary>
        /// <param name="id">The selected Id.</param>
        /// <returns>BaseIcon, which has selected Id or null if icon is not found.</returns>
        public IProjectItem GetItemById(string id)
        {
            // Looks at models first, then diagrams, then items inside each diagram, and returns
            // the first match in that order.
            foreach (Model m in models)
            {
                if (m.Uid == id) return m;
                foreach (Diagram d in m.Diagrams)
                {
                    if (d.Uid == id) return d;
                    ConcreteDiagramItem r = d.GetItem(id);
                    if (r != null) return r;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the diagram by the selected id.
        /// </summary>
        /// <param name="id">The selected Id.</param>
        /// <returns>Diagram, which has selected Id or null if diagram is not found.</returns>
        public Diagram GetDiagramById(string id)
        {
            foreach (Model m in models)
            {
                foreach (Diagram d in m.Diagrams)
                {
                    if (d.Uid == id) return d;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets an item with the selected name.
        /// </summary>
        /// <param name="name">The selected name.</param>
        /// <returns>AbstractDiagramItem which has selected name or null if item is not found.</returns>
        public AbstractDiagramItem GetDiagramItemByName(string name)
        {

            foreach (KeyValuePair<string, AbstractDiagramItem> item in items)
            {
                if (item.Value.Name == name) return item.Value;
            }
            return null;
        }
        /// <summary>
        /// Gets an item with the selected name and type.
        /// </summary>
        /// <param name="name">The selected name.</param>
        /// <param name="ofType">The selected type.</param>
        /// <returns>AbstractDiagramItem which has selected name and type or null if item is not found.</returns>
        public AbstractDiagramItem GetDiagramItemByName(string name, Type ofType)
        {
            foreach (KeyValuePair<string, AbstractDiagramItem> item in items)
            {
                // IsAssignableFrom lets ofType be a base type or interface, so subclasses match
                // too.
                if (ofType.IsAssignableFrom(item.Value.GetType()) && item.Value.Name==name) return item.Value;
            }
            return null;
        }
        /// <summary>
        /// Gets the diagram item by the selected id.
        /// </summary>
        /// <param name="id">The selected Id.</param>
        /// <returns>AbstractDiagramItem which has selected Id or null if item is not found.</returns>
        public AbstractDiagramItem GetDiagramItemById(string id)
        {
            // Returns null for an unknown id. A null id makes ContainsKey throw.
            if (!items.ContainsKey(id)) return null;
            return items[id];
        }

        /// <summary>
        /// Gets the model of the selected item.
        /// </summary>
        /// <param name="item">An item to check.</param>
        /// <returns>The model, where the item is stored. Or null, if the item is not an item in the projectframe or if the item is independent from the model.</returns>
        public Model GetModelOfItem(Object item)
        {
            // Only models and diagrams are resolved. Any other object gives null.
            if (item is Model) return (Model)item;
            if (item is Diagram) return ((Diagram)item).Model;
            return null;
        }
        /// <summary>
        /// Gets the diagram of the selected item.
        /// </summary>
        /// <param name="item">An item to check.</param>
        /// <returns>The diagram, where the item is stored. Or null, if the item is not an icon in the projectframe or if the item is independent from the diagrams.</returns>
        public Diagram GetDiagramOfItem(Object item)
        {
            if (item is Model) return null;
            if (item is Diagram) return (Diagram)item;
            return null;
        }
        /// <summary>
        /// Gets a default name for a model.
        /// </summary>
        public string GetDefaultNameForModel()
        {
            modelCounter++;
            return "Model " + modelCounter.ToString();
        }
        /// <summary>
        /// Gets a default name for a diagram.
        /// </summary>
        public string GetDefaultNameForDiagram()
        {
            diagramCounter++;
            return "Diagram " + diagramCounter.ToString();
        }

        /// <summary>
        /// Returns a default diagram name, based on the name prefix and counter of the diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>A default diagram name.</returns>
        public string GetDefaultNameForDiagram(Diagram diagram)
        {
            // The checks run in order and the first matching type wins. A subclass placed before
            // its base type would take the base type's name.
            if (diagram is Diagrams.UmlDiagrams.UmlClassDiagram)
            {
                classDiagramCounter++;
                return "ClassDiagram" + classDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlUseCaseDiagram)
            {
                useCaseDiagramCounter++;
                // This prefix has a trailing space that the others lack, for example
                // "UseCaseDiagram 1" next to "ClassDiagram1".
                return "UseCaseDiagram " + useCaseDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlActivityDiagram)
            {
                activityDiagramCounter++;
                return "ActivityDiagram" + activityDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlStateMachineDiagram)
            {
                stateMachineDiagramCounter++;
                return "StateMachineDiagram" + stateMachineDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlSequenceDiagram)
            {
                sequenceDiagramCounter++;
                return "SequenceDiagram" + sequenceDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlPackageDiagram)
            {
                // Package diagrams advance the class-diagram counter, so class and package names
                // share one sequence.
                classDiagramCounter++;
                return "PackageDiagram" + classDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlProfileDiagram)
            {
                profileDiagramCounter++;
                return "ProfileDiagram" + profileDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlObjectDiagram)
            {
                objectDiagramCounter++;
                return "ObjectDiagram" + objectDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlCommunicationDiagram)
            {
                communicationDiagramCounter++;
                return "CommunicationDiagram" + communicationDiagramCounter.ToString();
            }
            if (diagram is Diagrams.UmlDiagrams.UmlDeploymentDiagram)
            {
                deploymentDiagramCounter++;
                return "DeploymentDiagram" + deploymentDiagramCounter.ToString();
            }
            if (diagram is Diagrams.Other.CrcCardDiagram)
            {
                crcCardDiagramCounter++;
                return "CrcCardDiagram" + crcCardDiagramCounter.ToString();
            }
            if (diagram is Diagrams.Other.MindMap)
            {
                mindMapCounter++;
                return "MindMap" + mindMapCounter.ToString();
            }
            // Unknown diagram types share diagramCounter with the parameterless overload.
            diagramCounter++;
            return "Diagram" + diagramCounter.ToString();
          
        }

        /// <summary>
        /// Executes the selected command.
        /// </summary>
        /// <param name="cmd">A command to execute.</param>
        public void Execute(Command cmd)
        {
          
            this.IsChanged = true;
            // Keeps the undo history near 500 entries by dropping the oldest one, which is the
            // last node because new entries go first.
            if (ExecutedCommands.UndoStack.Count > 500)
            {
                this.ExecutedCommands.UndoStack.RemoveLast();
            }
            if (cmd.IsAutoCumulative)
            {
                // The command runs first, and Execute returns the entry kept for undo.
                Command finishedHistoryCommand = cmd.Execute();
                // If the newest undo entry can absorb this command, the two merge into one entry
                // that replaces it, so one undo reverts both.
                if ((ExecutedCommands.UndoStack.First != null) && (ExecutedCommands.UndoStack.First.Value.CanBeCumulatedWith(cmd)))
                {
                    finishedHistoryCommand.CumulateWith(ExecutedCommands.UndoStack.First.Value);
                    ExecutedCommands.UndoStack.RemoveFirst();
                }
                this.ExecutedCommands.UndoStack.AddFirst(finishedHistoryCommand);
            }
            else
            {
                this.ExecutedCommands.UndoStack.AddFirst(cmd.Execute());
            }

            // Any new command clears redo, since redone commands would no longer apply to the
            // changed state.
            executedCommands.RedoStack.Clear();

            // Only commands that create or remove items change the tree, so only those refresh the
            // registered form.
            if (cmd is IDiagramItemLifeCycleCommand || cmd is IProjectItemLifeCycleCommand)
            {
                if (this.registredForm != null)
                {
                    this.registredForm.RefreshProjectTree();
                }
            }                
        }
        /// <summary>
        /// Execute the command, which was created from the selected command prototype.
        /// </summary>
        /// <param name="cmd">A command prototype, ehich will be transformed in the command.</param>
        public void Execute(ICommandPrototype cmd)
        {
            ExecutedCommands.UndoStack.AddFirst(cmd.Execute());
            executedCommands.RedoStack.Clear();
        }

        /// <summary>
        /// Binds the entities together after the loading.
        /// </summary>
        public void BindEntities()
        {
            // This local shadows the field. The loop goes over a snapshot, and lookups use
            // this.items.
            System.Collections.ObjectModel.ReadOnlyCollection<AbstractDiagramItem> items = this.Items;
            foreach (AbstractDiagramItem v in items)
            {
                if (v is AbstractRelation)
                {
                    AbstractRelation tr = (AbstractRelation)v;
                    // Relations keep their ends as IDs after loading. IDs that are missing or
                    // unknown leave that end unbound.
                    if (tr.FromItemId != null && this.items.ContainsKey(tr.FromItemId))
                    {
                        tr.FromItem = this.items[tr.FromItemId];
                    }
                    if (tr.ToItemId != null && this.items.ContainsKey(tr.ToItemId))
                    {
                        tr.ToItem = this.items[tr.ToItemId];
                    }
                }
                else if (v is DiagramItems.UmlObjects.UmlFragment)
                {
                    DiagramItems.UmlObjects.UmlFragment tf = (DiagramItems.UmlObjects.UmlFragment)v;
                    foreach (string partId in tf.OperandRefs)
                    {
                        // The indexer throws KeyNotFoundException for an unknown operand ID. The
                        // refs are cleared afterwards, so binding a second time adds nothing.
                        tf.Operands.Add((DiagramItems.UmlObjects.UmlInteractionOperand)this.items[partId]);
                    }
                    tf.OperandRefs.Clear();
                }
                else if (v is DiagramItems.Crc.CrcCard)
                {
                    DiagramItems.Crc.CrcCard crcCard = (DiagramItems.Crc.CrcCard)v;
                    crcCard.BindEntities(this);
                    
                }
                else
                {
                    v.BindReferences();
                }
            }

            // Turns containers that loaded as placeholders into real items of the same diagram.
            // GetItem may give null when the ID is absent there.
            foreach (Model m in models)
            {
                foreach (Diagram d in m.Diagrams)
                {
                    foreach (DiagramLayer layer in d.Layers)
                    {
                        foreach (ConcreteDiagramItem c in layer.Items)
                        {
                            if (c.Container is ItemPlaceholder)
                            {
                                c.Container = d.GetItem(((ItemPlaceholder)c.Container).PlaceholderForItemWithId);
                            }
                        }
                    }
                }
            }

            // This pass runs after the containers are bound, so the items it binds see real
            // containers.
            foreach (Model m in models)
            {
                foreach (Diagram d in m.Diagrams)
                {
                    foreach (DiagramLayer layer in d.Layers)
                    {
                        foreach (ConcreteDiagramItem v in layer.Items)
                        {
                            if (v is DiagramItems.Concrete.ConcreteRelation)
                            {
                                ((DiagramItems.Concrete.ConcreteRelation)v).BindToEntities(d);
                            }
                            else if (v is DiagramItems.UmlObjects.ConcreteUmlSequenceAction)
                            {
                                ((DiagramItems.UmlObjects.ConcreteUmlSequenceAction)v).BindToEntities(d);
                            }
                            else if (v is DiagramItems.UmlObjects.ConcreteUmlObject)
                            {
                                ((DiagramItems.UmlObjects.ConcreteUmlObject)v).BindToEntities(this);
                            }
                            else if (v is DiagramItems.UmlObjects.ConcreteUmlCommunicationLifeline)
                            {
                                ((DiagramItems.UmlObjects.ConcreteUmlCommunicationLifeline)v).BindToEntities(this);
                            }
                            else if (v is DiagramItems.UmlObjects.UmlCommentConnector)
                            {
                                DiagramItems.UmlObjects.UmlCommentConnector uml = (DiagramItems.UmlObjects.UmlCommentConnector)v;
                                uml.CommentItem = (DiagramItems.Concrete.ConcreteEntity)d.GetItem(uml.CommentItem.Uid);
                                uml.CommentedItem = (DiagramItems.Concrete.ConcreteEntity)d.GetItem(uml.CommentedItem.Uid);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Registers the mainform for commands, which recquire a refreshement of mainform, for example a project tree.
        /// </summary>
        /// <param name="form">The form to register.</param>
        public void RegisterMainForm(IMainForm form)
        {
            this.registredForm = form;
        }

        /// <summary>
        /// Gets a default uniqe entity name by the selected type.
        /// </summary>
        /// <param name="type">The entity type.</param>
        /// <param name="stereotype">The selected stereotype.</param>
        /// <returns>A default name of the entity.</returns>
        public string GetDefaultName(Type type, string stereotype)
        {
            // Names are counted separately for each pair of type and stereotype, for example
            // "Class1", "Class2".
            ItemType entityType = new ItemType(type, stereotype);

            if (entityCounters.ContainsKey(entityType))
            {
                entityCounters[entityType]++;
                return GetTypeName(entityType) + (entityCounters[entityType]);
            }
            else
            {
                entityCounters.Add(entityType, 1);
                return GetTypeName(entityType) + "1";
            }
        }

        /// <summary>
        /// Returns the name of the entity, based on the given entity type.
        /// </summary>
        /// <param name="entityType">Type of the entity.</param>
        public static string GetTypeName(ItemType entityType)
        {
            if (AllItems.Instance.EntityNames.ContainsKey(entityType))
                return (AllItems.Instance.EntityNames[entityType]);
            // Without a registered name, a stereotype such as "entity" becomes "Entity". Failing
            // that, the CLR type name is used.
            if (!string.IsNullOrEmpty(entityType.Stereotype))
                return (entityType.Stereotype.Substring(0, 1).ToUpper() + entityType.Stereotype.Substring(1));

            return (entityType.Type.Name);
        }

        /// <summary>
        /// Returns a default comment item name.
        /// </summary>
        public string GetDefaultCommentName()
        {
            return "Comment " + (commentCounter++);

        }

        /// <summary>
        /// Returns the name of the entity, based on the given entity type.
        /// </summary>
        /// <param name="type">Type of the entity.</param>
        public static string GetTypeName(Type type)
        {
            return GetTypeName(new ItemType(type, null));
        }

        /// <summary>
        /// Removes an item from the project.
        /// </summary>
        /// <param name="item">An item to remove.</param>
        public void RemoveItem(AbstractDiagramItem item)
        {
            items.Remove(item.Uid);
        }

        /// <summary>
        /// Gets all references of the item of all diagrams in the project.
        /// </summary>
        /// <param name="item">An item to get references from.</param>
        public Dictionary<ConcreteDiagramItem, Diagram> GetAllReferencesOf(AbstractDiagramItem item)
        {
            Dictionary<ConcreteDiagramItem, Diagram> res = new Dictionary<ConcreteDiagramItem, Diagram>();
            foreach (Model m in models)
            {
                foreach (Diagram d in m.Diagrams)
                {
                    ConcreteDiagramItem cdi = d.GetItem(item.Uid);
                    if (cdi != null)
                    {
                        res.Add(cdi, d);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Adds an item to the project.
        /// </summary>
        /// <param name="item">An item to add.</param>
        public void AddItem(AbstractDiagramItem item)
        {
            if (item == null) return;
            bool hasUniqueId = false;
            // Passes true only when the Uid is already taken, which lets UpdateItemId assign a new
            // ID before the item is added. Add still throws if the Uid remains a duplicate.
            if (!string.IsNullOrEmpty(item.Uid) && items.ContainsKey(item.Uid)) hasUniqueId = true;
            item.UpdateItemId(this, hasUniqueId);
            items.Add(item.Uid, item);
        }

        /// <summary>
        /// Gets default custom id (user defined format) for an item.
        /// </summary>
        public string GetDefaultCustomID(AbstractDiagramItem item, int number)
        {
            // Looks up the format by type and first stereotype, then by type alone, and falls back
            // to "ITM###".
            string stereotype = item.Stereotypes.FirstOrDefault();
            ItemType entityType = new ItemType(item.GetType(), stereotype);
            string format = "ITM###";
            if (AllItems.Instance.EntityIdFormats.ContainsKey(entityType))
            {
                format = AllItems.Instance.EntityIdFormats[entityType];

            }
              
            else
            {
                entityType = new ItemType(item.GetType(), null);
                if (AllItems.Instance.EntityIdFormats.ContainsKey(entityType))
                {
                    format = AllItems.Instance.EntityIdFormats[entityType];
                }
            }
            return GetIDInFormat(format, number);
        }
        /// <summary>
        /// Gets default custom id (user defined format) for an item.
        /// </summary>
        public string GetDefaultCustomID(AbstractDiagramItem item)
        {
            string stereotype = item.Stereotypes.FirstOrDefault();
            ItemType entityType = new ItemType(item.GetType(), stereotype);
            // Unlike the overload above, this one has no fallback. The indexer throws when no
            // format is registered for the type and stereotype.
            string format =AllItems.Instance.EntityIdFormats[entityType];
            int number = 0;

            if(entityIdCounters.ContainsKey(entityType))
            {
                entityIdCounters[entityType]++;
                number = entityIdCounters[entityType];
            }
            else
            {
                entityIdCounters.Add(entityType, 1);
                number = 1;
            }

            return GetIDInFormat(format, number);
         }

        /// <summary>
        /// Creates id based on the number and format.
        /// </summary>
        /// <param name="format">A format.</param>
        /// <param name="number">A number to get ID.</param>
        private string GetIDInFormat(string format, int number)
        {
            // Fills '#' marks from the right with digits and pads any left over with zeros. For
            // example, "ITM###" with 42 gives "ITM042". Digits that do not fit are inserted before
            // the leftmost mark, so "A##" with 1234 gives "A1234".
            string num = number.ToString();
            int lastIndex = format.Length;
            for (int i = num.Length - 1; i >= 0; i--)
            {
                int index = format.LastIndexOf('#');
                if (index >= 0)
                {
                    format = format.Remove(index, 1);
                    format = format.Insert(index, num[i].ToString());
                    lastIndex = index;
                }
                else
                {
                    format = format.Insert(lastIndex, num.Substring(0, i + 1));
                }
            }            
            format = format.Replace("#", "0");
           

            return format;
           
        }

        /// <summary>
        /// Removes the item from the project.
        /// </summary>
        public void RemoveDiagram(Diagram item)
        {
            foreach (Model m in models)
            {
                // Removes the diagram from the first model that holds it and does nothing if no
                // model does.
                if (m.Diagrams.Contains(item))
                {
                    m.Diagrams.Remove(item);
                    return;
                }
            }
        }

        public void AddDiagram(Model model, Diagram item)
        {
            model.Diagrams.Add(item);
        }
        /// <summary>
        /// Checks if the project is empty.
        /// </summary>
        /// <returns>true, if the project is empty.</returns>
        public bool IsEmpty()
        {
            // Counts a project as not empty once a model or diagram name has been handed out, even
            // if nothing remains in it.
            if (items.Count == 0 && models.Count == 0 && modelCounter == 0 && diagramCounter == 0) return true;
            return false;

        }
    }
}
