/*
 * Model element for a SysML frame, created from a project, a frame type, a name and optionally an
 * id; it reports the type name "sysml-frame" and creates a ConcreteSysMLFrame at the given bounds
 * as its diagram shape.
 */
using System;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents SysML frame
	/// </summary>
	[Serializable]
	public class SysMLFrame : Frame<ConcreteSysMLFrame>
	{
		public override string TypeName
		{
			get { return "sysml-frame"; }
		}

		protected SysMLFrame()
		{
		}

		public SysMLFrame(Project project, SysMLFrameType frameType, string name) : base(project, frameType, name)
		{
		}

		public SysMLFrame(Project project, SysMLFrameType frameType, string name, string id) : base(project, frameType, name, id)
		{
		}

		public override ConcreteSysMLFrame CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
		{
			return new ConcreteSysMLFrame(this, bounds);
		}
	}
}
