using System.ComponentModel;
using System.Linq;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.MetaModel;
using DiagramType = ElleRen.Core.MetaModel.DiagramType;

namespace ElleRen.Controls.SpecialComboBoxes
{
    /// <summary>
    /// A choice of element types: those the diagram type allows (all of the meta model without
    /// one or where it names none), entities and relationships as the Include flags ask, sorted
    /// by name.
    /// </summary>
    public class ElementTypeComboBox : ThemedComboBox
    {
        private DiagramType diagramType;
        private bool includeEntities = true;
        private bool includeRelationships = true;

        public ElementTypeComboBox()
        {
            BindTypes();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DiagramType DiagramType
        {
            get { return diagramType; }
            set { diagramType = value; BindTypes(); }
        }

        public bool IncludeEntities
        {
            get { return includeEntities; }
            set { includeEntities = value; BindTypes(); }
        }

        public bool IncludeRelationships
        {
            get { return includeRelationships; }
            set { includeRelationships = value; BindTypes(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElementType SelectedElementType => SelectedItem as ElementType;

        /// <summary>Chooses the type of that id; none when the list holds no such type.</summary>
        public void SelectElementType(string elementTypeId)
        {
            SelectedItem = Items.OfType<ElementType>().FirstOrDefault(x => x.Id == elementTypeId);
        }

        /// <summary>Lists the types again, keeping the chosen one where it is still listed.</summary>
        private void BindTypes()
        {
            var selected = SelectedElementType;
            var types = diagramType?.AllowedElements is { Count: > 0 } allowed ? allowed : MetaModel.Instance.ElementTypes;
            SetItems(types.Where(x => x.Type != null && (typeof(IAbstractRelation).IsAssignableFrom(x.Type) ? includeRelationships : includeEntities))
                          .OrderBy(x => x.Name).ToList());
            SelectedItem = selected;
        }
    }
}
