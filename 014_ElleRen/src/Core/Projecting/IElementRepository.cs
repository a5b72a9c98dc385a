/*
 * Declares a named, namespaced store of model elements tied to a Project. It keeps both
 * IModelElement and ModelElementBase collections, each with matching add and remove methods, and
 * offers tagged-value queries and filtered lookup. One remove overload takes a uid string and
 * returns the removed ModelElementBase.
 */
using System.Collections.Generic;
using SW = GarreTix;

namespace ElleRen.Core.Projecting
{
	public interface IElementRepository: GarreTix.Common.TextRendering.ILinkableObjectOwner
	{
		Project Project {get;}
		string Name {get; set;}
		string Namespace {get; set;}
		ICollection<IModelElement> Elements {get;}
		ICollection<ModelElementBase> ElementBases {get;}
		void AddElementToRepository(IModelElement item);
		void AddElementBaseToRepository(ModelElementBase item);
		void RemoveElementFromRepository(IModelElement item);
		void RemoveElementBaseFromRepository(ModelElementBase item);
		ModelElementBase RemoveElementFromRepository(string uid);
		bool ContainsTag(string tag);
		bool ContainsTaggedValue(string tag, string value);
		string GetTaggedValue(string tag);
		List<object> GetTaggedValues(string tag);
		List<IModelElement> FindModelElementsInRepository(System.Func<IModelElement, bool> filter);
		string DefaultTypeSetName {get; set;}
	}
}
