using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.SysML;

namespace ElleRen.DiagramTools.Uml
{
    /// <summary>
    /// Palette tool that places a SysML constraint property parameter; an optional stereotype is
    /// used both for the default name and as a stereotype on the new element.
    /// </summary>
    public class ConstraintPropertyParameterTool : ElleRen.DiagramTools.Base.EntityTool<ConcreteSysMLConstraintPropertyParameter>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">Kanvové platno na ktorom bude nástroj použitý</param>
        public ConstraintPropertyParameterTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="stereotype">The stereotype.</param>
        public ConstraintPropertyParameterTool(CanvasProcessor canvas, string stereotype)
            : base(canvas)
        {
            // Kept for CreateNewEntity, which reads it for the default name and to decide whether
            // a stereotype is added.
            this.stereotype = stereotype;
        }

        /// <summary>
        /// Vytvorí novú inštanciu elementu a vráti ju.
        /// Instanciu si vždy vytvára každá podtrieda sama!
        /// </summary>
        /// <returns>
        /// ConcreteSysMLConstraintPropertyParameter
        /// </returns>
        public override ConcreteSysMLConstraintPropertyParameter CreateNewEntity()
        {
            // The element is created with an empty rectangle, so its size is set afterwards by
            // SetDefaultSize.
            ConcreteSysMLConstraintPropertyParameter CPE = new SysMLConstraintPropertyParameter(
                Canvas.Project,
                Canvas.Project.GetDefaultName(typeof(SysMLConstraintPropertyParameter), stereotype)
            ).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);

            // A null or empty stereotype adds nothing; the field is tested here but the Stereotype
            // property is what gets added.
            if (!string.IsNullOrEmpty(stereotype))
                CPE.AddStereotype(this.Stereotype);

            // Without this call the shape keeps the empty rectangle it was created with.
            CPE.SetDefaultSize();

            return CPE;
        }

        /// <summary>
        /// Vráti typ pouzitého modelového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého modelového elementu
        /// </returns>
        public override Type GetElementType()
        {
            // Must name the model type whose concrete element CreateNewEntity returns.
            return typeof(SysMLConstraintPropertyParameter);
        }

        /// <summary>
        /// Vráti typ pouzitého diagramového elementu.
        /// </summary>
        /// <returns>
        /// typ pouzitého diagramového elementu
        /// </returns>
        public override Type GetConcreteElementType()
        {
            // Pairs with GetElementType; both must describe the same element.
            return typeof(ConcreteSysMLConstraintPropertyParameter);
        }
    }
}
