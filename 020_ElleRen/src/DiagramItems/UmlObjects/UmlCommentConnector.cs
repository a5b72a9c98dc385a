using System;
using System.Linq;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Exceptions;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML comment connector item.
    /// </summary>
    [Serializable]
    public class UmlCommentConnector : ConcreteRelation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UmlCommentConnector"/> class.
        /// </summary>
        protected UmlCommentConnector()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UmlCommentConnector"/> class.
        /// </summary>
        /// <param name="uid">UID.</param>
        public UmlCommentConnector(string uid)
            : base(null)
        {
            // The UID is stored here, not in the base class, and Uid is overridden to return it.
            this.uid = uid;
        }
        /// <summary>
        /// Gets the type of the comment connector item.
        /// </summary>
        public override string TypeName
        {
            get { return "comment-connector"; }
        }
        /// <summary>
        /// It may stay null or empty until UpdateItemId gives it a generated value.
        /// </summary>
        private string uid;
        /// <summary>
        /// Gets and sets the connected comment object
        /// </summary>
        public ConcreteDiagramItem CommentItem
        {
            // The comment end is the relation's From end and the commented item is its To end.
            get { return FromItem; }
            set { FromItem = value; }
        }
        /// <summary>
        /// Gets and sets the connected commented object
        /// </summary>
        public ConcreteDiagramItem CommentedItem
        {
            get { return ToItem; }
            set { ToItem = value; }
        }
        /// <summary>
        /// Draws comment connector on the diagram.
        /// </summary>
        /// <param name="drawer">Diagram drawer used to draw comment connector line.</param>
        /// <param name="param">Specifies drawing parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The selection and hover lines are drawn first, then the dashed line on top of them.
            if (param.IsSelected)
            {
                if (this.RelationStyle == DiagramItems.RelationStyle.Curve)
                {
                    drawer.DrawCurve(drawer.SelectionPen, this.LinePoints);
                }
                else
                {
                    drawer.DrawLines(drawer.SelectionPen, this.LinePoints);
                }
            }
            if (param.IsHover)
            {
                if (this.RelationStyle == DiagramItems.RelationStyle.Curve)
                {
                    drawer.DrawCurve(drawer.HoverPen, this.LinePoints);
                }
                else
                {
                    drawer.DrawLines(drawer.HoverPen, this.LinePoints);
                }

                if (param.HoverGrip == DiagramTools.ItemGrip.StartPointMoveGrip)
                {
                    // Shows a 10 by 10 dot centred on the start point while that grip is under the
                    // cursor.
                    drawer.FillEllipse(new System.Drawing.SolidBrush(drawer.HoverPen.Color), new System.Drawing.RectangleF((float)StartPoint.X - 5, (float)StartPoint.Y - 5, 10, 10));
                }
                if (param.HoverGrip == DiagramTools.ItemGrip.EndPointMoveGrip)
                {
                    drawer.FillEllipse(new System.Drawing.SolidBrush(drawer.HoverPen.Color), new System.Drawing.RectangleF((float)EndPoint.X - 5, (float)EndPoint.Y - 5, 10, 10));
                }
            }
            // The pen is disposed after drawing; the SolidBrush objects made in this method aren't
            // disposed here.
            using (System.Drawing.Pen connectorPen = new System.Drawing.Pen(System.Drawing.Color.Black))
            {
                connectorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // Dashes and gaps three pen widths long; with the default width of 1 that is 3
                // pixels each.
                connectorPen.DashPattern = new float[] { 3, 3 };
                if (this.RelationStyle == DiagramItems.RelationStyle.Curve)
                {
                    drawer.DrawCurve(connectorPen, this.LinePoints);
                }
                else
                {
                    drawer.DrawLines(connectorPen, this.LinePoints);
                }
                // A 6 by 6 dot marks a free end; if both ends are free, only the start gets the
                // dot.
                if (this.FromItem == null)
                {
                    drawer.FillEllipse(new System.Drawing.SolidBrush(System.Drawing.Color.Black), new System.Drawing.RectangleF((float)this.StartPoint.X - 3, (float)this.StartPoint.Y - 3, 6, 6));
                }
                else
                    if (this.ToItem == null)
                    {
                        drawer.FillEllipse(new System.Drawing.SolidBrush(System.Drawing.Color.Black), new System.Drawing.RectangleF((float)this.EndPoint.X - 3, (float)this.EndPoint.Y - 3, 6, 6));
                    }
            }
        }
        /// <summary>
        /// Generates new UID if needed or if explicetly required.
        /// </summary>
        /// <param name="project"><see cref="Project"/> to be used to generate unique ID.</param>
        /// <param name="enforceNewId">If true UID will be overwritten with the new UID (regenerated).</param>
        public override void UpdateItemId(Project project, bool enforceNewId)
        {
            // An ID already present is kept unless enforceNewId is true, so loaded connectors keep
            // the UIDs that links point to.
            if (string.IsNullOrEmpty(this.Uid) || enforceNewId)
            {
                this.uid = project.GenerateUniqueId(true);
            }
        }
        /// <summary>
        /// Loads comment connector from XML element.
        /// </summary>
        /// <param name="elem"><see cref="XElement"/> which contains comment connector information.</param>
        /// <param name="id">UID of the comment connector.</param>
        public static UmlCommentConnector LoadConcreteOnlyItem(XElement elem, string id)
        {
            // The element isn't read here; the ends are set later when LoadItemDetails runs.
            UmlCommentConnector cc = new UmlCommentConnector(id);
            return cc;
        }
        /// <summary>
        /// Gets UID (unique identifier) of the comment connector.
        /// This property is used for resolving paths (example: path.item1.item2...).
        /// UID is passed to the constructor of <see cref="UmlCommentConnector"/> class or generated by <see cref="UpdateItemId"/>.
        /// </summary>
        public override string Uid
        {
            get { return this.uid; }
        }

        protected override void LoadItemDetails(XElement xElem)
        {
            base.LoadItemDetails(xElem);
            // If the child element is missing, both ends keep what the base loader set.
            XElement elem = xElem.Element("comment-connector");
            if (elem != null)
            {

                var commentedItemUid = XmlUtils.GetValue(elem.Attribute("commented-item"));
                var commentItemUid = XmlUtils.GetValue(elem.Attribute("comment-item"));
                
                // Placeholders hold only the stored UIDs, so the real items must be resolved once
                // all items are loaded.
                CommentedItem = new ItemPlaceholder(commentedItemUid); 
                CommentItem = new ItemPlaceholder(commentItemUid); 
            }
        }
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
