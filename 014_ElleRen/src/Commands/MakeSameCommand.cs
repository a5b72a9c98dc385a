using System;
using System.Collections.Generic;
using ElleRen.Commands.Mementos;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    /// <summary>
    /// Represents command for "Make Same" actions.
    /// </summary>
    public class MakeSameCommand : MementoGroupCommand<ConcreteDiagramItem>, CommandCategories.IBoundsCommand
    {
        #region Fields...
        /// <summary>
        /// Sizing direction.
        /// </summary>
        MakeSameType makeSameType;
        /// <summary>
        /// Item whose size is applied to the other items.
        /// </summary>
        ConcreteDiagramItem referenceItem;
        #endregion

        #region Properties...
        /// <summary>
        /// Gets/sets <see cref="MakeSameType"/>.
        /// </summary>
        /// <value>The sizing direction.</value>
        public MakeSameType MakeSameType
        {
            // Read when Execute runs, so changing it beforehand changes what gets applied.
            get { return this.makeSameType; }
            set { this.makeSameType = value; }
        }
        /// <summary>
        /// Gets/sets the reference item.
        /// </summary>
        /// <value>The reference item.</value>
        public ConcreteDiagramItem ReferenceItem
        {
            get { return this.referenceItem; }
            set { this.referenceItem = value; }
        }
        #endregion

        #region Construction...
        /// <summary>
        /// Initializes a new instance of the <see cref="MakeSameCommand"/> class.
        /// </summary>
        /// <param name="referenceItem">The item whose size is applied.</param>
        /// <param name="items">The items.</param>
        /// <param name="makeSameType">Type of the sizing direction.</param>
        public MakeSameCommand(ConcreteDiagramItem referenceItem, List<ConcreteDiagramItem> items, 
            MakeSameType makeSameType)
            : base(items)
        {
            this.makeSameType = makeSameType;
            // The size is read from this item when Execute runs, not captured here.
            this.referenceItem = referenceItem;
        }
        #endregion

        #region Instance Command Implementatuion...
        /// <summary>
        /// Executes this transformation.
        /// </summary>
        /// <returns></returns>
        public override Command Execute()
        {
            // save the old states
            base.Execute();
            // A value not listed here changes nothing, though states are still saved.
            switch (this.makeSameType)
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

        /// <summary>
        /// Only size changes; each item keeps its X and Y, so items grow or shrink from their
        /// top-left corner.
        /// </summary>
        private void MakeSameBoth()
        {
            // Taken once before the loop, so a reference item that is also in the list keeps the
            // same target size throughout.
            float width = this.referenceItem.Bounds.Width;
            float height = this.referenceItem.Bounds.Height;

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y, width, height);
            }
        }

        private void MakeSameHeight()
        {
            float height = this.referenceItem.Bounds.Height;
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y,
                    item.Bounds.Width, height);
            }
        }

        private void MakeSameWidth()
        {
            float width = this.referenceItem.Bounds.Width;
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                item.Bounds = new System.Drawing.RectangleF(item.Bounds.X, item.Bounds.Y,
                    width, item.Bounds.Height);
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="MakeSameCommand"/>.
        /// </summary>
        /// <returns>
        /// <see cref="String"/> that represents the current <see cref="MakeSameCommand"/>.
        /// </returns>
        public override string ToString()
        {
            return "Make Same - " + this.makeSameType.ToString();
        }
        #endregion

    }
}
