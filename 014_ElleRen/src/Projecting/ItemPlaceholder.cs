/*
 * Stands in for a diagram item known only by its id: Project.BindEntities replaces any item's
 * Container that is a placeholder with whatever that diagram returns for PlaceholderForItemWithId.
 * Drawing, saving and loading all do nothing, so the placeholder carries no state beyond its ids.
 */
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Visualisation;

namespace ElleRen.Projecting
{
    public class ItemPlaceholder : ConcreteEntity
    {

        public override string TypeName
        {
            get { return ""; }
        }

        public string PlaceholderForItemWithId { get; set; }
        public string DiagramId { get; set; }

        public ItemPlaceholder(string id) : base(null)
        {
            IsPlaceholder = true;
            PlaceholderForItemWithId = id;
        }
        public ItemPlaceholder(string id, string diagramId): base(null)
        {
            IsPlaceholder = true;
            PlaceholderForItemWithId = id;
            DiagramId = diagramId;
        }

        public override void Draw(Visualisation.DiagramDrawer drawer, Visualisation.DrawingParameters param)
        {
        }


        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
        }
    }
}
