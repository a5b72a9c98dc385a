/*
 * Describes a UML activation bar: an entity that may only sit in a UmlLifeline and cannot be moved
 * to another container, keeps a list of associated sequence actions, and produces a
 * ConcreteUmlActivationBar for drawing.
 */
using ElleRen.Projecting;
using System.Drawing;
using System;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Exceptions;
using System.Collections.Generic;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlActivationBar : UmlEntity, IDisposable
    {
	    /// <summary>
	    /// Starts empty; the setter replaces the whole list rather than copying into it.
	    /// </summary>
	    private List<UmlSequenceAction> associatedActions = new List<UmlSequenceAction>();

	    public List<UmlSequenceAction> AssociatedActions
	    {
	        get { return associatedActions; }
	        set { associatedActions = value; }
	    }

        public override string TypeName
	   {
	       get { return "activation-bar"; }
	   }

	   public override bool AllowContainerChange
	   {
	       get { return false; }
	   }

	   public override Type AllowedContainer
	   {
	       get { return typeof (UmlLifeline); }
	   }
       
	   protected UmlActivationBar()
		{
		}

		public UmlActivationBar(Project project, string name) : base(project, name)
		{
		}

		public UmlActivationBar(Project project, string name, string id) : base(project, name, id)
		{
		}

		/// <summary>
		/// A new bar defaults to 20 wide and 50 tall at the origin.
		/// </summary>
		public override RectangleF GetDefaultBounds()
		{
			return new RectangleF(0, 0, 20, 50);
		}

        void IDisposable.Dispose()
		{
		    throw new NotImplementedException();
		}

		/// <summary>
		/// The given bounds are passed straight to the concrete item.
		/// </summary>
		public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
		{
			return new ConcreteUmlActivationBar(this, bounds);
		}

		public override void SaveDetail(System.Xml.XmlTextWriter xw)
		{

		}

		protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
		{

		}
	}
}
