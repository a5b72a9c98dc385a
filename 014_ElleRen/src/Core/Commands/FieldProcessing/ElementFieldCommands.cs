/*
 * Undoable commands that change the attribute and operation lists of diagram elements: copying a
 * field into a list, moving a field within or between lists, and setting a field's visibility.
 * Each class derives from ChangeTrackedCommand and supplies SpecificExecute, SpecificUndo and
 * SpecificRedo. In the copy and move commands, Redo simply runs Execute again. Copy and move
 * commands accept either a bare element or a ConcreteUmlClass, whose ModelElement is cast to the
 * needed list interface and whose layout is invalidated after each change. Move commands record
 * the source owner and position during Execute so that Undo can put the field back.
 */
using System;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Types;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.FieldProcessing
{
    public class CopyAttributeCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// A new AttributeField built from the caller's field, so the inserted attribute is a
        /// separate object from the source passed in.
        /// </summary>
        AttributeField copiedAttribute;
        /// <summary>
        /// Set only by the ConcreteUmlClass constructor; when it is null, no view layout is
        /// invalidated after a change.
        /// </summary>
        ConcreteUmlClass concreteTarget;
        IElementWithAttributes target;
        int newIndex;

        public AttributeField CopiedAttribute { get { return copiedAttribute; } }

        /// <summary>
        /// The base receives the model of the source field's owner element, or null when the source
        /// has no owner element.
        /// </summary>
        public CopyAttributeCommand( AttributeField copiedAttribute, IElementWithAttributes target, int index )
            : base( copiedAttribute.OwnerElement?.Model )
        {
            this.copiedAttribute = new AttributeField( copiedAttribute );
            this.target = target;
            this.newIndex = index;
        }

        public CopyAttributeCommand( AttributeField copiedAttribute, ConcreteUmlClass concreteTarget, int index )
            : this( copiedAttribute, (IElementWithAttributes)concreteTarget.ModelElement, index )
        {
            this.concreteTarget = concreteTarget;
        }

        protected override void SpecificExecute()
        {
            // The index may range from 0 to Count inclusive, where Count appends at the end; an
            // index outside that range makes the command do nothing and skips the layout refresh.
            if ( newIndex >= 0 && newIndex <= target.Attributes.Count )
            {
                target.InsertAttribute( newIndex, this.CopiedAttribute );
                if ( concreteTarget != null )
                    concreteTarget.InvalidateLayout();
            }
        }

        protected override void SpecificUndo()
        {
            // Removes the copy from whichever element currently holds it; when the copy has no
            // owner, nothing is removed.
            if ( CopiedAttribute.Owner != null )
            {
                CopiedAttribute.Owner.RemoveAttribute( CopiedAttribute );
                if ( concreteTarget != null )
                    concreteTarget.InvalidateLayout();
            }
        }

        protected override void SpecificRedo()
        {
            // Redo inserts the same copy object again, at the same index, under the same range
            // check.
            this.SpecificExecute();
        }
    }

    /// <summary>
    /// Mirrors CopyAttributeCommand for operation lists, using Operations, InsertOperation and
    /// RemoveOperation on a new OperationField built from the source.
    /// </summary>
    public class CopyOperationCommand : ChangeTrackedCommand
    {
        OperationField copiedOperation;
        ConcreteUmlClass concreteTarget;
        IElementWithOperations target;
        int newIndex;

        public OperationField CopiedOperation { get { return copiedOperation; } }

        public CopyOperationCommand( OperationField copiedOperation, IElementWithOperations target, int index )
            : base( copiedOperation.OwnerElement?.Model )
        {
            this.copiedOperation = new OperationField( copiedOperation );
            this.target = target;
            this.newIndex = index;
        }

        public CopyOperationCommand( OperationField copiedOperation, ConcreteUmlClass concreteTarget, int index )
            : this( copiedOperation, (IElementWithOperations)concreteTarget.ModelElement, index )
        {
            this.concreteTarget = concreteTarget;
        }

        protected override void SpecificExecute()
        {
            if ( newIndex >= 0 && newIndex <= target.Operations.Count )
            {
                target.InsertOperation( newIndex, this.CopiedOperation );
                if ( concreteTarget != null )
                    concreteTarget.InvalidateLayout();
            }
        }

        protected override void SpecificUndo()
        {
            if ( CopiedOperation.Owner != null )
            {
                CopiedOperation.Owner.RemoveOperation( CopiedOperation );
                if ( concreteTarget != null )
                    concreteTarget.InvalidateLayout();
            }
        }

        protected override void SpecificRedo()
        {
            this.SpecificExecute();
        }
    }

    public class MoveAttributeCommand : ChangeTrackedCommand
    {
        AttributeField movedAttribute;
        ConcreteUmlClass concreteTarget;
        IElementWithAttributes target;
        int newIndex;

        /// <summary>
        /// Source owner and index, captured anew on each Execute; Undo reinserts the field at
        /// exactly this spot.
        /// </summary>
        IElementWithAttributes savedClass;
        int savedIndex;

        public AttributeField MovedAttribute { get { return movedAttribute; } }

        public MoveAttributeCommand( AttributeField movedAttribute, IElementWithAttributes target, int index )
            : base( movedAttribute )
        {
            this.movedAttribute = movedAttribute;
            this.target = target;
            this.newIndex = index;
        }

        public MoveAttributeCommand( AttributeField movedAttribute, ConcreteUmlClass concreteTarget, int index )
            : this( movedAttribute, (IElementWithAttributes)concreteTarget.ModelElement, index )
        {
            this.concreteTarget = concreteTarget;
        }

        protected override void SpecificExecute()
        {
            // A field with no owner is left untouched and no source position is recorded.
            if ( MovedAttribute.Owner != null )
            {
                savedClass = MovedAttribute.Owner;
                int i = savedClass.GetIndexOf( MovedAttribute );
                savedIndex = i;
                // A negative index from GetIndexOf stops the move before anything is removed.
                if ( i >= 0 && newIndex <= target.Attributes.Count )
                {
                    savedClass.RemoveAttribute( MovedAttribute );
                    // Removing first shifts later items down by one, so a forward move within the
                    // same element inserts one slot earlier. Example: in [a,b,c,d], moving a from
                    // 0 to index 3 removes it to give [b,c,d], then inserts at 2, giving
                    // [b,c,a,d], so a lands just before d, the item that held index 3.
                    if ( savedClass == target && savedIndex < newIndex )
                        target.InsertAttribute( newIndex - 1, MovedAttribute );
                    else
                        target.InsertAttribute( newIndex, MovedAttribute );
                    InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// Refreshes the ConcreteUmlClass view when one was given and, when the target is a
        /// ModelElement, every shown instance of that element.
        /// </summary>
        private void InvalidateLayout()
        {
            if ( concreteTarget != null )
                concreteTarget.InvalidateLayout();
            if ( target is ModelElement )
                ( (IModelElement)target ).InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            // Takes the field out of its current owner and puts it back into the saved owner at
            // the saved index, which reverses a move between elements as well as within one.
            if ( MovedAttribute.Owner != null )
            {
                MovedAttribute.Owner.RemoveAttribute( MovedAttribute );
                savedClass.InsertAttribute( savedIndex, MovedAttribute );
                InvalidateLayout();
            }
        }

        protected override void SpecificRedo()
        {
            // Execute reads the owner and index again; after Undo these match the original
            // position, so the saved values stay correct for the next Undo.
            this.SpecificExecute();
        }
    }

    /// <summary>
    /// Same steps as MoveAttributeCommand, including the one-slot adjustment for forward moves
    /// within one element, applied to operation lists.
    /// </summary>
    public class MoveOperationCommand : ChangeTrackedCommand
    {
        OperationField movedOperation;
        ConcreteUmlClass concreteTarget;
        IElementWithOperations target;
        int newIndex;

        IElementWithOperations savedElement;
        int savedIndex;

        public OperationField MovedOperation { get { return movedOperation; } }

        public MoveOperationCommand( OperationField movedOperation, IElementWithOperations target, int index )
            : base( movedOperation )
        {
            this.movedOperation = movedOperation;
            this.target = target;
            this.newIndex = index;
        }

        public MoveOperationCommand( OperationField movedOperation, ConcreteUmlClass concreteTarget, int index )
            : this( movedOperation, (IElementWithOperations)concreteTarget.ModelElement, index )
        {
            this.concreteTarget = concreteTarget;
        }

        protected override void SpecificExecute()
        {

            if ( MovedOperation.Owner != null )
            {
                savedElement = MovedOperation.Owner;
                int i = savedElement.GetIndexOf( MovedOperation );
                savedIndex = i;
                if ( i >= 0 && newIndex <= target.Operations.Count )
                {
                    savedElement.RemoveOperation( MovedOperation );
                    if ( savedElement == target && savedIndex < newIndex )
                        target.InsertOperation( newIndex - 1, MovedOperation );
                    else
                        target.InsertOperation( newIndex, MovedOperation );
                    InvalidateLayout();
                }
            }
        }

        private void InvalidateLayout()
        {
            if ( concreteTarget != null )
                concreteTarget.InvalidateLayout();
            if ( target is ModelElement )
                ( (IModelElement)target ).InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            if ( MovedOperation.Owner != null )
            {
                MovedOperation.Owner.RemoveOperation( MovedOperation );
                savedElement.InsertOperation( savedIndex, MovedOperation );
                InvalidateLayout();
            }
        }

        protected override void SpecificRedo()
        {
            this.SpecificExecute();
        }
    }

    public class SetAttributeVisibilityCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Captured in SpecificExecute rather than the constructor, so Undo restores the value
        /// present when the command first ran.
        /// </summary>
        VisibilityType oldVisibility;
        VisibilityType newVisibility;
        AttributeField attribute;

        public AttributeField Attribute { get { return attribute; } }

        /// <summary>
        /// The base receives the attribute's owner as it is at construction time.
        /// </summary>
        public SetAttributeVisibilityCommand( AttributeField attribute, VisibilityType visibility )
            : base( attribute.Owner )
        {
            this.attribute = attribute;
            this.newVisibility = visibility;
        }

        protected override void SpecificExecute()
        {
            oldVisibility = Attribute.Visibility;
            Attribute.Visibility = newVisibility;
        }

        protected override void SpecificUndo()
        {
            Attribute.Visibility = oldVisibility;
        }

        protected override void SpecificRedo()
        {
            // Redo applies the new value directly without capturing oldVisibility again.
            Attribute.Visibility = newVisibility;
        }
    }

    /// <summary>
    /// Same pattern as SetAttributeVisibilityCommand, applied to an operation's visibility.
    /// </summary>
    public class SetOperationVisibilityCommand : ChangeTrackedCommand
    {
        VisibilityType oldVisibility;
        VisibilityType newVisibility;
        OperationField operation;

        public OperationField Operation { get { return operation; } }

        public SetOperationVisibilityCommand( OperationField operation, VisibilityType visibility )
            : base( operation.Owner )
        {
            this.operation = operation;
            this.newVisibility = visibility;
        }

        protected override void SpecificExecute()
        {
            oldVisibility = Operation.Visibility;
            Operation.Visibility = newVisibility;
        }

        protected override void SpecificUndo()
        {
            Operation.Visibility = oldVisibility;
        }

        protected override void SpecificRedo()
        {
            Operation.Visibility = newVisibility;
        }
    }
}
