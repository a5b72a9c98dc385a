/*
 * Adds a new UML class shape above the current item and links the item to it with a
 * generalization, keeping both new items for undo and redo. Execute builds the class and searches
 * around a point above the item until the diagram reports empty space. It then adds the class, and
 * adds a relation whose FromItem is the item and whose ToItem is the class. Undo and Redo only
 * replay CreatedItems, so they rely on Execute having run first.
 */
using System;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using System.Collections.Generic;
using ElleRen.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
namespace ElleRen.Commands
{

    public class AddSuperClassCommand : Command, IDiagramItemLifeCycleCommand
    {
        Diagram diagram;
        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        public IContextCommandDiagramControl DiagramControl { get; private set; }

        public ConcreteDiagramItem DiagramItem
        {
            get { return (ConcreteDiagramItem)this.Parameter; }
        }

        /// <summary>
        /// Execute fills this in creation order, the class first and the relation second, and Undo
        /// and Redo act on exactly these instances.
        /// </summary>
        private List<ConcreteDiagramItem> createdItems = new List<ConcreteDiagramItem>();
        public List<ConcreteDiagramItem> CreatedItems
        {
            get { return createdItems; }
            set { createdItems = value; }
        }

        public AddSuperClassCommand( ConcreteDiagramItem item, Diagram diagram, IContextCommandDiagramControl diagramControl ) : base( item )
        {
            this.diagram = diagram;
            this.DiagramControl = diagramControl;
        }

       

        public override Command Execute()
        {
            ConcreteEntity uc = (ConcreteEntity)new UmlClass( this.Diagram.Project, this.Diagram.Project.GetDefaultName( typeof( UmlClass ), "" ) ).GetConcreteItem( RectangleF.Empty );

            RectangleF bounds;
            int addX = 0;
            int addY = 0;
            // Candidate offsets alternate sides and grow: addX runs 0, 10, -20, 30, -40 and so on.
            // Once its size passes 1000 it resets to 0 and addY moves to the next row, 50, then
            // -100, then 150, so rows also alternate below and above the start.
            do
            {
                bounds = new RectangleF(
                    this.DiagramItem.Bounds.X + addX - ( this.DiagramItem.Bounds.Width - uc.Bounds.Width ) / 2,
                    this.DiagramItem.Bounds.Y - uc.Bounds.Height - 100 + addY,
                    uc.Bounds.Width, uc.Bounds.Height );
                if( addX > 0 )
                    addX = -addX - 10;
                else
                    addX = -addX + 10;
                if( Math.Abs( addX ) > 1000 )
                {
                    addX = 0;
                    if( addY > 0 )
                        addY = -addY - 50;
                    else
                        addY = -addY + 50;
                }
            } while( this.diagram.IsEmptySpace(bounds) == false );

            uc.Bounds = bounds;

            this.Diagram.AddItem( uc );
            this.createdItems.Add( uc );

            UmlGeneralization generalization = new UmlGeneralization( this.Diagram.Project, "" );
            ConcreteRelation generConcrete = new ConcreteUmlGeneralization( generalization );
            // Casting through object lets the compiler accept the conversion, but it throws at run
            // time if the item is not a ConcreteEntity.
            generConcrete.FromItem = (ConcreteEntity)(object)this.DiagramItem;
            generConcrete.ToItem = uc;
            generConcrete.UpdatePoints();

            this.Diagram.AddItem( generConcrete );
            this.createdItems.Add( generConcrete );

            // Only the class is reported to the control, not the relation.
            this.DiagramControl.NotifyNewItemCreated( uc );

            return this;
        }

        public override void Undo()
        {
            foreach( ConcreteDiagramItem item in this.createdItems )
                this.Diagram.RemoveItem( item.Uid );
        }

        public override void Redo()
        {
            // Re-adds in the original order, so the class is back on the diagram before the
            // relation that points at it.
            foreach( ConcreteDiagramItem item in this.createdItems )
                this.Diagram.AddItem( item );
        }
    }
}
