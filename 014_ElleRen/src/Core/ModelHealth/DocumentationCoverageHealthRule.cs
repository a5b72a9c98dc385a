/*
 * Reports missing or blank documentation across a project as Info-level issues. Evaluate checks
 * the project description, then glossaries for empty lists and for terms lacking a meaning. It
 * then walks folders recursively together with their diagrams, and finally checks every element
 * from GetAllDiagramElements. Documentation values are inspected through HasDocumentationEntry and
 * HasAnyDocumentationText, which accept a string, a sequence or a single object and read text by
 * reflection. A folder, diagram or element gets at most one issue: "missing" when no non-null
 * entry exists, otherwise "empty" when no entry holds visible text.
 */
using ElleRen.Core.Projecting;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth;

public class DocumentationCoverageHealthRule : IModelHealthRule
{
    public string Id => "SIM.MODEL.DOCUMENTATION_COVERAGE";
    public string Name => "Documentation coverage";
    public ModelHealthCategory Category => ModelHealthCategory.Documentation;

    /// <summary>
    /// Returns an empty list for a null project. The checks run in a fixed order, so issues come
    /// out as project, glossaries, folders with their diagrams, then elements.
    /// </summary>
    public IEnumerable<ModelHealthIssue> Evaluate(Project? project, ModelHealthEvaluationContext context)
    {
        var result = new List<ModelHealthIssue>();

        if (project is null)
        {
            return result;
        }

        // The project itself is the target, with no diagram context.
        if (string.IsNullOrWhiteSpace(project.Description))
        {
            result.Add(CreateIssue(
                project,
                "Missing project description",
                "The project does not have a description.",
                "Add a short project description explaining the purpose, scope or context of the model.",
                scoreImpact: 2));
        }

        EvaluateGlossaries(project, result);

        // A null Folders collection counts as none. Diagrams are reached only through folders, and
        // elements only through the loop below.
        foreach (var folder in project.Folders ?? Enumerable.Empty<Folder>())
        {
            EvaluateFolder(folder, result);
        }

        foreach (var element in project.GetAllDiagramElements())
        {
            EvaluateDiagramElement(element, result);
        }

        return result;
    }

    private void EvaluateGlossaries(Project project, List<ModelHealthIssue> result)
    {
        if (project.Glossaries is null)
        {
            return;
        }

        foreach (var glossary in project.Glossaries)
        {
            if (glossary is null)
            {
                continue;
            }

            // A null or empty item list yields one issue and skips the term checks.
            if (glossary.Items is null || glossary.Items.Count == 0)
            {
                result.Add(CreateIssue(
                    glossary,
                    "Empty glossary",
                    "The glossary does not contain any terms.",
                    "Add glossary terms or remove the glossary if it is not needed.",
                    scoreImpact: 1));

                continue;
            }

            foreach (var item in glossary.Items)
            {
                if (item is null)
                {
                    continue;
                }

                // A missing Meaning object and a blank text both count as no meaning.
                var meaning = item.Meaning?.Text;

                if (string.IsNullOrWhiteSpace(meaning))
                {
                    result.Add(CreateIssue(
                        item,
                        "Missing glossary meaning",
                        "The glossary term does not have a meaning.",
                        "Add a clear definition or explanation for the glossary term.",
                        scoreImpact: 2));
                }
            }
        }
    }

    /// <summary>
    /// Recurses into nested folders, so the depth follows the folder tree; null folders are skipped
    /// at any level.
    /// </summary>
    private void EvaluateFolder(Folder? folder, List<ModelHealthIssue> result)
    {
        if (folder is null)
        {
            return;
        }

        if (!HasDocumentationEntry(folder.Documentations))
        {
            result.Add(CreateIssue(
                folder,
                "Missing folder documentation",
                "The folder does not have any documentation.",
                "Add a short description explaining what this folder contains.",
                scoreImpact: 1));
        }
        else if (!HasAnyDocumentationText(folder.Documentations))
        {
            // Reached only when a non-null entry exists, so a folder never gets both the missing
            // and the empty issue.
            result.Add(CreateIssue(
                folder,
                "Empty folder documentation",
                "The folder has documentation entries, but all of them are empty.",
                "Fill in at least one documentation entry with a meaningful description.",
                scoreImpact: 1));
        }

        foreach (var diagram in folder.Diagrams ?? Enumerable.Empty<Diagram>())
        {
            EvaluateDiagram(diagram, result);
        }

        foreach (var nestedFolder in folder.NestedFolders ?? Enumerable.Empty<Folder>())
        {
            EvaluateFolder(nestedFolder, result);
        }
    }

