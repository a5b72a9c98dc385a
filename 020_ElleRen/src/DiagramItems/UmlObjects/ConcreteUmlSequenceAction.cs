/*
 * Models a UML sequence-diagram message that links a source and a target activation bar. It keeps
 * each bar's AssociatedActions list in step with the link, computes its hit area from the bars'
 * positions, and draws a call, send or return arrow with its text. Vertical placement is held in
 * StartPosition, an offset added to the source bar's top. Setting either bar or either position
 * recomputes Bounds through UpdateBounds, which also asks the bars' lifelines to re-lay out their
 * activation bars. Bars loaded from XML start as placeholders holding only a Uid, and
 * BindToEntities must run once the diagram's items exist; until then Bounds is empty.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	using System;
  using System.Drawing;
	using System.Drawing.Drawing2D;
  using System.Xml;
	using System.Xml.Linq;
	using Commands;
	using Commands.Mementos;
  using DiagramTools;
  using ProjectXml;
	using Projecting;
  using Projecting.Settings;
	using Visualisation;
  using Utils;

	[Serializable]
	public class ConcreteUmlSequenceAction : ConcreteDiagramItem, IDisposable
	{
		/// <summary>
		/// Source and target bars; the property setters keep this message registered in the
		/// AssociatedActions of whichever non-null bar is assigned, so assign through
		/// FromActivationBar and ToActivationBar rather than the fields.
		/// </summary>
		ConcreteUmlActivationBar fromActivationBar;
		ConcreteUmlActivationBar toActivationBar;
		
		/// <summary>
		/// Free end points: MovePosition sets StartPoint to the snapped drag location, Draw uses
		/// EndPoint as the tip only while no target bar is set, and both are saved as x1/y1/x2/y2.
		/// </summary>
		PointF startPoint;
		PointF endPoint;

		/// <summary>
		/// Vertical offsets, never negative; Bounds and drawing use only startPosition, endPosition
		/// feeds just the end grip and the drag memento, and only startPosition is saved and
		/// loaded.
		/// </summary>
		int startPosition;
		int endPosition;

  	/// <summary>
  	/// Also the element name that SaveDetails writes and LoadItemDetails reads.
  	/// </summary>
  	public override string TypeName
  	{
  		get { return "sequence-action"; }
  	}
  	
  	/// <summary>
  	/// Stored on the underlying model item; the cast requires DiagramItem to be a
  	/// UmlSequenceAction, as the public constructors pass.
  	/// </summary>
  	public string MessageText
		{
			get { return ((UmlSequenceAction)DiagramItem).MessageText; }
			set { ((UmlSequenceAction)DiagramItem).MessageText = value; }
		}
  	
  	public UmlSequenceActionType ActionType
		{
			get { return ((UmlSequenceAction)DiagramItem).ActionType; }
			set { ((UmlSequenceAction)DiagramItem).ActionType = value; }
		}
  	
  	public ConcreteUmlActivationBar FromActivationBar
  	{
  		get { return fromActivationBar; }
  		// Unregisters from the old bar before registering with the new one, so reassigning the
  		// same bar leaves it listed once; a placeholder has no real position, so Bounds wait until
  		// BindToEntities assigns the real bar.
  		set
  		{
  			if (fromActivationBar != null)
  			{
  				fromActivationBar.AssociatedActions.Remove(this);
  			}
  			if (value != null)
  			{
  				value.AssociatedActions.Add(this);
  			}
  			fromActivationBar = value;
  			if (value != null && !fromActivationBar.IsPlaceholder)
  			{
  				UpdateBounds();
  			}
  		}
  	}
  	
  	public ConcreteUmlActivationBar ToActivationBar
  	{
  		get { return toActivationBar; }
  		// Same bookkeeping as FromActivationBar, for the target side.
  		set
  		{
  			if (toActivationBar != null)
  			{
  				toActivationBar.AssociatedActions.Remove(this);
  			}
  			if (value != null)
  			{
  				value.AssociatedActions.Add(this);
  			}
  			toActivationBar = value;
  			if (value != null && !toActivationBar.IsPlaceholder)
  			{
  				UpdateBounds();
  			}
  		}
  	}
  	
  	public PointF StartPoint
  	{
  		get { return startPoint; }
  		set { startPoint = value; }
  	}
  	
  	public PointF EndPoint
  	{
  		get { return endPoint; }
  		set { endPoint = value; }
  	}
  	
  	public int StartPosition
  	{
  		get { return startPosition; }
  		// Negative values are clamped, e.g. -8 becomes 0, and Bounds is recomputed at once.
  		set
  		{
  			if (value < 0)
  			{
  				value = 0;
  			}
  			startPosition = value;
  			UpdateBounds();
  		}
  	}
  	
  	public int EndPosition
  	{
  		get { return endPosition; }
  		set
  		{
  			if (value < 0)
  			{
  				value = 0;
  			}
  			endPosition = value;
  			UpdateBounds();
  		}
  	}

		protected ConcreteUmlSequenceAction()
		{
		}

		public ConcreteUmlSequenceAction(UmlSequenceAction action) : base(action)
		{
		}

		public ConcreteUmlSequenceAction(UmlSequenceAction action, RectangleF bounds) : base(action, bounds)
		{
		}
		
		/// <summary>
		/// Detaches the message from both bars so they stop listing it; the fields themselves stay
		/// set.
		/// </summary>
		public void Dispose()
		{
			if (FromActivationBar != null)
			{
				FromActivationBar.AssociatedActions.Remove(this);
			}
			if (ToActivationBar != null)
			{
				ToActivationBar.AssociatedActions.Remove(this);
			}
		}
		
		public void SetSettings()
		{
		}

		#region HitTest
  	/// <summary>
  	/// End handles sit at each bar's horizontal centre, at StartPosition or EndPosition used as a
  	/// raw y without the bar's top, and catch clicks within 6 pixels; e.g. a bar at X 100 with
  	/// width 10 has its handle at x 105, so a click at (104, StartPosition) yields the start grip.
  	/// Any other spot reports the move grip, and without both bars nothing is grabbable.
  	/// </summary>
  	public override ItemGrip GetGripTypeAt(Point location)
		{
  		if (fromActivationBar != null && toActivationBar != null)
  		{
  			Point startPoint = new Point((int)(fromActivationBar.Bounds.X + fromActivationBar.Bounds.Width / 2), StartPosition);
				Point endPoint = new Point((int)(toActivationBar.Bounds.X + toActivationBar.Bounds.Width / 2), EndPosition);
				if (MathUtils.GetPointDistance(location, startPoint) < 6)
				{
					return new ItemGrip(GripType.StartPointMove);
				}
				if (MathUtils.GetPointDistance(location, endPoint) < 6)
				{
					return new ItemGrip(GripType.EndPointMove);
				}
  			return ItemGrip.MoveGrip;
  		}
  		else
  		{
  			return ItemGrip.NoneGrip;
  		}
  	}
		#endregion
  	
  	#region Bounds
  	/// <summary>
  	/// Captures both positions at drag start; MovePosition reads them back as Position and
  	/// Position2.
  	/// </summary>
  	internal override LocationSizeMemento GetLSState()
		{
			return new LocationSizeMemento((float)startPosition, (float)endPosition);
		}
		
  	public override void ChangeBounds(
  		ItemGrip grip,
			Point startLocation,
			Point endLocation,
			LocationSizeMemento savedLSState,
			GridSettings gridSettings)
		{
  		// Only GripType.Move is handled; other grip types leave the item unchanged.
  		switch (grip.Type)
  		{
				case GripType.Move:
					MovePosition(startLocation, endLocation, savedLSState, gridSettings);
					break;
  		}
		}
		
		private void MovePosition(
  		Point startLocation,
			Point endLocation,
			LocationSizeMemento savedLSState,
			GridSettings gridSettings)
		{
			StartPoint = gridSettings.Apply(endLocation);
			
			// Applies the vertical drag delta to the positions saved at drag start, not the
			// current ones, so repeated calls during one drag don't accumulate; e.g. saved 40 and
			// a 13-pixel downward drag give 53 before grid snapping. Only Y is snapped; X is
			// passed as 0.
			StartPosition = gridSettings.Apply(new Point(0, (int)savedLSState.Position + (endLocation.Y - startLocation.Y))).Y;
			EndPosition = gridSettings.Apply(new Point(0, (int)savedLSState.Position2 + (endLocation.Y - startLocation.Y))).Y;
		}
		
		internal void UpdateBounds()
		{	
			// A missing or placeholder bar gives an empty Bounds, which is the state between
			// loading and BindToEntities.
			if (fromActivationBar == null
			    || toActivationBar == null
			    || fromActivationBar.IsPlaceholder
			    || ToActivationBar.IsPlaceholder)
			{
				Bounds = RectangleF.Empty;
				return;
			}
						
			// The horizontal extent runs between the two bars' centre lines, whichever is on the
			// left.
			int fromActivationXMiddle = (int)(fromActivationBar.Bounds.X + fromActivationBar.Bounds.Width / 2);
			int toActivationXMiddle = (int)(toActivationBar.Bounds.X + toActivationBar.Bounds.Width / 2);
			
			int left = Math.Min(fromActivationXMiddle, toActivationXMiddle);
			int right = Math.Max(fromActivationXMiddle, toActivationXMiddle);

			// Provisional 10-pixel-high band centred on the message's y, set before the lifelines
			// re-lay out their bars.
			Bounds = new RectangleF(left, startPosition - 5 + fromActivationBar.Bounds.Y, right - left, 10);
			
			// The container is cast to ConcreteUmlLifeline; re-laying the bars can move them, so
			// the final Bounds below reread the bars' tops and, for a self-message, their right
			// edges.
			if (fromActivationBar.Container != null)
			{
				((ConcreteUmlLifeline)fromActivationBar.Container).UpdateActivationBars();
			}
			
			if (toActivationBar.Container != null)
			{
				((ConcreteUmlLifeline)toActivationBar.Container).UpdateActivationBars();
			}
						
			if (fromActivationBar.Container != ToActivationBar.Container)
			{
				Bounds = new RectangleF(left, startPosition - 5 + fromActivationBar.Bounds.Y, right - left + 1, 10);
			}
			else
			{				
				// Self-message: the box reaches 50 past the rightmost bar edge and spans from the
				// higher bar top to the lower one; e.g. bar tops 100 and 140 with startPosition 20
				// give top 115 and height |140-115|+10 = 35.
				float right1 = Math.Max(fromActivationBar.Bounds.Right + 50, toActivationBar.Bounds.Right + 50);			
				float top = startPosition - 5 + Math.Min(fromActivationBar.Bounds.Y, toActivationBar.Bounds.Y);
				
				Bounds = new RectangleF(left, top, right1 - left, Math.Abs(Math.Max(fromActivationBar.Bounds.Y, toActivationBar.Bounds.Y) - top) + 10);
			}
		}
		#endregion
		/// <summary>
		/// Replaces each placeholder from LoadItemDetails with the diagram item of the same Uid;
		/// going through the setters moves the registration from placeholder to real bar and
		/// computes Bounds. Both bars must be non-null here.
		/// </summary>
		internal void BindToEntities(Diagram diagram)
		{
			if (FromActivationBar.IsPlaceholder)
			{
				FromActivationBar = (ConcreteUmlActivationBar)diagram.GetItem(FromActivationBar.Uid);
			}
			if (ToActivationBar.IsPlaceholder)
			{
				ToActivationBar = (ConcreteUmlActivationBar)diagram.GetItem(ToActivationBar.Uid);
			}
		}
		
		/// <summary>
		/// Pairs with AddToParent so the bars list the message exactly while it sits in its parent;
		/// both bars must be set.
		/// </summary>
		public override void RemoveFromParent()
		{
			base.RemoveFromParent();
			fromActivationBar.AssociatedActions.Remove(this);
			toActivationBar.AssociatedActions.Remove(this);
		}
		
		public override void AddToParent()
		{
			base.AddToParent();
			fromActivationBar.AssociatedActions.Add(this);
			toActivationBar.AssociatedActions.Add(this);
		}
		
		#region Drawing
  	/// <summary>
  	/// With no target bar the arrow runs from the source bar's right edge to the free EndPoint.
  	/// With a shared container it runs from that edge at StartPosition to the target bar's
  	/// top-right corner. Otherwise it leaves the side of the source bar facing the target and is
  	/// made horizontal by copying the start's y.
  	/// </summary>
  	public override void Draw(DiagramDrawer drawer, DrawingParameters param)
  	{
  		if (FromActivationBar == null)
  		{
  			return;
  		}
  		PointF startPoint = PointF.Empty;
  		PointF endPoint = PointF.Empty;
  		if (ToActivationBar == null)
  		{
  			startPoint = new Point((int)FromActivationBar.Bounds.Right, StartPosition + (int)FromActivationBar.Bounds.Y);
  			endPoint = EndPoint;
  		}
  		else if (fromActivationBar.Container == toActivationBar.Container)
  		{
				startPoint = new Point((int)FromActivationBar.Bounds.Right, StartPosition + (int)FromActivationBar.Bounds.Y);
				endPoint = new Point((int)ToActivationBar.Bounds.Right, (int)ToActivationBar.Bounds.Y);
  		}
  		else
  		{
  			// When both bars share the same X neither branch runs, and both points stay
  			// PointF.Empty.
  			if (FromActivationBar.Bounds.X < ToActivationBar.Bounds.X)
  			{
  				startPoint = new Point((int)FromActivationBar.Bounds.Right, StartPosition + (int)FromActivationBar.Bounds.Y);
  				endPoint = new Point((int)ToActivationBar.Bounds.X, (int)ToActivationBar.Bounds.Y);
  				endPoint.Y = startPoint.Y;
  			}
  			else if (FromActivationBar.Bounds.X > ToActivationBar.Bounds.X)
  			{
  				startPoint = new Point((int)FromActivationBar.Bounds.X, StartPosition + (int)FromActivationBar.Bounds.Y);
  				endPoint = new Point((int)ToActivationBar.Bounds.Right, (int)ToActivationBar.Bounds.Y);
  				endPoint.Y = startPoint.Y;
  			}
  		}
  		
  		// Action types other than these three draw no line, but the message text is still drawn.
  		switch(ActionType)
  		{
  			case UmlSequenceActionType.Call:
  				DrawSequenceCall(drawer, startPoint, endPoint);
  				break;
  			case UmlSequenceActionType.Return:
  				DrawSequenceReturn(drawer, startPoint, endPoint);
  				break;
  			case UmlSequenceActionType.Send:
  				DrawSequenceSend(drawer, startPoint, endPoint);
  				break;
  		}
  		
  		DrawSequenceActionMessage(drawer, new Line(startPoint, endPoint));
  	}
  	
  	/// <summary>
  	/// Send: solid line with an open arrowhead of two strokes.
  	/// </summary>
  	private void DrawSequenceSend(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
  	{
			Line backLine;
			// The head follows backLine, which starts at the tip: a self-message arrives from the
			// right, so the reference runs 30 pixels rightwards; otherwise it points back toward
			// the start. The head's side points come from this line at offset 20 with angles of
			// opposite sign.
			if (fromActivationBar.Container == toActivationBar.Container)
			{
				backLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
			}
			else
			{
				backLine = new Line(endPoint, startPoint);
			}

			PointF leftPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, -25);
			PointF rightPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, 25);
			
			using(Pen p = new Pen(Style.BorderColor, Style.BorderWidth))
  		{
  			p.DashStyle = DashStyle.Solid;
  			DrawActionLine(drawer, p, startPoint, endPoint);
  		}
  		
  		drawer.DrawLine(Style.BorderPen, endPoint, leftPoint);
  		drawer.DrawLine(Style.BorderPen, endPoint, rightPoint);
  	}

		private void DrawActionLine(DiagramDrawer drawer, Pen pen, PointF startPoint, PointF endPoint)
		{
			// Self-message loop: out to a column 50 right of the larger of startPoint.X and the
			// stored EndPoint.X, down to the tip's y, then back left to the tip.
			if (fromActivationBar.Container == toActivationBar.Container)
			{
				float right = Math.Max(startPoint.X + 50, EndPoint.X + 50);
				drawer.DrawLine(pen, startPoint, new PointF(right, startPoint.Y));
				drawer.DrawLine(pen, new PointF(right, startPoint.Y), new PointF(right, endPoint.Y));
				drawer.DrawLine(pen, new PointF(right, endPoint.Y), endPoint);
			}
			else
			{
				drawer.DrawLine(pen, startPoint, endPoint);
			}
		}

  	private void DrawSequenceActionMessage(DiagramDrawer drawer, Line line)
		{	
			// Self-message text is left-aligned in a fixed 200 by 20 box just above the start
			// point; otherwise it is centred over the span between the ends, 20 pixels above the
			// line.
			if (fromActivationBar.Container == toActivationBar.Container)
  		{
  			StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				RectangleF textBound = new RectangleF(
					line.X1, 
					line.Y1 - 20, 
					200, 20
				);
  			drawer.DrawString(MessageText, Style.TextFont, Style.TextBrush, textBound, format);
  		}
  		else
  		{
  			StringFormat format = new StringFormat();
  			format.Alignment = StringAlignment.Center;
  			format.LineAlignment = StringAlignment.Center;
  			RectangleF textBound = new RectangleF(
  				Math.Min(line.X1, line.X2),
  				line.Y1 - 20,
  				Math.Abs(line.X2 - line.X1),
  				20
  				);
  			drawer.DrawString(MessageText, Style.TextFont, Style.TextBrush, textBound, format);
  		}
		}
  	/// <summary>
  	/// Call: solid line with a filled triangular head in the border colour, using the same head
  	/// geometry as a send.
  	/// </summary>
  	private void DrawSequenceCall(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
  	{
			Line backLine;
			if (fromActivationBar.Container == toActivationBar.Container)
			{
				backLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
			}
			else
			{
				backLine = new Line(endPoint, startPoint);
			}
			PointF leftPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, -25);
			PointF rightPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, 25);
			
			using(Pen p = new Pen(Style.BorderColor, Style.BorderWidth))
  		{
  			p.DashStyle = DashStyle.Solid;
  			DrawActionLine(drawer, p, startPoint, endPoint);
  		}
  		
  		drawer.FillPolygon(new SolidBrush(Style.BorderColor), new PointF[]{endPoint, leftPoint, rightPoint});
  	}

  	/// <summary>
  	/// Return: the same open head as a send, but the line is dashed 5 units on, 4 off.
  	/// </summary>
  	private void DrawSequenceReturn(DiagramDrawer drawer, PointF startPoint, PointF endPoint)
  	{
			Line backLine;
			if (fromActivationBar.Container == toActivationBar.Container)
			{
				backLine = new Line(endPoint, new PointF(endPoint.X + 30, endPoint.Y));
			}
			else
			{
				backLine = new Line(endPoint, startPoint);
			}
			PointF leftPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, -25);
			PointF rightPoint = DrawingUtils.MoveAndRotatePoint(backLine, 20, 25);
			
			using(Pen p = new Pen(Style.BorderColor, Style.BorderWidth))
  		{
  			p.DashStyle = DashStyle.Custom;
  			p.DashPattern = new float[]{5, 4};
  			DrawActionLine(drawer, p, startPoint, endPoint);
  		}
  		
  		drawer.DrawLine(Style.BorderPen, endPoint, leftPoint);
  		drawer.DrawLine(Style.BorderPen, endPoint, rightPoint);
  	}
  	#endregion
  	
  	#region Load/Save
		/// <summary>
		/// Only the bar Uids are stored; LoadItemDetails turns them back into placeholder bars.
		/// </summary>
		protected override void SaveDetails(XmlTextWriter xw)
  	{
  		xw.WriteStartElement("sequence-action");
  		xw.WriteAttributeString("from", FromActivationBar.Uid);
  		xw.WriteAttributeString("to", ToActivationBar.Uid);
  		xw.WriteEndElement();
  	}
  	
  	/// <summary>
  	/// Placeholders carry just the Uid, so the setters register this message with them but skip
  	/// UpdateBounds; BindToEntities later swaps in the real bars.
  	/// </summary>
  	protected override void LoadItemDetails(XElement elem)
  	{
  		XElement sequenceActionElem = elem.Element("sequence-action");
  		FromActivationBar = new ConcreteUmlActivationBar(
				new UmlActivationBar(null, "", XmlUtils.GetValue(sequenceActionElem.Attribute("from")))
			) { IsPlaceholder = true };
  		ToActivationBar = new ConcreteUmlActivationBar(
				new UmlActivationBar(null, "", XmlUtils.GetValue(sequenceActionElem.Attribute("to")))
			) { IsPlaceholder = true };
  	}
		
  	protected override void LoadLayout(XElement elem)
  	{
  		// Numbers are parsed in invariant format to match SaveLayout.
  		int actionPosition = int.Parse(XmlUtils.GetValue(elem.Attribute("position")), SimXmlReader.invariantNumberFormat);
  		
  		float x1 = float.Parse(XmlUtils.GetValue(elem.Attribute("x1")), SimXmlReader.invariantNumberFormat);
  		float y1 = float.Parse(XmlUtils.GetValue(elem.Attribute("y1")), SimXmlReader.invariantNumberFormat);
  		float x2 = float.Parse(XmlUtils.GetValue(elem.Attribute("x2")), SimXmlReader.invariantNumberFormat);
  		float y2 = float.Parse(XmlUtils.GetValue(elem.Attribute("y2")), SimXmlReader.invariantNumberFormat);
  		StartPoint = new Point((int)x1, (int)y1);
  		EndPoint = new Point((int)x2, (int)y2);
  		// This runs UpdateBounds against the placeholder bars, which empties Bounds; EndPosition
  		// is not read and keeps its current value.
  		StartPosition = actionPosition;
  		
  		// When the saved box is present it replaces the empty Bounds; without it Bounds stay as
  		// UpdateBounds left them.
  		if (XmlUtils.GetValue(elem.Attribute("ax")) != null)
  		{
  			float ax = float.Parse(XmlUtils.GetValue(elem.Attribute("ax")), SimXmlReader.invariantNumberFormat);
  			float ay = float.Parse(XmlUtils.GetValue(elem.Attribute("ay")), SimXmlReader.invariantNumberFormat);
  			float aw = float.Parse(XmlUtils.GetValue(elem.Attribute("awidth")), SimXmlReader.invariantNumberFormat);
  			float ah = float.Parse(XmlUtils.GetValue(elem.Attribute("aheight")), SimXmlReader.invariantNumberFormat);
  			Bounds = new RectangleF(ax, ay, aw, ah);
  		}
  		
  		float x = float.Parse(XmlUtils.GetValue(elem.Attribute("x")), SimXmlReader.invariantNumberFormat);
  		float y = float.Parse(XmlUtils.GetValue(elem.Attribute("y")), SimXmlReader.invariantNumberFormat);
  		float width = float.Parse(XmlUtils.GetValue(elem.Attribute("width")), SimXmlReader.invariantNumberFormat);
  		float height = float.Parse(XmlUtils.GetValue(elem.Attribute("height")), SimXmlReader.invariantNumberFormat);
  	}
  	
  	protected override void SetDetailsFromXElement(XElement elem)
  	{
  	}
  	
  	/// <summary>
  	/// Writes position, both free points, the current Bounds and PreferedBounds as attributes of
  	/// one layout element, under the names LoadLayout reads.
  	/// </summary>
  	protected override void SaveLayout(XmlTextWriter xw)
  	{
  		xw.WriteStartElement("layout");
  
  		xw.WriteAttributeString("position", StartPosition.ToString(SimXmlWriter.invariantNumberFormat));
  		
  		xw.WriteAttributeString("x1", StartPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
  		xw.WriteAttributeString("y1", StartPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));
  		xw.WriteAttributeString("x2", EndPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
  		xw.WriteAttributeString("y2", EndPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));

			xw.WriteAttributeString("ax", Bounds.X.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("ay", Bounds.Y.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("awidth", Bounds.Width.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("aheight", Bounds.Height.ToString(SimXmlWriter.invariantNumberFormat));

			xw.WriteAttributeString("x", PreferedBounds.X.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("y", PreferedBounds.Y.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("width", PreferedBounds.Width.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("height", PreferedBounds.Height.ToString(SimXmlWriter.invariantNumberFormat));
			
			xw.WriteEndElement();
  	} 	
  	#endregion
	}
}
