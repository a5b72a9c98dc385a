/*
 * Moves selected diagram items, diagrams and models through the Windows clipboard as
 * BinaryFormatter-serializable data, with optional bitmap and enhanced-metafile renderings of the
 * selected items. On paste, PasteFromClipboard reads the item list back. PasteItems then calls
 * UpdateAfterDeserialization to relink the items against each other and the project, and
 * InsertItems shifts them to the requested position and runs an AddDiagramItemsCommand through the
 * project. PasteType decides whether pasted items are reattached to existing model elements found
 * by Uid. Every member is static, and the only shared state is the system clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Exporting.Images;
using System.Drawing.Imaging;
using ElleRen.Dialogs.Clipboard;
using ElleRen.Core.Commands;
using System.Drawing;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Utils
{
    public static class ClipboardUtils
    {
        public static bool IsSerializable(object obj)
        {
            return IsSerializable(obj, false);
        }

        /// <summary>
        /// Tests by actually serializing into a throwaway memory stream. Only success or failure is
        /// returned, and on failure the exception text is shown in an error box unless
        /// suppressMessageBox is true.
        /// </summary>
        public static bool IsSerializable(object obj, bool suppressMessageBox)
        {
            var stream = new MemoryStream();
            var formatter = new BinaryFormatter();

            try
            {
                formatter.Serialize(stream, obj);
                return true;
            }
            catch (Exception ex)
            {
                if (suppressMessageBox == false)
                {
                    MessageBox.Show("Object cannot be serialized." + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Each flag adds one representation. Vector puts an EMF with a transparent background on
        /// the clipboard through the metafile helper. Bitmap adds an image on plain white. Objects
        /// adds the item list itself under the Serializable format.
        /// </summary>
        public static void CopyToClipboard(List<ConcreteDiagramItem> selectedItems, bool objects, bool bitmap, bool vector, bool text, IntPtr windowHandle)
        {
            Clipboard.Clear();

            var ido = new DataObject();
            if (vector)
            {
                var exporter = new EmfElementsExporter(selectedItems);
                exporter.Settings.RelationsAlwaysOnTop = Properties.Settings.Default.RelationsAlwaysOnTop;
                exporter.Settings.TransparentBackground = true;
                System.Drawing.Imaging.Metafile image = exporter.GetMetafile();
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(windowHandle, image);
                // When only vector output is requested, the method returns here, so the metafile
                // placed by the helper stays on the clipboard and no data object is set.
                if (!bitmap && !objects)
                    return;
            }
            if (bitmap)
            {
                var exporter = new BitmapElementsExporter(selectedItems);
                exporter.Settings.RelationsAlwaysOnTop = Properties.Settings.Default.RelationsAlwaysOnTop;
                exporter.Settings.TransparentBackground = false;
                exporter.Settings.BackgroundColor1 = Color.White;
                exporter.Settings.BackgroundColor2 = Color.White;
                System.Drawing.Image image = exporter.GetBitmap();
                ido.SetData(DataFormats.Bitmap, image);
            }

            if (objects)
            {
                var serFormat = DataFormats.GetFormat(selectedItems.GetType().FullName).Name;
                IsSerializable(selectedItems);
                ido.SetData(DataFormats.Serializable, selectedItems);
            }

            Clipboard.SetDataObject(ido);
        }
        public static List<ConcreteDiagramItem> PasteFromClipboard()
        {
            var ido = Clipboard.GetDataObject();
            var serFormat = typeof(List<ConcreteDiagramItem>).FullName;
            if (ido.GetDataPresent(DataFormats.Serializable) == true)
            {
                // The as-cast yields null when the Serializable payload is another type, such as
                // the diagram or model lists from CopyDiagrams or CopyModels, which use the same
                // format.
                List<ConcreteDiagramItem> items = ido.GetData(DataFormats.Serializable) as List<ConcreteDiagramItem>;
                return items;
            }
            return null;
        }
        internal static void PasteItems(Diagram targetDiagram, List<ConcreteDiagramItem> items, PasteType type, PointF? position = null)
        {
            // Relinking comes before InsertItems, which reads the items' bounds and, for
            // instances, their model element Uids.
            UpdateAfterDeserialization(targetDiagram.Project, items);
            InsertItems(targetDiagram, items, type, position);
        }
        public static void UpdateAfterDeserialization(Project project, List<ConcreteDiagramItem> items)
        {
            // The lookup list also holds members nested inside element groups, so references to
            // grouped items can be resolved. Only top-level items go through the loop below.
            var allItems = GetAllItems(items);
            // False sorts before true, so descending order puts non-relations first and relations
            // last. OrderBy is stable, so the original order holds within each group.
            foreach (var item in items.OrderByDescending(x => !(x is ConcreteRelation)))
            {
                item.UpdateAfterDeserialization(allItems, project);
            }
        }

        internal static Command GetInsertItemsCommand(Project project, Diagram targetDiagram, List<ConcreteDiagramItem> items, PasteType type)
        {
            // Only instance pastes are reattached to existing model elements. Copies keep their
            // deserialized model elements.
            if (type == PasteType.PasteInstance)
            {
                ConnectToOriginalModelItems(project, items);
            }
            Command command = new AddDiagramItemsCommand(targetDiagram, items, type == PasteType.PasteInstance, false);
            return command;
        }
        internal static List<ConcreteDiagramItem> InsertItems(Diagram targetDiagram, List<ConcreteDiagramItem> items, PasteType type, PointF? insertPosition = null)
        {
            if (insertPosition != null)
            {
                // Positions are shifted before the command is built, so the command adds items at
                // their final bounds.
                AdjustStartPositions(items, insertPosition.Value);
            }

            Command command = GetInsertItemsCommand(targetDiagram.Project, targetDiagram, items, type);
            targetDiagram.Project.Execute(command);
            return items;
        }

        /// <summary>
        /// Moves the whole selection so its top-left corner lands on newStartPosition. Example:
        /// bounds at (30,40) and (10,50) with a target of (100,100) give a corner of (10,40) and a
        /// delta of (90,60), so the items move to (120,100) and (100,110).
        /// </summary>
        private static void AdjustStartPositions(List<ConcreteDiagramItem> items, PointF newStartPosition)
        {
            // An empty list throws here. The corner starts from the first item's Location and is
            // then lowered to the smallest Bounds X and Y.
            PointF startPosition = items[0].Location;
            foreach (var item in items)
            {
                if (startPosition.X > item.Bounds.X)
                    startPosition.X = item.Bounds.X;
                if (startPosition.Y > item.Bounds.Y)
                    startPosition.Y = item.Bounds.Y;
            }

            var delta = new PointF(newStartPosition.X - startPosition.X, newStartPosition.Y - startPosition.Y);

            foreach (var item in items)
            {
                item.Bounds = new RectangleF(item.Bounds.X + delta.X, item.Bounds.Y + delta.Y, item.Bounds.Width, item.Bounds.Height);
            }
        }

        public static void ConnectToOriginalModelItems(Project project, List<ConcreteDiagramItem> items)
        {
            foreach (var item in items)
            {
                // Items whose Uid is not found in any repository keep the model element they
                // arrived with.
                var modelElement = project.FindAbstratItemInAllRepositories(item.ModelElement.Uid);
                if (modelElement != null)
                {
                    item.ModelElement = modelElement;
                }
            }
        }

        /// <summary>
        /// Flattens recursively. The top-level items come first, followed by each group's members,
        /// which include the members of nested groups.
        /// </summary>
        private static List<ConcreteDiagramItem> GetAllItems(List<ConcreteDiagramItem> items)
        {
            var result = new List<ConcreteDiagramItem>();
            result.AddRange(items);
            foreach (var item in items)
            {
                if (item is ElementGroup)
                {
                    result.AddRange(GetAllItems((item as ElementGroup).Items));
                }
            }
            return result;
        }

        /// <summary>
        /// Diagrams go under the same Serializable format as items, so a paste must check the
        /// payload type.
        /// </summary>
        public static void CopyDiagrams(List<Diagram> diagrams)
        {
            Clipboard.Clear();

            var ido = new DataObject();

            var serFormat = DataFormats.GetFormat(diagrams.GetType().FullName).Name;
            IsSerializable(diagrams);
            ido.SetData(DataFormats.Serializable, diagrams);

            Clipboard.SetDataObject(ido);
        }

        /// <summary>
        /// Uses the same pattern as CopyDiagrams: clears the clipboard, runs the serializability
        /// check, then stores the model list under the Serializable format.
        /// </summary>
        public static void CopyModels(List<Model> models)
        {
            Clipboard.Clear();

            var ido = new DataObject();

            var serFormat = DataFormats.GetFormat(models.GetType().FullName).Name;
            IsSerializable(models);
            ido.SetData(DataFormats.Serializable, models);

            Clipboard.SetDataObject(ido);
        }
    }
}
