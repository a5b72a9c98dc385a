/*
 * Base class for a tree of layout nodes: each node holds child components and a parent link, and
 * subclasses place themselves and their children in UpdateLayout, returning the rectangle they
 * take. Visibility is inherited, because IsVisible also requires the IsVisibleFunc of every
 * ancestor to pass. Alignment tab offsets are kept only at the root; both accessors walk up to it,
 * so all nodes in one tree share the same tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base.FormLayout;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    public abstract class LayoutComponent
    {
        /// <summary>
        /// Set and cleared only by AddComponent, RemoveComponent and ClearComponents.
        /// </summary>
        private LayoutComponent parent;

        /// <summary>
        /// Maps an alignment index to its offset. Only the root's dictionary is read or written.
        /// </summary>
        private Dictionary<int, int> alignmentTabs = new Dictionary<int, int>();
        private List<LayoutComponent> components = new List<LayoutComponent>();
        private int offsetX = 6;
        private int offsetY = 6;
        private bool aligned;
        private int alignIndex;
        private Padding padding;

       

        public LayoutComponent Parent
        {
            get { return parent; }
            private set { parent = value; }
        }
        public object GroupSwitch
        {
            get;set;
        }
        /// <summary>
        /// This is the live list: adding to it directly skips the parent link that AddComponent
        /// sets.
        /// </summary>
        public List<LayoutComponent> Components
        {
            get { return components; }
        }
        public Func<LayoutComponent,bool> IsVisibleFunc
        {
            get;internal set;
        }
        public int OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; }
        }
        public int OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }
        public bool Aligned
        {
            get { return aligned; }
            set { aligned = value; }
        }
        public int AlignIndex
        {
            get { return alignIndex; }
            set { alignIndex = value; }
        }
        public Padding Padding
        {
            get { return padding;}
            set { padding = value;}
        }
        public virtual Rectangle Bounds
        {
            get;
            protected set;
        }


        public abstract Rectangle UpdateLayout(Point startLocation, int maxWidth);

        /// <summary>
        /// Wraps the control in a ControlLayout child, records its alignment settings on it, and
        /// returns the new child.
        /// </summary>
        public LayoutComponent AddComponent(Control control, bool aligned = false, int alignIndex = 0)
        {
            ControlLayout layout = new ControlLayout(control);
            layout.aligned = aligned;
            layout.alignIndex = alignIndex;
            AddComponent(layout);
            return layout;
        }

        public void AddComponent(LayoutComponent component)
        {
            component.parent = this;
            components.Add(component);
        }

        public void AddComponents(List<LayoutComponent> components)
        {
            foreach (LayoutComponent c in components)
            {
                AddComponent(c);
            }
        }

        /// <summary>
        /// Does nothing if the component is not a child; otherwise unlinks it before removing it.
        /// </summary>
        public void RemoveComponent(LayoutComponent component)
        {
            if (components.Contains(component))
            {
                component.parent = null;
                components.Remove(component);
            }
        }

        public void ClearComponents()
        {
            // Parent links are cleared first so the detached children no longer inherit this
            // node's visibility or alignment tabs.
            foreach(LayoutComponent c in components)
            {
                c.parent = null;
            }
            components.Clear();
        }

       

        /// <summary>
        /// A node is hidden if its own function or any ancestor's function returns false. A node
        /// with no function and no parent is visible.
        /// </summary>
        public bool IsVisible()
        {
            bool visible = true;
            if (IsVisibleFunc != null)
                visible &= IsVisibleFunc(this);
            if (parent != null)
                visible &= parent.IsVisible();
            return visible;
        }

        public int GetAlignmentOffset(int index)
        {
            if (Parent != null)
                return Parent.GetAlignmentOffset(index);
            else
            {
                // An index that has never been set reads as 0.
                if (alignmentTabs.ContainsKey(index))
                    return alignmentTabs[index];
                else return 0;
            }

        }

        public void SetAlignmentOffset(int index, int value)
        {
            if (Parent != null)
                Parent.SetAlignmentOffset(index, value);
            else
            {
                if (!alignmentTabs.ContainsKey(index))
                    alignmentTabs.Add(index, 0);
                // A tab only grows: setting 80 and then 60 leaves 80, so all rows aligned on one
                // index line up at the widest value.
                alignmentTabs[index] = Math.Max(alignmentTabs[index], value);
            }
        }
      
    }

    
    
}
