/*
 * Models a frame with the type name "frame". The frame type given to the constructors is handed to
 * the Frame base class, and CreateTypedDiagramElement builds a ConcreteUmlFrame with the requested
 * bounds. The class declares no save or load overrides of its own.
 */
using System;
using System.Drawing;
using ElleRen.Core.AppModelling;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Diagrams;
using ElleRen.Core.ModelRelationship;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlFrame : Frame<ConcreteUmlFrame>, IUmlElementWithActivityParameters, IUmlEntity
    {
        #region Properties

        public override string TypeName
        {
            get { return "frame"; }
        }

        #endregion

        #region Constructors

        protected UmlFrame() { }

        public UmlFrame(Project project, FrameType frameType, string name)
            : base(project, frameType, name)
        {
        }

        public UmlFrame(Project project, FrameType frameType, string name, string id)
            : base(project, frameType, name, id)
        {
        }

        #endregion

        /// <summary>
        /// The requested bounds are passed on to the new diagram element rather than ignored.
        /// </summary>
        public override ConcreteUmlFrame CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlFrame(this, bounds);
        }
    }
}
