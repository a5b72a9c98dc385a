using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.ObjectModel;
using ElleRen.Visualisation;
using ElleRen.ProjectXml;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// This class represents item placeholders used when an item is part of another item.
    /// This method ensures that the redo save item will not be deleted when the parent if removed.
    /// This is important when dealing with commands and the undo/redo stack.
    /// </summary>
    public class ItemPlaceholder : ConcreteEntity
    {

        public override string TypeName
        {
            get { return ""; }
        }
     
        /// <summary>
        /// The item id (either sim id or the iid) of the item for which this placeholder is
        /// </summary>
        public string PlaceholderForItemWithId { get; set; }

        /// <summary>
        /// When deserializing this item, the diagram id must be set. 
        /// If both DiagramId and UsedIid are used, the item will be searched on the diagram.
        /// </summary>
        public string DiagramId { get; set; }

        private bool usedIid;
        public bool UsedIid
        {
            get { return usedIid; }
            set { usedIid = value; }
        }

        /// <summary>
        /// There is no underlying model element (base gets null). IsPlaceholder marks this object
        /// so that it stands in for the real item.
        /// </summary>
        public ItemPlaceholder(string id, bool usedIid) : base(null)
        {
            IsPlaceholder = true;
            this.PlaceholderForItemWithId = id;
            this.usedIid = usedIid;
        }

        /// <summary>
        /// Creates a new placeholder with a DiagramId
        /// </summary>
        /// <param name="id"></param>
        /// <param name="diagramId"></param>
        public ItemPlaceholder(string id, string diagramId) : base(null)
        {
            IsPlaceholder = true;
            this.PlaceholderForItemWithId = id;
            this.DiagramId = diagramId;
        }

        /// <summary>
        /// Left empty on purpose: a placeholder stores only the reference fields, not any item
        /// state.
        /// </summary>
        public override void SaveDetails(SimXmlWriter xw)
        {
            //empty, no details
        }

        /// <summary>
        /// Resolves the placeholder on the given diagram, either by iid or as the first item with
        /// the id. Whatever the diagram lookup returns is passed straight back, with no check for a
        /// missing item.
        /// </summary>
        public ConcreteDiagramItem GetRealItemFrom(Diagram diagram)
        {
            string id = this.PlaceholderForItemWithId;
            if (this.UsedIid)
            {
                return diagram.GetItemByIid(id) as ConcreteDiagramElement;    
            }
            else
            {
                return diagram.GetFirstItem(id) as ConcreteDiagramElement;
            }
        }
    }
}
