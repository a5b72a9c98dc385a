/*
 * Tools for the four data-flow diagram elements: data store, external, gate and process. Each
 * CreateNewEntity names the model element with the project's default name for that type and
 * creates its typed diagram element from an empty rectangle. It then calls SetDefaultSize on the
 * result. The type methods report the concrete diagram type and the model type produced.
 */
namespace ElleRen.DiagramTools.Dfd
{
	using ElleRen.Canvas;
	using ElleRen.Core.DiagramItems.DataFlow;
	using ElleRen.Core.Projecting;
	using ElleRen.DiagramTools.Base;
	using System;
	using System.Drawing;

	/// <summary>
	/// The four tools differ only in the model and concrete types they create.
	/// </summary>
	public class DataStoreTool : EntityTool<ConcreteDfdDataStore>
	{
		public DataStoreTool (CanvasProcessor canvas) : base (canvas)
		{
		}

		public override ConcreteDfdDataStore CreateNewEntity ()
		{
			// A null name hint is passed, so the default name is requested for the DfdDataStore
			// type alone.
			ConcreteDfdDataStore concreteDataStore = new DfdDataStore (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (DfdDataStore), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// This call follows creation because the element was built from RectangleF.Empty,
			// whose width and height are 0.
			concreteDataStore.SetDefaultSize ();
			return concreteDataStore;
		}

	    public override Type GetConcreteElementType ()
	    {
	        return typeof (ConcreteDfdDataStore);
	    }

        public override Type GetElementType()
        {
            return typeof(DfdDataStore);
        }
    }

	public class ExternalTool : EntityTool<ConcreteDfdExternal>
	{
		public ExternalTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override ConcreteDfdExternal CreateNewEntity ()
		{
			ConcreteDfdExternal concreteExternal = new DfdExternal (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (DfdExternal), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// The external uses the same sizing step as the data store: the default size is
			// applied after creation from the empty rectangle.
			concreteExternal.SetDefaultSize ();
			return concreteExternal;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdExternal);
        }

        public override Type GetElementType()
        {
            return typeof(DfdExternal);
        }
    }

	public class GateTool : EntityTool<ConcreteDfdGate>
	{
		public GateTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override ConcreteDfdGate CreateNewEntity ()
		{
			ConcreteDfdGate concreteGate = new DfdGate (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (DfdGate), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// The gate also gets its default size only after creation from the empty rectangle.
			concreteGate.SetDefaultSize ();
			return concreteGate;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdGate);
        }

        public override Type GetElementType()
        {
            return typeof (DfdGate);
        }
    }

	public class ProcessTool : EntityTool<ConcreteDfdProcess>
	{
		public ProcessTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override ConcreteDfdProcess CreateNewEntity ()
		{
			ConcreteDfdProcess concreteProcess = new DfdProcess (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (DfdProcess), null)).CreateTypedDiagramElement (RectangleF.Empty);
			// The process is sized the same way: the default size is applied once the element
			// exists.
			concreteProcess.SetDefaultSize ();
			return concreteProcess;
		}

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDfdProcess);
        }

        public override Type GetElementType()
        {
            return typeof (DfdProcess);
        }
    }
}
