using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Base
{
    /// <summary>
    /// A tool that creates diagram elements on the canvas it is attached to.
    /// </summary>
    public interface IEntityTool
    {
        /// <summary>
        /// Must be set before the tool creates entities for that canvas.
        /// </summary>
        CanvasProcessor Canvas { get; set; }

        /// <summary>
        /// Создаёт новую сущность, соответсвующую данному инструменту
        /// </summary>
        /// <returns>Новая сущность</returns>
        IConcreteDiagramElement CreateNewEntity();

        /// <summary>
        /// Вернуть тип конкретного отображаемого элемента в соответствии с выбранным 
        /// инструментом, представленным текущим состоянием
        /// </summary>
        Type GetConcreteElementType();

        /// <summary>
        /// Вернуть тип отображаемого элемента
        /// </summary>
        Type GetElementType();
    }
}
