/*
 * Declares the model side of a message end: the lifeline it sits on, whether it is bound to one,
 * and a lookup that returns a root lifeline.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using System.Xml.Serialization;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Defines the behavior of the end of a message.
    /// </summary>
    public interface ISequenceActionEnd : IModelElement
    {
        IUmlLifeline Lifeline { get; }
        bool IsLifelineBound { get; }

        IUmlLifeline GetRootLifeline();
    }
}
