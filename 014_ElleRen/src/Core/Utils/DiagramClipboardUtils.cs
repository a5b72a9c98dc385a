using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Cloning;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Clipboard;
using WinFormsClipboard = System.Windows.Forms.Clipboard;
using DataFormats = System.Windows.Forms.DataFormats;
using DataObject = System.Windows.Forms.DataObject;

namespace ElleRen.Core.Utils
{
    /// <summary>
    /// Copies project items (diagram elements, diagrams, folders, fields) to the clipboard and
    /// pastes them: the copied items stay in this process and the clipboard carries a mark of them
    /// and their names as text; each paste takes fresh clones of them.
    /// </summary>
    public static class DiagramClipboardUtils
    {
        /// <summary>The clipboard format that marks the items this process copied.</summary>
        private const string ProjectItemsFormat = "ElleRen.ProjectItems";

        private static IList copiedItems;
        private static string copiedMark;

        /// <summary>
        /// The command that adds the elements to the diagram: pasted as instances they share the
        /// model elements that the project holds; otherwise their model elements are new. Unless
        /// they keep their position, they move down and right by a step while one would lie on an
        /// element of the diagram (a copy pasted beside its original).
        /// </summary>
        public static Command GetInsertItemsCommand(Project project, Diagram targetDiagram, List<IConcreteDiagramElement> items, PasteType type)
        {
            var placed = items.Where(x => !(x is DiagramItems.Concrete.ConcreteRelation)).ToList();
            while (type != PasteType.KeepOriginalPosition && placed.Any(x => targetDiagram.AllElements.Any(e => e.Bounds == x.Bounds)))
            {
                foreach (IConcreteDiagramElement item in placed)
                    item.Bounds = new System.Drawing.RectangleF(item.Bounds.X + PasteStep, item.Bounds.Y + PasteStep, item.Bounds.Width, item.Bounds.Height);
            }
            return new AddDiagramElementsCommand(targetDiagram, items, type == PasteType.PasteInstance);
        }

        /// <summary>How far a pasted copy moves from an element that it would lie on.</summary>
        private const float PasteStep = 20;

        /// <summary>
        /// As the four-argument form; the original ids tell which pasted model elements are clones
        /// of which elements of the project.
        /// </summary>
        public static Command GetInsertItemsCommand(Project project, Diagram targetDiagram, List<IConcreteDiagramElement> items, PasteType type, IReadOnlyDictionary<IModelElement, string> originalIds)
        {
            return GetInsertItemsCommand(project, targetDiagram, items, type);
        }

        public static void CopyDiagrams(List<Diagram> diagrams)
        {
            Put(diagrams, diagrams.Select(x => x.Name), true, true);
        }

        public static void CopyProjectFolders(List<Folder> folders)
        {
            Put(folders, folders.Select(x => x.Name), true, true);
        }

        /// <summary>
        /// Fields go to the clipboard as objects and as text (their names); a field has no picture
        /// of its own, so the picture formats are left out.
        /// </summary>
        public static void CopyToClipboard(List<BaseField> fields, bool objects, bool bitmap, bool vector, bool text, IntPtr windowHandle, RelationshipRenderingOrder order)
        {
            Put(fields, fields.Select(x => x.Name), objects, text);
        }

