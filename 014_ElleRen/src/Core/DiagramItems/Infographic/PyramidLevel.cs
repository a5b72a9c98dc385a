/*
 * Two model elements for a pyramid infographic, a level and a segment, follow one pattern. Each
 * reports a fixed type name, permits a container change, and builds its diagram counterpart by
 * passing itself and the given bounds to the matching concrete class. Both leave XML detail
 * writing and reading empty, so neither adds data of its own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Enumerations;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Infographic
{
    [Serializable]
    public class PyramidLevel : ModelElement<ConcretePyramidLevel>
    {
        /// <summary>
        /// Differs from the segment's "ig-pyramid-segment" value.
        /// </summary>
        public override string TypeName => "ig-pyramid-level";

        public override bool AllowContainerChange => true;

        public PyramidLevel() { }

        public PyramidLevel(Project project, string name) : base(project, name) { }

        public PyramidLevel(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The concrete level receives this model element and the bounds unchanged.
        /// </summary>
        public override ConcretePyramidLevel CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePyramidLevel(this, bounds);
        }

        /// <summary>
        /// Writes nothing; any level field added later needs matching code here and in
        /// SetDetailsFromXElement.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class PyramidSegment : ModelElement<ConcretePyramidSegment>
    {
        public override string TypeName => "ig-pyramid-segment";

        public override bool AllowContainerChange => true;

        public PyramidSegment() { }

        public PyramidSegment(Project project, string name) : base(project, name) { }

        public PyramidSegment(Project project, string name, string id) : base(project, name, id) { }

        public override ConcretePyramidSegment CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePyramidSegment(this, bounds);
        }

        /// <summary>
        /// Segments also write and read no detail.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
