/*
 * Turns a single search hit into an undoable edit of the model. GetReplaceCommand branches on the
 * kind of part that matched, rebuilds the affected text by removing the matched span and inserting
 * the replacement at the same index, and wraps the result in a rename or set-value command. For
 * composite fields such as attributes and enumeration items, it first splits the rendered string
 * into tagged parts to find the one the hit falls in, then makes the index relative to that part.
 * ReplaceWith runs the built command through the project, and a null command means nothing is
 * executed.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Renaming;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Commands.PropertiesCommands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Searching
{
    #region Replacer class

    /// <summary>
    /// Holds one project and one search result; neither has a setter, so each instance serves a
    /// single hit. Every helper reads the span length from that same result.
    /// </summary>
    public class Replacer
    {
        #region Private fields

        /// <summary>
        /// Receives the built command in ReplaceWith.
        /// </summary>
        private Project project;
        /// <summary>
        /// Supplies the matched part, the element it belongs to, and the span (StartTextIndex,
        /// TextLength) that every edit removes.
        /// </summary>
        private SearchResult searchResult;

        #endregion

        #region Public properties

        public Project Project
        {
            get
            {
                return project;
            }
        }

        public SearchResult SearchResult
        {
            get
            {
                return searchResult;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Stores both references without checking them; a null search result only fails later,
        /// when GetReplaceCommand reads it.
        /// </summary>
        public Replacer(Project project, SearchResult searchResult)
        {
            this.project = project;
            this.searchResult = searchResult;
        }

        /// <summary>
        /// Returns null when the part type has no branch, a type test fails, no tagged part
        /// overlaps the hit, or the hit lies outside an operation or rule name. Otherwise the new
        /// text is the old text with the span cut out and the replacement inserted at its start.
        /// </summary>
        public Command GetReplaceCommand(string replaceText)
        {
            if (searchResult.FoundPart.Type == PartType.Name)
            {
                string newName = ((INamedItem)searchResult.FoundElement).Name;
                // For example, name "OrderItem", StartTextIndex 5, TextLength 4 and replacement
                // "Line": Remove leaves "Order", and Insert gives "OrderLine".
                newName = newName.Remove(searchResult.StartTextIndex, searchResult.TextLength);
                newName = newName.Insert(searchResult.StartTextIndex, replaceText);
                return new RenameModelElementCommand(searchResult.FoundElement.ModelElement, newName);
            }
            else if (searchResult.FoundPart.Type == PartType.Attribute)
            {
                // Here the hit indices refer to the whole rendered attribute line, not to a single
                // property, so the part containing the hit must be found first.
                var attributeField = searchResult.FoundPart.PartObject as AttributeField;
                if (attributeField != null)
                {
                    // The parts must come from the same rendering the search matched against;
                    // otherwise their StartIndex values would not line up with the hit.
                    foreach (var attributePart in attributeField.GetAttributeStructuredString(true).Parts)
                    {
                        // This is an overlap test: the hit starts before the part ends, and the
                        // hit ends at or after the part starts. For example, a part at 2 with
                        // length 4 and a hit at 3 with length 2 give 3 < 6 and 5 >= 2, so this
                        // part is chosen with relative index 1. Parts with other tags are skipped,
                        // and the first Name or DefaultValue part wins.
                        if ((searchResult.StartTextIndex < attributePart.StartIndex + attributePart.Text.Length) &&
                            (searchResult.StartTextIndex + searchResult.TextLength >= attributePart.StartIndex))
                        {
                            // Reading the tag as a nullable enum turns a missing tag into the
                            // enum's default value instead of throwing.
                            switch (((FieldPartType?)attributePart.Tag).GetValueOrDefault())
                            {
                                case FieldPartType.Name:
                                    // Subtracting the part's start turns the line-relative index
                                    // into an index within the name or default value itself.
                                    return GetReplaceAttributeNameCommand(attributeField, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                                case FieldPartType.DefaultValue:
                                    return GetReplaceAttributeDefaultValueCommand(attributeField, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                            }
                        }
                    }
                }
                else
                {
                    // ERD entity attributes use the same overlap search over their own rendered
                    // string, with the same arguments each time so that offsets match.
                    var erdEntityAttribute = searchResult.FoundPart.PartObject as ErdEntityAttribute;
                    if (erdEntityAttribute != null)
                    {
                        foreach (var attributePart in erdEntityAttribute.GetAttributeString(true, true, KeyRepresentation.Icons).Parts)
                        {
                            if ((searchResult.StartTextIndex < attributePart.StartIndex + attributePart.Text.Length) &&
                                (searchResult.StartTextIndex + searchResult.TextLength >= attributePart.StartIndex))
                            {
                                // This is a direct unboxing cast, so every part's Tag must hold a
                                // FieldPartType.
                                FieldPartType fieldPartType = (FieldPartType)attributePart.Tag;
                                switch (fieldPartType)
                                {
                                    case FieldPartType.Name:
                                        return GetReplaceAttributeNameCommand(erdEntityAttribute, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                                    case FieldPartType.DefaultValue:
                                        return GetReplaceAttributeDefaultValueCommand(erdEntityAttribute, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For enumeration items, a DefaultValue part is edited through the item's
                        // Value.
                        var enumerationItemField = searchResult.FoundPart.PartObject as EnumerationItemField;
                        if (enumerationItemField != null)
                        {
                            foreach (var attributePart in enumerationItemField.GetEnumerationItemString().Parts)
                            {
                                if ((searchResult.StartTextIndex < attributePart.StartIndex + attributePart.Text.Length) &&
                                    (searchResult.StartTextIndex + searchResult.TextLength >= attributePart.StartIndex))
                                {
                                    FieldPartType fieldPartType = (FieldPartType)attributePart.Tag;
                                    switch (fieldPartType)
                                    {
                                        case FieldPartType.Name:
                                            return GetReplaceAttributeNameCommand(enumerationItemField, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                                        case FieldPartType.DefaultValue:
                                            return GetReplaceAttributeDefaultValueCommand(enumerationItemField, replaceText, searchResult.StartTextIndex - attributePart.StartIndex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (searchResult.FoundPart.Type == PartType.Operation)
            {
                var operationField = searchResult.FoundPart.PartObject as OperationField;
                if (operationField != null)
                {
                    // IndexOf finds the first occurrence of the name in the rendered operation.
                    // For example, in "+ GetTotal(): int" the name "GetTotal" starts at 2.
                    int operationNameStartIndex = operationField.ToString().IndexOf(operationField.Name);
                    // The hit must lie entirely inside the name. For example, a hit at 5 with
                    // length 3 gives 5 >= 2 and 8 <= 10, so relative index 3 is passed on. Hits in
                    // parameters or types produce no command.
                    if ((searchResult.StartTextIndex >= operationNameStartIndex) &&
                        (searchResult.StartTextIndex + searchResult.TextLength <= operationNameStartIndex + operationField.Name.Length))
                    {
                        return GetReplaceOperationNameCommand(operationField, replaceText, searchResult.StartTextIndex - operationNameStartIndex);
                    }
                }
            }
            else if (searchResult.FoundPart.Type == PartType.Rule)
            {
                var ruleField = searchResult.FoundPart.PartObject as RuleField;
                if (ruleField != null)
                {
                    // Same name-location rule as for operations, applied to the rule's rendered
                    // text.
                    int ruleNameStartIndex = ruleField.ToString().IndexOf(ruleField.Name);
                    if ((searchResult.StartTextIndex >= ruleNameStartIndex) &&
                        (searchResult.StartTextIndex + searchResult.TextLength <= ruleNameStartIndex + ruleField.Name.Length))
                    {
                        return GetReplaceRuleNameCommand(ruleField, replaceText, searchResult.StartTextIndex - ruleNameStartIndex);
                    }
                }
            }
            else if (searchResult.FoundPart.Type == PartType.AttributeName)
            {
                // For this part type the indices already refer to the name alone, so
                // StartTextIndex is passed unchanged.
                var attributeField = searchResult.FoundPart.PartObject as AttributeField;
                if (attributeField != null)
                    return GetReplaceAttributeNameCommand(attributeField, replaceText, searchResult.StartTextIndex);
            }
            else if (searchResult.FoundPart.Type == PartType.RuleName)
            {
                var ruleField = searchResult.FoundPart.PartObject as RuleField;
                if (ruleField != null)
                    return GetReplaceRuleNameCommand(ruleField, replaceText, searchResult.StartTextIndex);
            }
            else if (searchResult.FoundPart.Type == PartType.OperationName)
            {
                var operationField = searchResult.FoundPart.PartObject as OperationField;
                if (operationField != null)
                    return GetReplaceOperationNameCommand(operationField, replaceText, searchResult.StartTextIndex);
            }
            else if (searchResult.FoundPart.Type == PartType.Comment)
            {
                // The comment is taken from FoundElement rather than PartObject, and its model
                // element's CommentText is what gets edited.
                var comment = searchResult.FoundElement as ConcreteUmlComment;
                if (comment != null)
                {
                    var modelComment = comment.ModelElement;
                    string newComment = modelComment.CommentText;
                    newComment = newComment.Remove(searchResult.StartTextIndex, searchResult.TextLength);
                    newComment = newComment.Insert(searchResult.StartTextIndex, replaceText);
                    return new SetCommentTextCommand(modelComment, newComment);
                }
            }
            else if (searchResult.FoundPart.Type == PartType.Documentation)
            {
                var itemDocumentation = searchResult.FoundPart.PartObject as ItemDocumentation;
                if (itemDocumentation != null)
                {
                    // Documentation can only be rewritten when its owner accepts documentation
                    // commands.
                    var documentable = itemDocumentation.Owner as IDocumentable;
                    if (documentable != null)
                        return GetReplaceDocumentationCommand(documentable, itemDocumentation, replaceText, searchResult.StartTextIndex);
                }
            }
            // This is reached by any unmatched part type, failed type test or non-overlapping hit;
            // ReplaceWith treats null as nothing to do.
            return null;
        }

        /// <summary>
        /// Builds the enumeration item's new name from its Name and renames it with the generic
        /// field rename command.
        /// </summary>
        private Command GetReplaceAttributeNameCommand(EnumerationItemField enumerationItem, string replaceText, int startIndex)
        {
            string newName = enumerationItem.Name;
            newName = newName.Remove(startIndex, searchResult.TextLength);
            newName = newName.Insert(startIndex, replaceText);
            return new RenameFieldCommand(enumerationItem, newName);
        }

        /// <summary>
        /// Edits the item's Value and wraps it in the enumeration-specific setter command.
        /// </summary>
        private Command GetReplaceAttributeDefaultValueCommand(EnumerationItemField enumerationItem, string replaceText, int startIndex)
        {
            string newValue = enumerationItem.Value;
            newValue = newValue.Remove(startIndex, searchResult.TextLength);
            newValue = newValue.Insert(startIndex, replaceText);
            return new SetEnumerationItemValueCommand(enumerationItem, newValue);
        }

        /// <summary>
        /// Edits the attribute's DefaultValue with the hit span and wraps it in a setter command.
        /// </summary>
        private Command GetReplaceAttributeDefaultValueCommand(AttributeField attribute, string replaceText, int startIndex)
        {
            string newDefaultValue = attribute.DefaultValue;
            newDefaultValue = newDefaultValue.Remove(startIndex, searchResult.TextLength);
            newDefaultValue = newDefaultValue.Insert(startIndex, replaceText);
            return new SetAttributeDefaultValueCommand(attribute, newDefaultValue);
        }

        private Command GetReplaceDocumentationCommand(IDocumentable documentable, ItemDocumentation itemDocumentation, string replaceText, int startIndex)
        {
            // Works on a FormattedText copy so the edit goes through its own delete and insert.
            // Note that InsertText takes the text before the index.
            var formattedText = new FormattedText(itemDocumentation.Documentation);
            formattedText.DeleteText(startIndex, searchResult.TextLength);
            formattedText.InsertText(replaceText, startIndex);
            // Keeps the section name and export flag, so only the text changes. The command
            // receives a one-element array of targets.
            return new SetDocumentationCommand(new IDocumentable[] { documentable }, itemDocumentation.SectionName, itemDocumentation.IsExportable, formattedText);
        }

        private Command GetReplaceRuleNameCommand(RuleField rule, string replaceText, int startIndex)
        {
            string newName = rule.Name;
            // A missing name, or the -1 that IndexOf yields for "not found", gives no command
            // instead of letting Remove throw.
            if ((newName == null) || (startIndex == -1))
                return null;
            newName = newName.Remove(startIndex, searchResult.TextLength);
            newName = newName.Insert(startIndex, replaceText);
            return new RenameFieldCommand(rule, newName);
        }

        /// <summary>
        /// Builds and executes in one step. Running the command through the project rather than
        /// applying it directly keeps the change in the project's command handling.
        /// </summary>
        public void ReplaceWith(string replaceText)
        {
            var command = GetReplaceCommand(replaceText);
            if (command != null)
                project.Execute(command);
        }

        /// <summary>
        /// Same guarded remove-and-insert on an operation's name, producing a field rename.
        /// </summary>
        private Command GetReplaceOperationNameCommand(OperationField operation, string replaceText, int startIndex)
        {
            string newName = operation.Name;
            if ((newName == null) || (startIndex == -1))
                return null;
            newName = newName.Remove(startIndex, searchResult.TextLength);
            newName = newName.Insert(startIndex, replaceText);
            return new RenameFieldCommand(operation, newName);
        }

        /// <summary>
        /// Same guarded remove-and-insert on a UML attribute's name.
        /// </summary>
        private Command GetReplaceAttributeNameCommand(AttributeField attribute, string replaceText, int startIndex)
        {
            string newName = attribute.Name;
            if ((newName == null) || (startIndex == -1))
                return null;
            newName = newName.Remove(startIndex, searchResult.TextLength);
            newName = newName.Insert(startIndex, replaceText);
            return new RenameFieldCommand(attribute, newName);
        }

        /// <summary>
        /// Same guarded rename for ERD entity attributes.
        /// </summary>
        private Command GetReplaceAttributeNameCommand(ErdEntityAttribute attribute, string replaceText, int startIndex)
        {
            string newName = attribute.Name;
            if ((newName == null) || (startIndex == -1))
                return null;
            newName = newName.Remove(startIndex, searchResult.TextLength);
            newName = newName.Insert(startIndex, replaceText);
            return new RenameFieldCommand(attribute, newName);
        }

        /// <summary>
        /// Guarded edit of an ERD attribute's default value; it uses an ERD-specific setter command
        /// rather than the UML one.
        /// </summary>
        private Command GetReplaceAttributeDefaultValueCommand(ErdEntityAttribute attribute, string replaceText, int startIndex)
        {
            string newDefaultValue = attribute.DefaultValue;
            if ((newDefaultValue == null) || (startIndex == -1))
                return null;
            newDefaultValue = newDefaultValue.Remove(startIndex, searchResult.TextLength);
            newDefaultValue = newDefaultValue.Insert(startIndex, replaceText);
            return new SetErdEntityAttributeDefaultValueCommand(attribute, newDefaultValue);
        }

        #endregion
    }

    #endregion
}
