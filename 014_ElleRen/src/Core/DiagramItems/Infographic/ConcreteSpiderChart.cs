/*
 * Renders a spider chart from the model element's data summary and makes its parts selectable.
 * Each draw rebuilds the axes, one per position up to the longest series, along with a background
 * polygon, spokes and ten evenly spaced rings. It then plots each series as a closed line, with
 * values scaled against the largest value in the whole summary. While plotting it registers a hit
 * field per data point and per series, and records each point's position by Uid in anchorPoints
 * for the label pass at the end. With no series it draws a plain styled rectangle.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.XmlSchema.Clsses;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ModelProjecting;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Infographic
{
	[Serializable()]
	public class ConcreteSpiderChart : ConcreteLabeledChart<SpiderChart>
	{
        #region --- Fields ---
		/// <summary>
		/// Point positions keyed by data item Uid; rebuilt on every draw and read by DrawLabels.
		/// </summary>
		private Dictionary<string, PointF> anchorPoints = new Dictionary<string, PointF>();
		#endregion

		#region --- Constructor ---
		public ConcreteSpiderChart(SpiderChart item)
			: base(item)
		{
		}

		public ConcreteSpiderChart(SpiderChart item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		protected ConcreteSpiderChart()
		{
		}
		#endregion

		#region --- Class Specific Methods ---
		#region -- Drawing Methods --
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			ItemStyle style = param.GetStyle(this.Style);
			RectangleF innerBounds = this.Bounds;
			DataSummary dataSummary = ModelElement.Data;
            // Works on a copy of ChartLabels; whatever is left in it after the per-point
            // CalculateLabel calls is passed to ProcessRemainingLabels.
            Dictionary<string, ChartLabel> remainingLables = new Dictionary<string, ChartLabel>(ChartLabels);
			anchorPoints.Clear();

			RectangleF paddingBounds = DrawingUtils.DeflateRectangle(innerBounds, style.Padding);
			if (dataSummary != null && dataSummary.Series.Count > 0)
			{
				int maxItemCount = dataSummary.MaxItemCount();
				decimal maxValue = dataSummary.MaxValue();
				PointF baseCenter = DrawingUtils.GetCenterOfRectangle(paddingBounds);
				List<ItemStyle> primaryStyles = style.GetColorCodeStyles(dataSummary.Series.Count);

                List<Line> mainLines = new List<Line>(maxItemCount);
				PointF[] mainPoints = new PointF[maxItemCount];
                for (int i = 0; i < maxItemCount; i++)
                {
                    // Axes split the full circle evenly. With 5 items the angles are 0, 72, 144,
                    // 216 and 288 degrees, on an ellipse that fills the padded bounds.
                    float angle = ((float)i / (float)maxItemCount) * 360f;
                    PointF endPoint = DrawingUtils.GetPointOnEllipseByAngle(baseCenter, paddingBounds.Width / 2, paddingBounds.Height / 2, angle);
                    Line mainLine = new Line(baseCenter, endPoint);
                    mainLines.Add(mainLine);
					mainPoints[i] = endPoint;
                }

				drawer.DrawPolygonShadow(style, mainPoints, innerBounds);
				drawer.DrawPolygonBackground(style, mainPoints, innerBounds);
				drawer.DrawPolygonBorder(style, mainPoints, innerBounds);

				foreach (Line line in mainLines)
				{
					drawer.DrawLine(style, line.StartPoint, line.EndPoint);
				}

				int concentricCircleCount = 10;
                // Runs 11 times, placing rings at 0%, 10% and so on up to 100% of each spoke; the
                // 0% ring collapses onto the center.
                for (int circ = 0; circ <= concentricCircleCount; circ++)
                {
                    List<PointF> circlePoints = new List<PointF>();
                    for (int i = 0; i < maxItemCount; i++)
                    {
                        PointF point = mainLines[i].GetPointOfLine(((float)circ / (float)concentricCircleCount));
                        circlePoints.Add(point);
                    }
                    // Repeating the first point closes the ring.
                    circlePoints.Add(circlePoints.FirstOrDefault());
                    drawer.DrawLines(style, circlePoints);
                }

				for (int dataSet = 0; dataSet < dataSummary.Series.Count; dataSet++)
				{
					DataSummarySeries dataElement = dataSummary.Series[dataSet];
					if (dataElement.Items.Count > 0)
					{
						decimal maxElementValue = dataElement.MaxValue();
                        List<PointF> dataPoints = new List<PointF>();
						ItemStyle partStyle;
                        for (int i = 0; i < dataElement.Items.Count; i++)
                        {
							DataSummaryItem dataPoint = dataElement.Items[i];
                            float angle = ((float)i / (float)maxItemCount) * 360f;
                            PointF endPoint = DrawingUtils.GetPointOnEllipseByAngle(baseCenter, paddingBounds.Width / 2, paddingBounds.Height / 2, angle);
                            Line mainLine = new Line(baseCenter, endPoint);

                            // Values scale against the summary-wide maximum rather than the series
                            // maximum, so all series share one scale. Example: a value of 20 with
                            // a maximum of 50 lands 40% along its spoke.
                            PointF point = mainLine.GetPointOfLine(((float)(dataPoint.Value / maxValue)));
                            dataPoints.Add(point);

							// Dictionary.Add throws on a repeated key, so item Uids must be unique
							// across all series.
							anchorPoints.Add(dataPoint.Uid, point);
							CalculateLabel(drawer, dataPoint, remainingLables, point, maxElementValue);

                            //Not perfect because spider lines wont be aligned
							var circleBounds = DrawingUtils.GetCircleBounds(point, 15);
							// Each point gets a selectable circular hit area of size 15 around its
							// plotted position.
							var dataPointField = ConfirmField(dataPoint);
							dataPointField.Bounds = circleBounds;
							dataPointField.TextBounds = circleBounds;
							dataPointField.IsSelectable = true;
                        }

						// A series with the default style takes the color-coded style at its own
						// index, one style per series.
						if (dataElement.HasDefaultStyle)
						{
							partStyle = primaryStyles[dataSet];
						}
						else
						{
							partStyle = dataElement.Style;
						}
						
						// Appending the first point closes the series polygon.
						dataPoints.Add(dataPoints.FirstOrDefault());
						drawer.DrawLines(partStyle, dataPoints);

						//Not perfect because spider lines wont be aligned
						var path = DrawingUtils.PolygonToPath(dataPoints);
						// The series is selectable by its exact polygon outline, with the
						// outline's bounding box as its bounds.
						var pathBounds = path.GetBounds();
						var groupField = ConfirmField(dataElement);
						groupField.Bounds = pathBounds;
						groupField.TextBounds = pathBounds;
						groupField.ExactOutline = path;
						groupField.IsSelectable = true;

						//Draw Points
						for (int i = 0; i < dataElement.Items.Count; i++)
                        {
                            // Uses the plotted position computed above; the closing point appended
                            // at the end is never reached by this index.
                            PointF point = dataPoints[i];
							DataSummaryItem dataPoint = dataElement.Items[i];
							// An item without its own style inherits the series style, which is
							// then pushed back onto the item.
							ItemStyle pointStyle = dataPoint.Style ?? partStyle;
							dataPoint.SetStyleByContainer(pointStyle);

							GraphicsPath pointPath = ChartPartRenderer.GetPointPath(ModelElement.PointType, pointStyle, point, out RectangleF pointBounds);

							// Only filled point types get a shadow and background; every type gets
							// a border.
							if (ChartPartRenderer.IsPointFilled(ModelElement.PointType))
							{
								drawer.DrawPathShadow(pointStyle, pointPath, pointBounds);
								drawer.DrawPathBackground(pointStyle, pointPath, pointBounds);
							}
							drawer.DrawPathBorder(pointStyle, pointPath, pointBounds);
							if (pointStyle.Border != null)
							{
								drawer.DrawPathBorder(pointStyle, pointPath, pointBounds);
							}
						}
					}
				}

			}
			else
			{
				drawer.DrawRectangleShadow(style, innerBounds);
				drawer.DrawRectangleBackground(style, innerBounds);
				drawer.DrawRectangleBorder(style, innerBounds);
			}

			//Labels
			this.ProcessRemainingLabels(remainingLables);
			// Labels are drawn in both the data and the empty case, using whatever anchors were
			// recorded during this draw.
			this.DrawLabels(drawer, style, dataSummary, anchorPoints);
		}
		#endregion

		#region -- Persistence Methods --
		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		public override void SaveDetails(SimXmlWriter xw)
		{
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
		#endregion

		#region -- Fields --
		/// <summary>
		/// Returns no name field, and the default field below is null too, so the chart offers no
		/// text field for direct editing.
		/// </summary>
		public override DiagramNavigableField GetNameField()
		{
			return null;
		}

		public override DiagramNavigableField GetDefaultField()
		{
            return null;
		}
		#endregion
		#endregion
	}
}
