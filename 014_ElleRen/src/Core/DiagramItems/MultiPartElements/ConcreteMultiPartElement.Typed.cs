using System.Drawing;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
	/// <summary>
	/// A multi-part element's diagram shape that shows a model element of type TModel; TSelf is the
	/// shape's own type.
	/// </summary>
	public abstract class ConcreteMultiPartElement<TModel, TSelf> : ConcreteMultiPartElement
		where TModel : AbstractMultiPartElement
		where TSelf : ConcreteMultiPartElement<TModel, TSelf>
	{
		protected ConcreteMultiPartElement()
		{
		}

		protected ConcreteMultiPartElement(TModel element) : base(element)
		{
		}

		protected ConcreteMultiPartElement(TModel element, RectangleF bounds) : base(element, bounds)
		{
		}

		public new TModel ModelElement => (TModel)base.ModelElement;
	}
}
