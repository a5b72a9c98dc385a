/*
 * Abstract base that adds an owner link to XmiElement; the owner is stored at construction.
 */
namespace ElleRen.Core.Xmi.Elements
{
	public abstract class OwnedElement : XmiElement
	{
		XmiElement owner;

		public XmiElement Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		public OwnedElement(XmiFile file, XmiElement owner)
			: base(file)
		{
			this.owner = owner;
		}
	}
}
