/*
 * Bundles a target diagram layer, a concrete-element placeholder and an integer index into one
 * mutable record, filled by the constructor.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ProjectXml
{
	public class UnloadedElement
	{
		public DiagramLayer Target {get;set;}
		public ConcreteElementPlaceholder Placeholder {get;set;}
		public int Index {get;set;}
		public UnloadedElement(DiagramLayer target, ConcreteElementPlaceholder placeholder, int index)
		{
			Target = target;
			Placeholder = placeholder;
			Index = index;
		}
	}
}
