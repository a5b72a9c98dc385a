/*
 * Defines circuit model elements and the diagram classes that draw some of them. Each model class
 * derives from ModelElement<T>, returns a fixed type string from TypeName, and builds its matching
 * Concrete* diagram element through CreateTypedDiagramElement. None of the model classes keeps
 * extra state, so their save and load hooks do nothing. Each concrete class resolves an ItemStyle
 * from the DrawingParameters, draws its symbol inside Bounds, and then calls DrawName. It also
 * supplies GetElementOutlinePath, the shape that represents the element outside of painting.
 * ConcreteAmplifier and ConcreteAndGate look through Relationships for ConcreteWire links and draw
 * short lead stubs only on sides that have no wire.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    /// <summary>
    /// Model element for an ammeter; its diagram view is ConcreteAmmeter, and it is marked as a
    /// circuit diagram item.
    /// </summary>
    [Serializable]
    public class Ammeter : ModelElement<ConcreteAmmeter>, ICircuitDiagramItem
    {
        /// <summary>
        /// Public constant so other code can refer to the type string without an instance; TypeName
        /// returns this same value, so the two cannot drift apart.
        /// </summary>
        public const string ElementTypeName = "circuit-ammeter";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Parameterless constructor that leaves all state to the base class's parameterless
        /// constructor; being protected, only derived types or reflection can call it.
        /// </summary>
        protected Ammeter()
        {
        }

        public Ammeter(Project project, string name) : base(project, name)
        {
        }

        public Ammeter(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// The generic base parameter fixes the return type, so callers get a ConcreteAmmeter that
        /// is tied to this model and placed at the given bounds.
        /// </summary>
        public override ConcreteAmmeter CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteAmmeter(this, bounds);
        }

        /// <summary>
        /// Writes nothing, so whatever the base class persists is the whole saved state of an
        /// ammeter.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        /// <summary>
        /// Reads nothing, matching SaveDetail, so loading and saving stay symmetric.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Model element for an amplifier. Unlike the other model classes here, it does not declare
    /// ICircuitDiagramItem, although ConcreteAmplifier does.
    /// </summary>
    [Serializable]
    public class Amplifier : ModelElement<ConcreteAmplifier>
    {
        public const string ElementTypeName = "circuit-amplifier";

        public override string TypeName => ElementTypeName;

        protected Amplifier()
        {
        }

        public Amplifier(Project project, string name) : base(project, name)
        {
        }

        public Amplifier(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteAmplifier view for this model at the given bounds.
        /// </summary>
        public override ConcreteAmplifier CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteAmplifier(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// AND gate model. Its type string is a literal inside TypeName with no public constant, so
    /// code needs an instance to read it.
    /// </summary>
    [Serializable]
    public class AndGate : ModelElement<ConcreteAndGate>, ICircuitDiagramItem
    {
        public override string TypeName => "circuit-and-gate";

        protected AndGate()
        {
        }

        public AndGate(Project project, string name) : base(project, name)
        {
        }

        public AndGate(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteAndGate view for this model at the given bounds.
        /// </summary>
        public override ConcreteAndGate CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteAndGate(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Antenna model whose type string, like AndGate's, exists only inside TypeName.
    /// </summary>
    [Serializable]
    public class Antenna : ModelElement<ConcreteAntenna>, ICircuitDiagramItem
    {
        public override string TypeName => "circuit-antenna";

        protected Antenna()
        {
        }

        public Antenna(Project project, string name) : base(project, name)
        {
        }

        public Antenna(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteAntenna view for this model at the given bounds.
        /// </summary>
        public override ConcreteAntenna CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteAntenna(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Bell model; it carries no details beyond what the base class holds.
    /// </summary>
    [Serializable]
    public class Bell : ModelElement<ConcreteBell>, ICircuitDiagramItem
    {
        public override string TypeName => "circuit-bell";

        protected Bell()
        {
        }

        public Bell(Project project, string name) : base(project, name)
        {
        }

        public Bell(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteBell view for this model at the given bounds.
        /// </summary>
        public override ConcreteBell CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteBell(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Bridge rectifier model, with a public ElementTypeName constant that mirrors TypeName.
    /// </summary>
    [Serializable]
    public class BridgeRectifier : ModelElement<ConcreteBridgeRectifier>, ICircuitDiagramItem
    {
        public const string ElementTypeName = "circuit-bridge-rectifier";

        public override string TypeName => ElementTypeName;

        protected BridgeRectifier()
        {
        }

        public BridgeRectifier(Project project, string name) : base(project, name)
        {
        }

        public BridgeRectifier(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteBridgeRectifier view for this model at the given bounds.
        /// </summary>
        public override ConcreteBridgeRectifier CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteBridgeRectifier(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Buffer model with a public type-name constant; it keeps no state of its own.
    /// </summary>
    [Serializable]
    public class Buffer : ModelElement<ConcreteBuffer>, ICircuitDiagramItem
    {
        public const string ElementTypeName = "circuit-buffer";

        public override string TypeName => ElementTypeName;

        protected Buffer()
        {
        }

        public Buffer(Project project, string name) : base(project, name)
        {
        }

        public Buffer(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteBuffer view for this model at the given bounds.
        /// </summary>
        public override ConcreteBuffer CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteBuffer(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Buzzer model; its type string lives only in TypeName.
    /// </summary>
    [Serializable]
    public class Buzzer : ModelElement<ConcreteBuzzer>, ICircuitDiagramItem
    {
        public override string TypeName => "circuit-buzzer";

        protected Buzzer()
        {
        }

        public Buzzer(Project project, string name) : base(project, name)
        {
        }

        public Buzzer(Project project, string name, string id) : base(project, name, id)
        {
        }


        /// <summary>
        /// Builds the ConcreteBuzzer view for this model at the given bounds.
        /// </summary>
        public override ConcreteBuzzer CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteBuzzer(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Capacitor model with a public type-name constant and empty persistence hooks.
    /// </summary>
    [Serializable]
    public class Capacitor : ModelElement<ConcreteCapacitor>, ICircuitDiagramItem
    {
        public const string ElementTypeName = "circuit-capacitor";

        public override string TypeName => ElementTypeName;

        protected Capacitor()
        {
        }

        public Capacitor(Project project, string name) : base(project, name)
        {
        }

        public Capacitor(Project project, string name, string id) : base(project, name, id)
        {
        }


        public override ConcreteCapacitor CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteCapacitor(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        /// <summary>
        /// A public, non-override method that does nothing; the loading hook this class overrides
        /// is SetDetailsFromXElement above.
        /// </summary>
        public void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }
    }

    /// <summary>
    /// Diagram element for an AC voltage source, drawn as a circle that contains one S-shaped wave
    /// cycle.
    /// </summary>
    [Serializable]
    public class ConcreteACVoltageSource : ConcreteLabeledElement<ACVoltageSource>, ICircuitDiagramItem
    {
        protected ConcreteACVoltageSource()
        {
        }

        public ConcreteACVoltageSource(ACVoltageSource item) : base(item)
        {
        }

        public ConcreteACVoltageSource(ACVoltageSource item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// Default size is 50 by 50 at the origin, which is the size used by the worked numbers
        /// below.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The style is resolved again on every draw, so style changes in the parameters show
            // up without rebuilding the element.
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            // Draw the bounding circle
            drawer.DrawEllipseBackground(itemStyle, rect);
            // The border is drawn after the background so the fill does not cover it.
            drawer.DrawEllipseBorder(itemStyle, rect);

            // Draw an AC sine wave inside the circle
            var centerX = rect.X + (rect.Width / 2);
            var centerY = rect.Y + (rect.Height / 2);
            // The wave spans 60% of the width, and its control offset is 30% of the height; for 50
            // by 50 bounds at the origin this gives a center of (25,25), a width of 30, leftX 10
            // and rightX 40.
            var waveWidth = (rect.Width * 0.6f);
            var waveHeight = (rect.Height * 0.3f);

            // Draw a sine wave using Bezier curves
            var leftX = centerX - waveWidth / 2;
            var rightX = centerX + waveWidth / 2;

            // Sine wave cycle
            PointF startPoint = new PointF(leftX, centerY);
            // One cubic Bezier with its first control point above the midline and its second below
            // traces an S. The curve never reaches its control points: the actual swing is about
            // 0.29 of waveHeight, so about 4.3 units either side of the center for a waveHeight of
            // 15.
            PointF peakPoint = new PointF(leftX + waveWidth / 4, centerY - waveHeight);
            PointF valleyPoint = new PointF(leftX + waveWidth * 3 / 4, centerY + waveHeight);
            PointF endPoint = new PointF(rightX, centerY);

            // The using block disposes the path once drawing is done; DrawName runs last so the
            // label is painted over the symbol.
            using (GraphicsPath acPath = new GraphicsPath())
            {
                acPath.StartFigure();
                acPath.AddBezier(startPoint, peakPoint, valleyPoint, endPoint);
                drawer.DrawPathBorder(itemStyle, acPath, rect);
                
                DrawName(drawer, param);
            }
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        /// <summary>
        /// The outline is the same ellipse as the drawn circle. The path is returned undisposed, so
        /// disposing it is the caller's job.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();
            path.AddEllipse(Bounds);
            return path;
        }
    }

    /// <summary>
    /// Diagram element for an ammeter, drawn as a circle that contains the letter A.
    /// </summary>
    [Serializable]
    public class ConcreteAmmeter : ConcreteLabeledElement<Ammeter>, ICircuitDiagramItem
    {
        protected ConcreteAmmeter()
        {
        }

        public ConcreteAmmeter(Ammeter item) : base(item)
        {
        }

        public ConcreteAmmeter(Ammeter item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            // Draw the bounding circle
            drawer.DrawEllipseBackground(itemStyle, rect);
            drawer.DrawEllipseBorder(itemStyle, rect);

            // Draw 'A' for Ammeter inside the circle
            drawer.DrawString("A", itemStyle.NameStyle, rect, null, 1.0f);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        /// <summary>
        /// Same elliptical outline as the AC source, matching the drawn circle.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();
            path.AddEllipse(Bounds);
            return path;
        }
    }

    /// <summary>
    /// Diagram element for an amplifier, drawn as a triangle pointing right, with optional lead
    /// stubs at mid-height.
    /// </summary>
    [Serializable]
    public class ConcreteAmplifier : ConcreteLabeledElement<Amplifier>, ICircuitDiagramItem
    {
        protected ConcreteAmplifier()
        {
        }

        public ConcreteAmplifier(Amplifier item) : base(item)
        {
        }

        public ConcreteAmplifier(Amplifier item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            var left = rect.Left;
            var top = rect.Top;
            var width = rect.Width;
            var height = rect.Height;

            // Calculate the middle points on the sides
            var middleY = top + (height / 2);

            // Determine if there is a wire connected to either side
            bool hasLeftConnection = Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count > 0;
            bool hasRightConnection = Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count > 0;

            // Draw a line on the left side if there's no connection
            if (!hasLeftConnection)
            {
                // The 10-unit stub reaches outside Bounds to the left, so it lies beyond the
                // triangle returned by GetElementOutlinePath.
                drawer.DrawLine(itemStyle, new PointF(left - 10, middleY), new PointF(left, middleY));
            }

            // Draw the rightward pointing triangle
            var startPoint = new PointF(left, top);
            var endPoint = new PointF(rect.Right, middleY);
            var bottomPoint = new PointF(left, top + height);

            using (GraphicsPath triPath = new GraphicsPath())
            {
                triPath.StartFigure();
                triPath.AddLine(startPoint, endPoint);
                triPath.AddLine(endPoint, bottomPoint);
                triPath.CloseFigure();
                // The background is filled before the border so the outline stays visible.
                drawer.DrawPathBackground(itemStyle, triPath, rect);
                drawer.DrawPathBorder(itemStyle, triPath, rect);
            }

            // Draw a line on the right side if there's no connection
            if (!hasRightConnection)
            {
                // The output stub likewise extends 10 units past the right edge, outside the
                // bounds.
                drawer.DrawLine(itemStyle, new PointF(rect.Right, middleY), new PointF(rect.Right + 10, middleY));
            }

            DrawName(drawer, param);
        }

        /// <summary>
        /// Rebuilds the same triangle as DrawElement, so a change to the drawn shape must be
        /// repeated here to keep the two in step.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var rect = Bounds;
            var left = rect.Left;
            var top = rect.Top;
            var height = rect.Height;
            var middleY = top + (height / 2);

            var startPoint = new PointF(left, top);
            var endPoint = new PointF(rect.Right, middleY);
            var bottomPoint = new PointF(left, top + height);

            var path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(startPoint, endPoint);
            path.AddLine(endPoint, bottomPoint);
            path.CloseFigure();
            return path;
        }
    }

    /// <summary>
    /// Diagram element for a two-input AND gate, whose body is drawn by the shared
    /// DrawingHelper.DrawAndBody.
    /// </summary>
    [Serializable]
    public class ConcreteAndGate : ConcreteLabeledElement<AndGate>, ICircuitDiagramItem
    {
        protected ConcreteAndGate()
        {
        }

        public ConcreteAndGate(AndGate item) : base(item)
        {
        }

        public ConcreteAndGate(AndGate item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            var left = rect.Left;
            var top = rect.Top;
            var height = rect.Height;

            // Calculate the positions of the two inputs (representative hard-coded placement)
            var firstInputY = top + (height * 0.33f);
            var secondInputY = top + (height * 0.66f);

            // Draw a line on each input end (hard-coded to always have two inputs)
            if (Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                drawer.DrawLine(itemStyle, new PointF(left - 10, firstInputY), new PointF(left, firstInputY));
                drawer.DrawLine(itemStyle, new PointF(left - 10, secondInputY), new PointF(left, secondInputY));
            }

            // Draw the AND gate body
            var bodyRect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);

            // Use shared DrawAndBody helper
            DrawingHelper.DrawAndBody(drawer, param, itemStyle, bodyRect);

            var outputX = rect.Right;
            var middleY = top + (height / 2);

            // The output stub is drawn at mid-height, and only when no wire starts from this gate.
            if (Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // Draw the output line
                drawer.DrawLine(itemStyle, new PointF(outputX, middleY), new PointF(outputX + 10, middleY));
            }

            DrawName(drawer, param);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        /// <summary>
        /// The outline is the whole bounding rectangle rather than the drawn body shape, and it
        /// leaves out the stubs outside Bounds.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();
            // Use the bounding rect as the outline for detection and hit testing
            path.AddRectangle(Bounds);
            return path;
        }
    }

    /// <summary>
    /// Diagram element for an antenna, drawn as a vertical mast with two arms that run up to the
    /// top corners.
    /// </summary>
    [Serializable]
    public class ConcreteAntenna : ConcreteLabeledElement<Antenna>, ICircuitDiagramItem
    {
        protected ConcreteAntenna()
        {
        }

        public ConcreteAntenna(Antenna item) : base(item)
        {
        }

        public ConcreteAntenna(Antenna item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            // fraction of the height below the top at which the tee should appear
            var teeTopPercent = 0.4f;

            PointF tee = new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height * teeTopPercent));
            PointF leftPoint = new PointF(rect.Left, rect.Top);
            PointF topPoint = new PointF(tee.X, rect.Top);
            PointF rightPoint = new PointF(rect.Right, rect.Top);
            PointF bottomPoint = new PointF(tee.X, rect.Bottom);

            // Draw the two arms from the tee and the vertical mast
            drawer.DrawLine(itemStyle, tee, leftPoint);
            drawer.DrawLine(itemStyle, tee, rightPoint);
            drawer.DrawLine(itemStyle, topPoint, bottomPoint);

            // Only lines are drawn, so no background fill is applied to this symbol.
            DrawName(drawer, param);
        }

        /// <summary>
        /// Repeats DrawElement's geometry, including its own copy of the 0.4 fraction; both must
        /// change together.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var rect = Bounds;
            GraphicsPath path = new GraphicsPath();

            var teeTopPercent = 0.4f;
            PointF tee = new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height * teeTopPercent));
            PointF leftPoint = new PointF(rect.Left, rect.Top);
            PointF topPoint = new PointF(tee.X, rect.Top);
            PointF rightPoint = new PointF(rect.Right, rect.Top);
            PointF bottomPoint = new PointF(tee.X, rect.Bottom);

            path.AddLine(tee, leftPoint);
            // StartFigure before each later line keeps the three segments as separate open
            // figures, so GraphicsPath does not join them into one connected outline.
            path.StartFigure();
            path.AddLine(tee, rightPoint);
            path.StartFigure();
            path.AddLine(topPoint, bottomPoint);
            return path;
        }
    }

    /// <summary>
    /// Diagram element for a DC battery, drawn as terminal leads with a long and a short plate plus
    /// a small plus sign.
    /// </summary>
    [Serializable]
    public class ConcreteBattery : ConcreteLabeledElement<DCBattery>, ICircuitDiagramItem
    {
        protected ConcreteBattery()
        {
        }

        public ConcreteBattery(DCBattery item) : base(item)
        {
        }

        public ConcreteBattery(DCBattery item, System.Drawing.RectangleF bounds) : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0f, 0f, 50f, 50f);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // No additional details
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle itemStyle = param.GetStyle(Style);
            RectangleF rect = Bounds;

            // Classic battery symbol: two parallel long/short strokes
            float centerX = rect.X + (rect.Width / 2f);
            float centerY = rect.Y + (rect.Height / 2f);

            // For 50 by 50 bounds at the origin, gap is about 4.17, so the long plate sits near x
            // 20.83 spanning y 12.5 to 37.5, and the short plate sits near x 29.17 spanning y
            // 18.75 to 31.25.
            float gap = rect.Width / 12f; // small gap between the plates
            float longHalf = rect.Height / 4f;
            float shortHalf = rect.Height / 8f;

            float left = rect.Left;
            float right = rect.Right;
            float y = centerY;

            // Draw left terminal
            drawer.DrawLine(itemStyle, new PointF(left, y), new PointF(centerX - gap, y));

            // Draw right terminal
            drawer.DrawLine(itemStyle, new PointF(centerX + gap, y), new PointF(right, y));

            // Long plate (positive)
            drawer.DrawLine(itemStyle, new PointF(centerX - gap, y - longHalf), new PointF(centerX - gap, y + longHalf));
            // Short plate (negative)
            drawer.DrawLine(itemStyle, new PointF(centerX + gap, y - shortHalf), new PointF(centerX + gap, y + shortHalf));

            // Draw small plus sign near the long plate
            float plusCenterX = rect.X + (rect.Width / 4f);
            float plusCenterY = rect.Y + (rect.Height / 4f);
            float signHalf = rect.Height / 8f / 2f;
            drawer.DrawLine(itemStyle, new PointF(plusCenterX - signHalf, plusCenterY), new PointF(plusCenterX + signHalf, plusCenterY));
            drawer.DrawLine(itemStyle, new PointF(plusCenterX, plusCenterY - signHalf), new PointF(plusCenterX, plusCenterY + signHalf));

            DrawName(drawer, param);
        }


        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // No additional details
        }

        /// <summary>
        /// The outline is the full bounding rectangle, not the individual strokes that are drawn.
        /// </summary>
        protected override GraphicsPath GetElementOutlinePath()
        {
            var path = new GraphicsPath();
            path.AddRectangle(Bounds);
            return path;
        }
    }
}
