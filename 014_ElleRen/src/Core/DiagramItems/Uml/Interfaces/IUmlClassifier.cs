using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML classifier.
/// </summary>
public interface IUmlClassifier : IUmlNamespace, IUmlRedefinableElement, IUmlPackageableElement, IUmlType, IElementWithAnyAttributes, IElementWithAttributes, IModelElement
{
    /// <summary>
    /// Gets or sets a value indicating whether this is a final specialization.
    /// </summary>
    /// <value>Bool indicating whether this is a final specialization.</value>
    bool IsFinalSpecialization { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether it is abstract.
    /// </summary>
    /// <value>boolean indicating whether it is abstract.</value>
    bool IsAbstract { get; set; }

    /// <summary>
    /// Gets the list of general classifiers of this classifier.
    /// </summary>
    /// <returns>List of <see cref="IUmlClassifier"/> objects that are the general classifiers of this object.</returns>
    IList<IUmlClassifier> GetGeneralClassifiers();

    /// <summary>
    /// Gets the collection of templates parameters for the associated classifier.
    /// </summary>
    /// <value><see cref="List{T}"/> of <see cref="UmlTemplateParameterField"/> instances
    /// representing the collection of templates parameters for the associated classifier.</value>
    IList<UmlTemplateParameterField> TemplateParameters { get; }

    /// <summary>
    /// Adds the specified template parameter to the collection of template parameters for
    /// this classifier.
    /// </summary>
    /// <param name="createdTemplateParameter"><see cref="UmlTemplateParameterField"/> instance to be
    /// added to the collection of template parameters for this classifier. The new template parameter
    /// will be appended to the end of the current collection.
    /// </param>
    void AddTemplateParameter(UmlTemplateParameterField createdTemplateParameter);

    /// <summary>
    /// Removes the specified template parameter from the collection of template parameters for
    /// the associated classifier.
    /// </summary>
    /// <param name="createdTemplateParameter"><see cref="UmlTemplateParameterField"/> instance 
    /// to be removed from the collection of template parameters for the associated classifier. If the template
    /// parameter exists in the collection, it will be removed; otherwise, nothing happens.</param>
    void RemoveTemplateParameter(UmlTemplateParameterField createdTemplateParameter);

    /// <summary>
    /// Gets the index of the specified template parameter in the collection of template
    /// parameters for this classifier.
    /// </summary>
    /// <param name="templateParameter"><see cref="UmlTemplateParameterField"/> instance representing
    /// the template parameter whose index is to be found.</param>
    /// <returns>Number representing the index of the specified template parameter
    /// in the collection of template parameters for this classifier, or -1 if the specified
    /// template parameter does not exist in the collection.</returns>
    int GetIndexOf(UmlTemplateParameterField templateParameter);

    /// <summary>
    /// Inserts the specified template parameter into the collection of template
    /// parameters for the classifier at the specified index.
    /// </summary>
    /// <param name="templateParamterIndex">Index specifying the location where the specified
    /// template parameter is to be inserted into the collection of template parameters
    /// for the classifier.</param>
    /// <param name="templateParameter"><see cref="UmlTemplateParameterField"/> instance that is to be
    /// inserted into the collection of template parameters for the classifier.</param>
    /// <returns>Boolean indicatating whether the template parameter was inserted at the specified
    /// index in the collection.</returns>
    bool InsertTemplateParameter(int templateParamterIndex, UmlTemplateParameterField templateParameter);

    /// <summary>
    /// Gets the interfaces for this element.
    /// </summary>
    /// <returns><see cref="List{T}"/> of <see cref="IModelElement"/> instances representing
    /// the set of interfaces for this element.</returns>
    List<IModelElement> GetInterfaces();

    /// <summary>
    /// Clears all the template parameters from the diagram item.
    /// </summary>
    void ClearTemplateParameters();

    /// <summary>
    /// Gets a value indicating whether the diagram item has template bindings.
    /// </summary>
    /// <returns><c>true</c> if the diagram item has template bindings, otherwise <c>false</c>.</returns>
    bool HasTemplateBindings();

    /// <summary>
    /// Gets the template bindings.
    /// </summary>
    /// <returns>A list of <see cref="UmlTemplateBinding"/> instances.</returns>
    IList<UmlTemplateBinding> GetTemplateBindings();

    /// <summary>
    /// Gets all the super-classifiers in the model, not just the directly associated ones.
    /// </summary>
    /// <returns>A <see cref="List{T}"/> of all the <see cref="UmlClass"/> in the model 
    /// that are the super-classifiers for this classifier.</returns>
    List<IUmlClassifier> GetSuperClassifiers();

    /// <summary>
    /// Gets all the sub-classifiers in the model, not just the directly associated ones.
    /// </summary>
    /// <returns>A <see cref="List{T}"/> of all the <see cref="UmlClass"/> in the model 
    /// that are the sub-classifiers for this classifier.</returns>
    List<IUmlClassifier> GetSubClassifiers();
}
