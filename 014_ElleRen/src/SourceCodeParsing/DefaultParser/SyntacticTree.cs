/*
 * Builds a tree whose nodes each carry a definition part and, optionally, a final code unit
 * definition. AddNode links a child to its parent and re-sorts the children: non-value parts come
 * first, then multi-term value parts, then single-term value parts. GetNodeForPart and Next walk
 * the children in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts;

namespace ElleRen.SourceCodeParsing.DefaultParser
{
    /// <summary>
    /// A syntax tree whose nodes hold definition parts
    /// and keep their child nodes in an ordered list
    /// </summary>
    public class SyntacticTree
    {
        #region Class Variables
        List<SyntacticTree> nodes = new List<SyntacticTree>();

        SyntacticTree parent = null;
        public SyntacticTree Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<SyntacticTree> Nodes
        {
            get
            {
                return nodes.AsReadOnly();
            }
        }

        DefinitionPart part = null;
        public DefinitionPart Part
        {
            get
            {
                return part;
            }
            set
            {
                part = value;
            }
        }

        CodeUnitDefinition finalDefinition = null;
        public CodeUnitDefinition FinalDefinition
        {
            get
            {
                return finalDefinition;
            }
            set
            {
                finalDefinition = value;
            }
        }

        #endregion Class Variables

        #region Public Interface

        public void AddNode(SyntacticTree node)
        {
            node.parent = this;
            //try to add keyword parts first
            nodes.Add(node);
            // OrderBy is a stable sort, so children keep their insertion order within each group.
            // The false key sorts first: a multi-term value part gets false and comes before a
            // single-term one, which gets true.
            nodes = (nodes.OrderBy(x => x.part is ValuePart).ThenBy(x => x.part is ValuePart ? !((ValuePart)x.part).IsMultiTermPart:false)).ToList() ;
        }

        public void RemoveNode(SyntacticTree node)
        {
            // The node's parent is cleared even when the node was not a child here.
            node.parent = null;
            nodes.Remove(node);
        }

        public void Clear()
        {
            // Removed children keep their parent reference pointing at this node.
            nodes.Clear();
        }

        public SyntacticTree GetNodeForPart(DefinitionPart part)
        {
            foreach (SyntacticTree node in nodes)
            {
                // The first child in sorted order that matches syntactically wins, so every child
                // is expected to have a part set.
                if (node.part.SyntacticEquals(part))
                {
                    return node;
                }
            }

            return null;
        }

        public SyntacticTree Next()
        {
            // This needs a parent. It returns null when this node is the last child.
            int index = this.parent.nodes.IndexOf(this);
            if (index >= 0 && index + 1 < this.parent.nodes.Count)
            {
                return (SyntacticTree)this.parent.nodes[index + 1];
            }
            return null;
        }
        #endregion Public Interface
    }
}
