using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Places the nested elements of a container inside its nesting area. The bounds the elements
    /// had before the layout first moved them are kept, so that the layout can be taken off again
    /// (RestoreElementsLayout), for instance to apply it anew with other settings.
    /// </summary>
    public abstract class ContainerLayout
    {
        private static readonly KeyValuePair<string, Type>[] allLayouts =
        {
            new KeyValuePair<string, Type>("Simple", typeof(SimpleLayout)),
            new KeyValuePair<string, Type>("Stack", typeof(StackLayout)),
            new KeyValuePair<string, Type>("Flow", typeof(FlowLayout)),
            new KeyValuePair<string, Type>("Table", typeof(TableLayout)),
            new KeyValuePair<string, Type>("Grid", typeof(GridLayout)),
            new KeyValuePair<string, Type>("Pyramid", typeof(PyramidLayout)),
            new KeyValuePair<string, Type>("Tree", typeof(TreeLayout)),
            new KeyValuePair<string, Type>("Circular", typeof(CircularLayout)),
            new KeyValuePair<string, Type>("Linear", typeof(LinearLayout)),
            new KeyValuePair<string, Type>("Radial", typeof(RadialLayout)),
            new KeyValuePair<string, Type>("Venn", typeof(VennLayout)),
        };

        private Dictionary<IConcreteDiagramElement, RectangleF> savedBounds = new Dictionary<IConcreteDiagramElement, RectangleF>();

        protected ContainerLayout(ConcreteDiagramElementBase container)
        {
            Container = container;
        }

        /// <summary>The element whose nested elements this layout places.</summary>
        public ConcreteDiagramElementBase Container { get; private set; }

        /// <summary>Space kept free between the nesting area's edges and the elements.</summary>
        public Padding Padding { get; set; } = new Padding(10);

        /// <summary>The layouts a container can take, by name.</summary>
        public static IEnumerable<KeyValuePair<string, Type>> GetAllLayouts()
        {
            return allLayouts;
        }

        public static string GetLayoutName(Type type)
        {
            return allLayouts.FirstOrDefault(x => x.Value == type).Key;
        }

        /// <summary>The kind of layout of that name, or null for a name that is none of them.</summary>
        public static Type GetLayoutType(string name)
        {
            return allLayouts.FirstOrDefault(x => x.Key == name).Value;
        }

        /// <summary>
        /// Writes the layout's name and its settings (its public properties that can be set) as
        /// attributes of a container-layout element.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("container-layout");
            xw.WriteAttributeString("name", GetLayoutName(GetType()));
            foreach (PropertyInfo property in GetSettings(GetType()))
                xw.WriteAttributeString(property.Name, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(this)));
            xw.WriteEndElement();
        }

        /// <summary>
        /// The layout that Save wrote, of the kind of its name, with the settings read back, for the
        /// container; null where the name is none of the layouts.
        /// </summary>
        public static ContainerLayout FromXElement(XElement elem, ConcreteDiagramElementBase container)
        {
            Type type = GetLayoutType((string)elem.Attribute("name"));
            if (type == null) return null;
            var layout = (ContainerLayout)Activator.CreateInstance(type, container);
            foreach (PropertyInfo property in GetSettings(type))
            {
                if (elem.Attribute(property.Name) is { } attribute)
                    property.SetValue(layout, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
            }
            return layout;
        }

        private static IEnumerable<PropertyInfo> GetSettings(Type type)
        {
            return type.GetProperties().Where(x => x.GetSetMethod() != null);
        }

        /// <summary>
        /// Places the nested elements. With saveElementsLayout the bounds that elements have before
        /// the layout first moves them are kept for RestoreElementsLayout.
        /// </summary>
        public void ApplyLayout(bool saveElementsLayout = true)
        {
            var elements = GetElements();
            if (saveElementsLayout)
            {
                foreach (var element in elements.Where(x => !savedBounds.ContainsKey(x)))
                    savedBounds[element] = element.Bounds;
            }
            if (elements.Count == 0) return;

            RectangleF area = Container.Specification.GetContainerNestingArea();
            area = new RectangleF(area.X + Padding.Left, area.Y + Padding.Top,
                Math.Max(0, area.Width - Padding.Horizontal), Math.Max(0, area.Height - Padding.Vertical));
            Arrange(elements, area);
        }

        /// <summary>Gives the elements back the bounds they had before the layout moved them.</summary>
        public void RestoreElementsLayout()
        {
            foreach (var pair in savedBounds)
                pair.Key.Bounds = pair.Value;
        }

        /// <summary>Forgets the kept bounds; the next ApplyLayout keeps the current ones.</summary>
        public void ResetElementsLayout()
        {
            savedBounds.Clear();
        }

        /// <summary>
        /// Continues after the container's layout was suspended: the kept bounds follow the
        /// container by boundsCorrection, and with recalculate the elements are placed again.
        /// </summary>
        public void Resume(bool recalculate, PointF boundsCorrection, bool applyRotationOffsets)
        {
            if (!boundsCorrection.IsEmpty)
            {
                foreach (var element in savedBounds.Keys.ToList())
                {
                    RectangleF bounds = savedBounds[element];
                    bounds.Offset(boundsCorrection);
                    savedBounds[element] = bounds;
                }
            }
            if (recalculate)
                ApplyLayout(false);
        }

        /// <summary>A copy of this layout with its settings, for another container.</summary>
        public ContainerLayout Clone(ConcreteDiagramElementBase container)
        {
            var clone = (ContainerLayout)MemberwiseClone();
            clone.Container = container;
            clone.savedBounds = new Dictionary<IConcreteDiagramElement, RectangleF>();
            return clone;
        }

        /// <summary>The nested elements in their order.</summary>
        protected List<IConcreteDiagramElement> GetElements()
        {
            var nested = Container?.Specification?.NestedElements;
            if (nested == null) return new List<IConcreteDiagramElement>();
            return nested.OrderBy(x => x.OrderIndex).ToList();
        }

        /// <summary>Sets the bounds of the elements inside the area (the nesting area less the padding).</summary>
        protected abstract void Arrange(List<IConcreteDiagramElement> elements, RectangleF area);
    }
}
