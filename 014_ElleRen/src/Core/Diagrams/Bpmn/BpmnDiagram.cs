using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Bpmn
{
	/// <summary>
	/// Abstract base class for Diagrams containing BPMN-type diagram elements.
	/// </summary>
	public abstract class BpmnDiagram : Diagram
	{
		protected BpmnDiagram()
		{
		}

		public BpmnDiagram(Folder folder) : base(folder)
		{
			// The name is set after the base constructor, so it is looked up once this object's
			// type is fixed; the folder's project supplies the default.
			this.Name = folder.Project.GetDefaultNameForDiagram(this);
		}


		public BpmnDiagram(Folder folder, System.String id) : base (folder, id)
		{
			this.Name = folder.Project.GetDefaultNameForDiagram(this);
		}

	}


}
