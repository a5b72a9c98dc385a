/*
 * Resizes a group of diagram items to match the width, height or both of a reference item, leaving
 * each item's top-left corner where it is. Execute first lets the memento base class capture the
 * group's state and then applies the chosen resize. Undo and redo restore that snapshot through
 * the base class.
 */
using System.Collections.Generic;
using ElleRen.Commands.CommandCategories;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public class MakeSameCommand : MementoGroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        MakeSameType makeSameType;
        public MakeSameType MakeSameType
        {
            get { return makeSameType; }
            set { makeSameType = value; }
        }

        ConcreteDiagramItem referenceItem;
        public ConcreteDiagramItem ReferenceItem
        {
            get { return referenceItem; }
            set { referenceItem = value; }
        }

        public MakeSameCommand(ConcreteDiagramItem referenceItem, List<ConcreteDiagramItem> items, MakeSameType makeSameType) : base(items)
        {
            this.makeSameType = makeSameType;
            this.referenceItem = referenceItem;
        }

        public override Command Execute()
        {
            // Must run before any bounds change so that the captured memento holds the original
            // sizes for Undo.
            base.Execute();
            // A MakeSameType value other than the three handled cases changes nothing, though the
            // memento is still taken.
            switch (makeSameType)
            {
                case MakeSameType.Width:
                    MakeSameWidth();
                    break;

                case MakeSameType.Height:
                    MakeSameHeight();
                    break;

                case MakeSameType.Both:
                    MakeSameBoth();
                    break;
            }
            return this;
        }

        private void MakeSameBoth()
        {
            float width, height;
            // The reference sizes are read once before the loop, so the reference item may itself
            // be in the group without changing the result.
            width = referenceItem.Bounds.Width;
            height = referenceItem.Bounds.Height;
            foreach (var item in Items.Items)
            {
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, width, height);
            }
        }

        private void MakeSameHeight()
        {
            float height;
            height = referenceItem.Bounds.Height;
            foreach (var item in Items.Items)
            {
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, height);
            }
        }

        private void MakeSameWidth()
        {
            float width;
            width = referenceItem.Bounds.Width;
            foreach (var item in Items.Items)
            {
                // Example: reference width 120 and item bounds (10, 20, 80, 30) give (10, 20, 120,
                // 30).
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, width, item.Bounds.Height);
            }
        }
        public override string ToString()
        {
            return "Make Same - " + makeSameType;
        }
    }
}
