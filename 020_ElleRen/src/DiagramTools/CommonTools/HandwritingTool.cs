/*
 * Collects freehand mouse strokes into groups and passes each finished group to the shared
 * StandardRecognizer on a BackgroundWorker. MouseDown starts a stroke, MouseMove extends it, and
 * MouseUp adds it to Control.CurrentStrokes. A group is closed when the next press comes too late
 * or too far from the group's bounding box. If recognition returns a type, an item of that type is
 * added with the group's bounds and selected. If it returns none, the user picks a type and the
 * strokes are stored as a new definition for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using System.Windows.Forms;
using ElleRen.Drawing;
using ElleRen.HandwritingRecognition;
using System.Drawing;
using ElleRen.Core.Utils;
using ElleRen.Core.DiagramItems;
using ElleRen.Dialogs.DiagramItems;
using ElleRen.TemporaryTools;
using ElleRen.Logging;
using System.ComponentModel;

    namespace ElleRen.DiagramTools.CommonTools {
        public class HandwritingTool : Tool {
            public HandwritingTool(SimDiagramControl control)
                : base(control) {
                AllowTemporaryTools = false;
            }

            public override void MouseDown(EnhancedMouseEventArgs e) {
                base.MouseDown(e);

                // Bounds of the strokes gathered so far in the open group; the press is measured
                // against each of its four edges.
                RectangleF bounds = Control.CurrentStrokes.GetBounds();

                List<double> l = new List<double>();
                l.Add(MathUtils.GetDistanceBetweenPointAndLine(new PointF(bounds.X, bounds.Y), new PointF(bounds.X, bounds.Bottom), e.Location));
                l.Add(MathUtils.GetDistanceBetweenPointAndLine(new PointF(bounds.X, bounds.Bottom), new PointF(bounds.Right, bounds.Bottom), e.Location));
                l.Add(MathUtils.GetDistanceBetweenPointAndLine(new PointF(bounds.Right, bounds.Y), new PointF(bounds.Right, bounds.Bottom), e.Location));
                l.Add(MathUtils.GetDistanceBetweenPointAndLine(new PointF(bounds.X, bounds.Y), new PointF(bounds.Right, bounds.Y), e.Location));
                // Smallest distance to an edge. For bounds X=100, Y=100, width 200, height 100 and
                // a press at (150,120), the left, bottom, right and top distances are 50, 80, 150
                // and 20, so the minimum is 20.
                double minDistance = l.Min();

                if (Control.CurrentStrokes.Strokes.Count > 0) {
                    // The group closes when more than TimeToNextStroke milliseconds have passed
                    // since its last stroke, or when the press is more than 50 from its nearest
                    // edge. With the 20 above, only the time rule can close it. An empty group
                    // never closes here.
                    if (DateTime.Now.Subtract(Control.CurrentStrokes.LastStrokeCreated).TotalMilliseconds > Control.TimeToNextStroke || minDistance > 50) {
                        // This must run before CurrentStrokes is replaced, because
                        // FinishRecognition hands the current collection to the worker.
                        // LastStrokes keeps that same collection for AddNewDefinition.
                        FinishRecognition();
                        Control.LastStrokes = Control.CurrentStrokes;
                        Control.CurrentStrokes = new StrokeCollection();
                    }
                }

                Control.StopStrokeFading();

                // start new stroke
                Control.CurrentStroke = new Stroke();
                // The stroke begins with the press point, so a click without movement still yields
                // a stroke with points.
                Control.CurrentStroke.Points.Add(e.Location);
                Control.Invalidate();
            }

            public override void MouseMove(EnhancedMouseEventArgs e) {
                base.MouseMove(e);
                // Points are added only while the left button is held and a stroke is in progress,
                // but the stroke area is invalidated on every move.
                if (e.Button == MouseButtons.Left && Control.CurrentStroke != null) {
                    Control.CurrentStroke.Points.Add(e.Location);
                }
                Control.InvalidateStroke();
            }

            public override void MouseUp(EnhancedMouseEventArgs e) {
                base.MouseUp(e);
                if (Control.CurrentStroke != null) {
                    // The release point ends the stroke before it joins the group. CurrentStroke
                    // is then cleared, so later moves add nothing.
                    Control.CurrentStroke.Points.Add(e.Location);
                    Control.CurrentStrokes.AddStroke(Control.CurrentStroke);

                    Control.CurrentStroke = null;
                    Control.Invalidate(); // draw stroke below finalized

                    Control.StartStrokeFading();

                    StandardRecognizer s = StandardRecognizer.Instance;
                }
            }

            public void FinishRecognition() {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(RunAsyncRecognition);
                // The collection goes in as the worker argument and comes back paired with the
                // result. The completion handler therefore works on the strokes that were
                // recognized, even if CurrentStrokes has changed since.
                worker.RunWorkerAsync(Control.CurrentStrokes);
                worker.RunWorkerCompleted += AsyncRecognitionCompleted;
            }

            void AsyncRecognitionCompleted(Object sender, RunWorkerCompletedEventArgs e) {
                KeyValuePair<StrokeCollection, StereotypedType> pair = (KeyValuePair<StrokeCollection, StereotypedType>)e.Result;

                StrokeCollection collection = pair.Key;
                StereotypedType st = pair.Value;

                // A null type means the recognizer matched nothing, so the user is asked to assign
                // a type instead of an item being created.
                if (st == null) {
                    AddNewDefinition();
                    return;
                }

                var bounds = collection.GetBounds();
                // The item is built from the recognized type for this project and placed at the
                // bounds of the recognized strokes. The item added to the diagram becomes the
                // selection.
                Control.Selection.Element = Control.Diagram.AddItem(st.CreateDiagramItem(Control.Project).GetConcreteItem(bounds)).AddedItem;
                Control.InvalidateSelected();
            }

            public void RunAsyncRecognition(Object sender, DoWorkEventArgs e) {
                StrokeCollection collection = (StrokeCollection)e.Argument;
                StandardRecognizer sr = StandardRecognizer.Instance;
                StereotypedType st = sr.Recognize(collection);

                e.Result = new KeyValuePair<StrokeCollection, StereotypedType>(collection, st);
            }

            public void AddNewDefinition() {
                StandardRecognizer sr = StandardRecognizer.Instance;
                DiagramElementsSelectionForm f = new DiagramElementsSelectionForm();
                f.ShowDialog(Control.Project.RegistredForm as Form);
                // Nothing is stored unless the dialog ends with OK. The open group is used if it
                // has strokes; otherwise LastStrokes, the group closed by the last MouseDown, is
                // used.
                if (f.DialogResult == DialogResult.OK) {
                    if (Control.CurrentStrokes.Strokes.Count > 0) {
                        sr.AddDefinition(f.SelectedType, Control.CurrentStrokes);
                    } else {
                        sr.AddDefinition(f.SelectedType, Control.LastStrokes);
                    }
                }
            }

            /// <summary>
            /// Both element types are null because this tool creates items only through
            /// recognition, not as one fixed element type.
            /// </summary>
            public override Type GetConcreteElementType() {
                return null;
            }

            public override Type GetElementType() {
                return null;
            }
        }
    }
