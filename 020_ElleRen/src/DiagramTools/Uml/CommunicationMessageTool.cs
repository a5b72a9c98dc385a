using System;

using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Draws a communication message link by drag: PenDown creates it, PenMove stretches it, PenUp
    /// connects it or undoes the creation.
    /// </summary>
    public class CommunicationMessageTool : Tool
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public CommunicationMessageTool(CanvasProcessor canvas, string stereotype)
            : base(canvas, stereotype)
        {
            // Temporary tools are turned off while this tool draws a link.
            AllowTemporaryTools = false;
            this.stereotype = stereotype;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public CommunicationMessageTool(CanvasProcessor canvas)
            : this(canvas, null)
        {
        }

        /// <summary>
        /// Zachytáva stlačenie myší na plátne.
        /// </summary>
        /// <param name="e">PenEventArgs</param>
        public override void PenDown(PenEventArgs e)
        {
            // The base call comes first because startPosition, used below, is read after it.
            base.PenDown(e);

            //vytvorime si novy prepojovaci element.
            ConcreteRelation CR = this.CreateRelationship();

            // Only UML entities, communication lifelines and concurrency items can be a message
            // source; anything else leaves the start unattached.
            if (e.OverElement != null && (e.OverElement.ModelElement is IUmlEntity || e.OverElement.ModelElement is UmlCommunicationLifeline || e.OverElement.ModelElement is IConcurrencyItem))
            {
                // The source is set here; PenUp undoes the link if it is still null then.
                CR.FromItem = e.OverElement;
            }
            else
            {
                CR.FromItem = null;
            }

            // The link starts at the pressed point whether or not a source was found.
            CR.StartPoint = this.startPosition;

            // Created through a command so that PenUp can take it back with Undo when the link is
            // invalid.
            Canvas.Diagram.Folder.Project.Execute(new CreateCommand(
                CR,
                Canvas.Diagram,
                ElleRen.Properties.Settings.Default.DefaultElementProjectVisibility
            ));

            // PenMove and PenUp find the link being drawn through ActiveElement.
            Canvas.ActiveElement = CR;
        }

        /// <summary>
        /// Pohyb myšou po plátne.
        /// </summary>
        /// <param name="e">PenEventArgs</param>
        public override void PenMove(PenEventArgs e)
        {
            // The base call updates endPosition before it is applied below.
            base.PenMove(e);

            // Null when no drag is in progress, so the cast is skipped.
            if (Canvas.ActiveElement != null)
            {
                ((ConcreteRelation)Canvas.ActiveElement).EndPoint = endPosition;
            }
        }

        /// <summary>
        /// Zachytáva uvoľnenie myši na plátne.
        /// </summary>
        /// <param name="e">PenEventArgs</param>
        public override void PenUp(PenEventArgs e)
        {
            // The base call updates endPosition before it is used.
            base.PenUp(e);

            // ActiveElement was set to the link in PenDown; null means there is nothing to finish.
            ConcreteRelation CR = (ConcreteRelation)Canvas.ActiveElement;

            // Without an active link there is nothing to connect or undo.
            if (CR != null)
            {
                // Targets accepted here are the same three kinds as for the source.
                if (e.OverElement != null && (e.OverElement.ModelElement is IUmlEntity || e.OverElement.ModelElement is UmlCommunicationLifeline || e.OverElement.ModelElement is IConcurrencyItem))
                {
                    // ToItem is only assigned, never cleared, so a drop on empty canvas leaves it
                    // as it was on the new link.
                    CR.ToItem = e.OverElement;
                }

                // Both ends are needed; with either one missing the creation command is undone, so
                // half-attached links never stay.
                if (CR.FromItem != null && CR.ToItem != null)
                {
                    //nastavíme koncový bod
                    CR.EndPoint = endPosition;

                    //pocitanie perimetrickych bodov
                    CR.CalculatePerimeterStartPosition(false);
                    // Start and end points are moved onto the shapes' perimeters after the end
                    // point is set, so the order matters.
                    CR.CalculatePerimeterEndPosition(false);

                    // označenie on perimeter
                    Canvas.Selection.Element = Canvas.ActiveElement;
                }
                else
                {
                    //akciu treba stornovat, nakolko prepojenie neprebehlo korektne
                    Canvas.Project.ExecutedCommands.Undo();
                }
            }

            // Always cleared so the next drag starts fresh and PenMove stops updating this link.
            Canvas.ActiveElement = null;
        }

        /// <summary>
        /// Vytvorí prepojenie.
        /// </summary>
        /// <returns>ConcreteRelation</returns>
        protected ConcreteRelation CreateRelationship()
        {
            // The message is created with an empty name.
            UmlCommunicationMessage msg = new UmlCommunicationMessage(Canvas.Project, "");

            // A null or empty stereotype is not added.
            if (!string.IsNullOrEmpty(Stereotype))
                msg.AddStereotype(this.Stereotype);

            // Created with an empty rectangle; its geometry comes from start and end points.
            return (ConcreteRelation)msg.CreateDiagramElement(RectangleF.Empty);
        }

        /// <summary>
        /// Vráti typ pouzitého modelového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého modelového elementu
        /// </returns>
        public override Type GetElementType()
        {
            // Model type of the link this tool creates.
            return typeof(UmlCommunicationMessage);
        }

        /// <summary>
        /// Vráti typ pouzitého diagramového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého diagramového elementu
        /// </returns>
        public override Type GetConcreteElementType()
        {
            // Concrete diagram type paired with GetElementType.
            return typeof(ConcreteUmlCommunicationMessage);
        }
    }
}