    /// <summary>
    /// Diagram issues use the diagram itself as their context and score 1.
    /// </summary>
    private void EvaluateDiagram(Diagram? diagram, List<ModelHealthIssue> result)
    {
        if (diagram is null)
        {
            return;
        }

        if (!HasDocumentationEntry(diagram.Documentations))
        {
            result.Add(CreateIssue(
                diagram,
                "Missing diagram documentation",
                "The diagram does not have any documentation.",
                "Add a short description explaining the purpose or scope of the diagram.",
                diagramContext: diagram,
                scoreImpact: 1));

            // Returning here stops a diagram without documentation from also being reported as
            // empty.
            return;
        }

        if (!HasAnyDocumentationText(diagram.Documentations))
        {
            result.Add(CreateIssue(
                diagram,
                "Empty diagram documentation",
                "The diagram has documentation entries, but all of them are empty.",
                "Fill in at least one documentation entry with a meaningful description.",
                diagramContext: diagram,
                scoreImpact: 1));
        }
    }

    /// <summary>
    /// Element issues score 2 and use the element's ParentDiagram as their context.
    /// </summary>
    private void EvaluateDiagramElement(IConcreteDiagramElement? element, List<ModelHealthIssue> result)
    {
        if (element is null)
        {
            return;
        }

        if (!HasDocumentationEntry(element.Documentations))
        {
            result.Add(CreateIssue(
                element,
                "Missing element documentation",
                "The element does not have any documentation entry.",
                "Add a short description explaining the purpose, responsibility or meaning of the element.",
                diagramContext: element.ParentDiagram,
                scoreImpact: 2));

            return;
        }

        if (!HasAnyDocumentationText(element.Documentations))
        {
            result.Add(CreateIssue(
                element,
                "Empty element documentation",
                "The element has documentation entries, but all of them are empty.",
                "Fill in at least one documentation entry with a meaningful description.",
                diagramContext: element.ParentDiagram,
                scoreImpact: 2));
        }
    }

    /// <summary>
    /// Checks that documentation exists, not that it has text. A string counts only if non-blank, a
    /// sequence counts if any entry is non-null, and any other non-null object counts. The string
    /// test must come before the IEnumerable one because a string is also a sequence of characters.
    /// Example: [null, an entry with blank text] passes here but fails HasAnyDocumentationText,
    /// which gives the empty issue.
    /// </summary>
    private bool HasDocumentationEntry(object? documentationSource)
    {
        if (documentationSource is null)
        {
            return false;
        }

        if (documentationSource is string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        if (documentationSource is IEnumerable enumerable)
        {
            foreach (var entry in enumerable)
            {
                if (entry is not null)
                {
                    return true;
                }
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true as soon as one entry yields non-blank text through GetDocumentationText; an
    /// object that is not a sequence is read as a single entry.
    /// </summary>
    private bool HasAnyDocumentationText(object? documentationSource)
    {
        if (documentationSource is null)
        {
            return false;
        }

        if (documentationSource is string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        if (documentationSource is IEnumerable enumerable)
        {
            foreach (var item in enumerable)
            {
                if (!string.IsNullOrWhiteSpace(GetDocumentationText(item)))
                {
                    return true;
                }
            }

            return false;
        }

        return !string.IsNullOrWhiteSpace(GetDocumentationText(documentationSource));
    }

    /// <summary>
    /// Strings are returned as they are. Otherwise a non-null Documentation property's Text is
    /// used, and the item's own Text is read only when that property is absent or null. Values that
    /// are not strings give null.
    /// </summary>
    private string? GetDocumentationText(object? documentationItem)
    {
        if (documentationItem is null)
        {
            return null;
        }

        if (documentationItem is string text)
        {
            return text;
        }

        var documentationProperty = GetPropertyValue(documentationItem, "Documentation");

        if (documentationProperty is not null)
        {
            return GetPropertyValue(documentationProperty, "Text") as string;
        }

        var textProperty = GetPropertyValue(documentationItem, "Text");

        return textProperty as string;
    }

    /// <summary>
    /// Looks up a public property by name through reflection and returns null when the source or
    /// the property is missing.
    /// </summary>
    private object? GetPropertyValue(object? source, string propertyName)
    {
        if (source is null)
        {
            return null;
        }

        var property = source.GetType().GetProperty(propertyName);

        return property?.GetValue(source);
    }

    /// <summary>
    /// Severity is always Info; omitted arguments mean no diagram context and a score of 2.
    /// </summary>
    private ModelHealthIssue CreateIssue(
        object? target,
        string title,
        string description,
        string recommendation,
        Diagram? diagramContext = null,
        int scoreImpact = 2)
    {
        return new ModelHealthIssue
        {
            RuleId = Id,
            Title = title,
            Description = description,
            Recommendation = recommendation,
            Severity = ModelHealthSeverity.Info,
            Category = Category,
            Target = target,
            DiagramContext = diagramContext,
            ScoreImpact = scoreImpact
        };
    }
}
