/*
 * Carries the state a drawing pass is given: whether editing is on, whether hover and selection
 * are shown, which item, field and grip are under the pointer, which item is selected, and the
 * diagrams already drawn.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Visualisation.Grips;
using System.Collections.Generic;

namespace ElleRen.Visualisation
{
    public class DrawingParameters
    {
        private bool isEditMode = false;
        private ItemGrip hoverGrip = ItemGrip.NoneGrip;
        private DiagramItemField hoverField = null;
        private bool isHover = true;
        private bool isSelected = true;
        private ConcreteDiagramItem hoverItem = null, selectedItem=null;
        /// <summary>
        /// Starts empty; the setter replaces the whole list, so anyone holding the old reference
        /// keeps the old list.
        /// </summary>
        private List<Diagram> drawedDiagrams=new List<Diagram> ();

        public List<Diagram> DrawedDiagrams
        {
            get { return drawedDiagrams; }
            set { drawedDiagrams = value; }
        }

        /// <summary>
        /// Only the three flags are set here; the hover grip stays ItemGrip.NoneGrip, the hover
        /// field and both items stay null, and DrawedDiagrams stays an empty list until assigned.
        /// </summary>
        public DrawingParameters(bool isEditMode, bool isHover, bool isSelected)
        {
            this.isEditMode = isEditMode;
            this.isHover = isHover;
            this.isSelected= isSelected;
        }

        public bool IsEditMode
        {
            get { return isEditMode; }
            set { isEditMode = value; }
        }

        public ItemGrip HoverGrip
        {
            get { return hoverGrip; }
            set { hoverGrip = value; }
        }

        public DiagramItemField HoverField
        {
            get { return hoverField; }
            set { hoverField = value; }
        }

        public bool IsHover
        {
            get { return isHover; }
            set { isHover = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public ConcreteDiagramItem HoverItem
        {
            get { return hoverItem; }
            set { hoverItem = value; }
        }

        public ConcreteDiagramItem SelectedItem
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }
    }
}