        private static void Put(IList items, IEnumerable<string> names, bool objects, bool text)
        {
            if (items == null || items.Count == 0)
                return;
            var data = new DataObject();
            if (objects)
                MarkCopied(data, items);
            string joined = string.Join(Environment.NewLine, names.Where(x => !string.IsNullOrEmpty(x)));
            if (text && joined.Length > 0)
                data.SetData(DataFormats.UnicodeText, joined);
            WinFormsClipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// The items stay in this process as the ones copied; the data object carries their mark.
        /// </summary>
        public static void MarkCopied(DataObject data, IList items)
        {
            copiedItems = items.Cast<object>().ToList();
            copiedMark = Guid.NewGuid().ToString();
            data.SetData(ProjectItemsFormat, copiedMark);
        }

        /// <summary>
        /// The items on the clipboard: the ones this process copied while the clipboard still
        /// carries their mark, else diagram elements put there by the program's element copy; null
        /// when there are none.
        /// </summary>
        private static List<object> GetClipboardItems()
        {
            try
            {
                if (copiedItems != null && WinFormsClipboard.ContainsData(ProjectItemsFormat) && WinFormsClipboard.GetData(ProjectItemsFormat) as string == copiedMark)
                    return copiedItems.Cast<object>().ToList();
                if (WinFormsClipboard.GetData(DataFormats.Serializable) is IEnumerable elements)
                    return elements.OfType<IConcreteDiagramElement>().Cast<object>().ToList();
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // The clipboard is held by another program.
            }
            return null;
        }

        /// <summary>
        /// Fresh clones of the clipboard's items, sorted by kind, with the ids of the items they
        /// were cloned from; null when the clipboard holds none.
        /// </summary>
        public static PasteResult Paste(Diagram diagram)
        {
            List<object> items = GetClipboardItems();
            if (items == null || items.Count == 0)
                return null;
            Cloner cloner = CreateCloner(items[0]);
            List<object> clones = items.Select(x => cloner.Clone(x)).ToList();
            // a pasted diagram element is a new item: it takes a new id where its original holds it
            foreach (IConcreteDiagramElement element in clones.OfType<IConcreteDiagramElement>())
                element.UpdateItemId(diagram?.Project ?? element.Project, true);
            var originalIds = new Dictionary<IModelElement, string>();
            foreach (IModelElement element in clones.OfType<IConcreteDiagramElement>().Select(x => x.ModelElement)
                .Concat(clones.OfType<IModelElement>()).Where(x => x != null).Distinct())
            {
                string uid = element.Uid;
                if (uid != null && cloner.NewToOriginalIDs.TryGetValue(uid, out string originalId))
                    originalIds[element] = originalId;
                else if (uid != null && element.Project != null)
                {
                    // the cloner keeps a model element's id: the copy takes a new one where its
                    // original holds it in the project
                    element.UpdateItemId(element.Project, true);
                    if (element.Uid != uid)
                        originalIds[element] = uid;
                }
                // a copy takes the project's next custom id, as a new element does
                if (originalIds.ContainsKey(element) && !string.IsNullOrEmpty(element.CustomID) && element.Project != null)
                    element.CustomID = element.Project.GetDefaultCustomID(element);
            }
            return new PasteResult(clones.OfType<IConcreteDiagramElement>().ToList(), clones.OfType<Diagram>().ToList(),
                clones.OfType<Folder>().ToList(), clones.OfType<BaseField>().ToList(), originalIds);
        }

        /// <summary>
        /// A cloner for items of the kind of <paramref name="item"/>: what holds the items (the
        /// project, and for elements and fields their folders and diagrams) is referred to, not
        /// copied; one cloner serves all the items, so references between them lead to the clones.
        /// </summary>
        public static Cloner CreateCloner(object item)
        {
            var cloner = new ElleRen.Core.Cloning.ProjectCloner(true, !(item is Folder) && !(item is Diagram));
            if (item is Diagram)
                cloner.DoNotCloneTypes.Add(typeof(Folder));
            return cloner;
        }

        /// <summary>
        /// The diagram elements on the clipboard, cloned to be pasted into the diagram; null when
        /// the clipboard holds no elements.
        /// </summary>
        public static PasteResult PasteElementsFromClipboard(Diagram diagram)
        {
            PasteResult result = Paste(diagram);
            return result != null && result.PastedElements.Count > 0 ? new PasteResult(result.PastedElements, result.OriginalIds) : null;
        }

        /// <summary>
        /// Puts pasted elements on the diagram through one undoable command of the diagram's
        /// project. The anchor (an element the user chose) is not needed to place them: they keep
        /// their copied positions.
        /// </summary>
        public static void PasteItems(Diagram diagram, IConcreteDiagramElement anchor, PasteResult result, PasteType type)
        {
            if (diagram == null || result == null || result.PastedElements.Count == 0)
                return;
            List<IConcreteDiagramElement> elements = result.PastedElements.ToList();
            foreach (IConcreteDiagramElement element in elements)
                element.UpdateAfterDeserialization(elements, diagram.Project, type == PasteType.PasteInstance, result.OriginalIds);
            diagram.Project.Execute(GetInsertItemsCommand(diagram.Project, diagram, elements, type, result.OriginalIds));
        }

        /// <summary>
        /// Adds the pasted fields that a model element can hold (named fields) to it through one
        /// undoable command.
        /// </summary>
        public static void PasteFieldsTo(IModelElement modelElement, IReadOnlyList<BaseField> pastedFields, List<IModelElement> pastedModelElements, IReadOnlyDictionary<IModelElement, string> originalIds)
        {
            List<INamedField> fields = pastedFields.OfType<INamedField>().ToList();
            if (modelElement is ModelElement element && fields.Count > 0)
                element.Project.Execute(new AddNamedFieldsCommand(element, fields));
        }
    }

    /// <summary>
    /// What a paste took from the clipboard: the cloned elements, diagrams, folders and fields,
    /// and for each cloned model element the id of the element it was cloned from.
    /// </summary>
    public class PasteResult
    {
        public IReadOnlyList<IConcreteDiagramElement> PastedElements { get; }

        public IReadOnlyList<Diagram> PastedDiagrams { get; }

        public IReadOnlyList<Folder> PastedFolders { get; }

        public IReadOnlyList<BaseField> PastedFields { get; }

        public IReadOnlyDictionary<IModelElement, string> OriginalIds { get; }

        public PasteResult(IReadOnlyList<IConcreteDiagramElement> pastedElements, IReadOnlyDictionary<IModelElement, string> originalIds)
            : this(pastedElements, null, null, null, originalIds)
        {
        }

        public PasteResult(IReadOnlyList<IConcreteDiagramElement> pastedElements, IReadOnlyList<Diagram> pastedDiagrams, IReadOnlyList<Folder> pastedFolders,
            IReadOnlyList<BaseField> pastedFields, IReadOnlyDictionary<IModelElement, string> originalIds)
        {
            PastedElements = pastedElements ?? new IConcreteDiagramElement[0];
            PastedDiagrams = pastedDiagrams ?? new Diagram[0];
            PastedFolders = pastedFolders ?? new Folder[0];
            PastedFields = pastedFields ?? new BaseField[0];
            OriginalIds = originalIds ?? new Dictionary<IModelElement, string>();
        }
    }
}
