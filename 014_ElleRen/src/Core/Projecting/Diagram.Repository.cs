using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands;
using ElleRen.Core.Comparison;
using ElleRen.Core.Comparison.ChangeApplication;
using GarreTix.Common.Commands;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The diagram as the repository of the model elements that belong to it alone (the elements
    /// of database visibility), and as an item whose addition and removal change tracking accepts
    /// or rejects.
    /// </summary>
    public abstract partial class Diagram : IElementRepository, IChangeTrackingPrincipal
    {
        private readonly List<IModelElement> repositoryElements = new List<IModelElement>();

        ICollection<IModelElement> IElementRepository.Elements => repositoryElements;

        ICollection<ModelElementBase> IElementRepository.ElementBases => repositoryElements.Select(x => x.Base).ToList();

        public void AddElementToRepository(IModelElement item) => RepositoryMembers.Add(this, repositoryElements, item);

        public void AddElementBaseToRepository(ModelElementBase item) => AddElementToRepository(item?.Model);

        public void RemoveElementFromRepository(IModelElement item) => RepositoryMembers.Remove(this, repositoryElements, item);

        public void RemoveElementBaseFromRepository(ModelElementBase item) => RemoveElementFromRepository(item?.Model);

        public ModelElementBase RemoveElementFromRepository(string uid) => RepositoryMembers.Remove(this, repositoryElements, uid);

        public List<IModelElement> FindModelElementsInRepository(System.Func<IModelElement, bool> filter) => repositoryElements.Where(filter).ToList();

        public bool ContainsTaggedValue(string tag, string value) => RepositoryMembers.ContainsTaggedValue(taggedValues, tag, value);

        public string GetTaggedValue(string tag) => RepositoryMembers.GetTaggedValue(taggedValues, tag);

        public List<object> GetTaggedValues(string tag) => RepositoryMembers.GetTaggedValues(taggedValues, tag);

        public GarreTix.Common.TextRendering.ILinkableObject GetLinkableObjectByID(string uid) => Project?.GetLinkableObjectByID(uid);

        /// <summary>Writes the elements that belong to the diagram alone, in full, as a folder writes its elements.</summary>
        private void SaveRepositoryElements(XmlTextWriter xw)
        {
            if (repositoryElements.Count == 0) return;
            xw.WriteStartElement("elements");
            foreach (IModelElement element in repositoryElements)
                (element as ModelElement)?.Save(xw, true);
            xw.WriteEndElement();
        }

        /// <summary>True for the copy that GetOrCreatePreviousState made.</summary>
        public bool IsPreviousState
        {
            get { return previousStateDiagram == this; }
        }

        public void UpdateAfterDeserialization(List<IConcreteDiagramElement> elements) { }

        /// <summary>A removal is accepted, and an addition rejected, by deleting the diagram.</summary>
        public Command AcceptRemoving() => new DeleteDiagramCommand(new List<Diagram> { this }, Project);

        public Command RejectAdding() => AcceptRemoving();

        /// <summary>A diagram has no applicator of changes.</summary>
        public ChangeApplicator GetChangeApplicator() => null;

        /// <summary>Compares the diagram (left) with the state change tracking took of it (right): its previous state shares its layers, so its own properties.</summary>
        public IProjectItemComparer GetComparerWithPreviousState() => new ModelElementComparer(this, PreviousState);
    }
}
