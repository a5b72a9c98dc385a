/*
 * Dashed connector from a comment item (the From end) to the item it comments on (the To end). It
 * keeps its own uid because it is built with no abstract item. Draw outlines the selection and
 * hover state along the same straight or curved path and marks a hovered end grip with a 10-pixel
 * dot. It then draws the dashed black line and a 6-pixel dot at an end left unattached. Loading
 * reads the uids of both ends into ItemPlaceholders.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using ElleRen.Visualisation;
using ElleRen.Utils;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.DiagramTools;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable()]
    public class UmlCommentConnector : ConcreteRelation
    {
        /// <summary>
        /// Set by the constructor or by UpdateItemId, and returned unchanged by Uid.
        /// </summary>
        private string uid;

        #region Properties
        public override string TypeName
        {
            get { return "comment-connector"; }
        }

        public ConcreteDiagramItem CommentItem
        {
            get { return FromItem; }
            set { FromItem = value; }
        }

        public ConcreteDiagramItem CommentedItem
        {
            get { return ToItem; }
            set { ToItem = value; }
        }

        public override string Uid
        {
            get { return this.uid; }
        }

        #endregion

        #region Constructors

        protected UmlCommentConnector()
        {
            
        }

        /// <summary>
        /// The base gets null, so the connector has no abstract model item behind it.
        /// </summary>
        public UmlCommentConnector(string uid)
            : base(null)
        {
            this.uid = uid;
        }

        #endregion

        #region Methods

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            if (param.IsSelected)
            {
                if (this.RelationStyle == RelationStyle.Curve)
                {
                    drawer.DrawCurve(drawer.SelectionPen, LinePoints);
                }
                else
                {
                    drawer.DrawLines(drawer.SelectionPen, LinePoints);
                }
 
            }

            if (param.IsHover)
            {
               if (this.RelationStyle == RelationStyle.Curve)
               {
                   drawer.DrawCurve(drawer.HoverPen, LinePoints);
               }
               else
               {
                   drawer.DrawLines(drawer.HoverPen, LinePoints);
               }
 

               if (param.HoverGrip == ItemGrip.StartPointMoveGrip)
               {
                   // Draws a 10×10 dot centred on the start point; a start of (50,20) gives the
                   // rectangle (45,15,10,10).
                   drawer.FillEllipse(new SolidBrush(drawer.HoverPen.Color), new RectangleF(StartPoint.X - 5, StartPoint.Y - 5, 10, 10));
               }

               if (param.HoverGrip == ItemGrip.EndPointMoveGrip)
               {
                   drawer.FillEllipse(new SolidBrush(drawer.HoverPen.Color), new RectangleF(EndPoint.X - 5, EndPoint.Y - 5, 10, 10));
               }
            }

            Pen p = new Pen(Color.Black);
            try
            {
                p.DashStyle = DashStyle.Custom;
                // A 3-on-3 pattern: dashes and gaps are each three pen widths long.
                p.DashPattern = new float[] { 3, 3 };

                if (this.RelationStyle == RelationStyle.Curve)
                {
                    drawer.DrawCurve(p, LinePoints);
                }
                else
                {
                    drawer.DrawLines(p, LinePoints);
                }
                // Only one free end is marked: if FromItem is null, the To end is not checked.
                if (FromItem == null)
                {
                    drawer.FillEllipse(new SolidBrush(Color.Black), new RectangleF(StartPoint.X - 3, StartPoint.Y - 3, 6, 6));
                }
                else if (ToItem == null)
                {
                    drawer.FillEllipse(new SolidBrush(Color.Black), new RectangleF(EndPoint.X - 3, EndPoint.Y - 3, 6, 6));
                }
            }
            finally
            {
                // The finally block disposes the dashed pen even if drawing throws.
                if (p != null)
                {
                    p.Dispose();
                }
            }
        }

        public override void UpdateItemId(Project project, bool enforceNewId)
        {
            // A new uid is generated only when none is set or enforceNewId is true; otherwise the
            // existing one stays.
            if (String.IsNullOrEmpty(this.Uid) || enforceNewId)
                this.uid = project.GenerateUniqueId(true);
        }

        /// <summary>
        /// Builds a connector carrying only the given id; elem is not read here.
        /// </summary>
        public static UmlCommentConnector LoadConcreteOnlyItem(XElement elem, string id)
        {
            UmlCommentConnector item = 
                new UmlCommentConnector(id);

            return item;
        }

        protected override void LoadItemDetails(XElement xElem)
        {
            base.LoadItemDetails(xElem);
            // Without a comment-connector child element, the ends keep their current values.
            XElement commentConnectorElement = xElem.Element("comment-connector");
            if (commentConnectorElement != null)
            {
                string commentedItemUid = XmlUtils.GetValue(commentConnectorElement.Attribute("commented-item"));
                string commentItemUid = XmlUtils.GetValue(commentConnectorElement.Attribute("comment-item"));

                // The placeholders hold only the uids read from the attributes, standing in for
                // the two items.
                this.CommentedItem = new ItemPlaceholder(commentedItemUid);
                this.CommentItem = new ItemPlaceholder(commentItemUid);
            }
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
            
        }

        #endregion
    }
}
