/*
 * Holds the analyzed classes of one assembly and can index them by namespace and arrange those
 * namespaces into a tree of dotted prefixes under a "Global" root. GroupClassesByNamespace fills
 * the namespace dictionary from Classes. CreateNamespaceTree reads only that dictionary, so the
 * grouping has to run first or the tree ends up with just its root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ElleRen.Utils;

namespace ElleRen.Importing.AssemblyImporting
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A5E2A0B1-ECAB-49fc-B1B4-4242D8280B6B")]
    [ProgId("AnalyzedAssembly")]
    public class AnalyzedAssembly
    {
        List<AnalyzedClass> classes = new List<AnalyzedClass>();
        /// <summary>
        /// Keyed by the exact namespace string; classes with a null namespace are never added.
        /// </summary>
        Dictionary<string, List<AnalyzedClass>> classesByNamespace = new Dictionary<string, List<AnalyzedClass>>();
        Tree<String> namespaces;

        public List<AnalyzedClass> Classes
        {
            get { return classes; }
            set { classes = value; }
        }

        /// <summary>
        /// For "A.B.C" this returns "C"; a name with no dot comes back whole.
        /// </summary>
        private string GetNamespaceName(string name)
        {
            int index = name.LastIndexOf('.');
            if (index != -1)
            {
                return name.Substring(index + 1);
            }
            return name;
        }

        private void CreateNamespaceTree()
        {
            namespaces = new Tree<String>("Global");
            foreach (KeyValuePair<string, List<AnalyzedClass>> pair in classesByNamespace)
            {
                AddNamespaceToTreeView(namespaces, pair.Key);
            }
        }

        /// <summary>
        /// Appends to the existing lists without clearing them, so a second call adds each class
        /// again.
        /// </summary>
        private void GroupClassesByNamespace()
        {
            foreach (AnalyzedClass analyzedClass in classes)
            {
                if (analyzedClass.ClassNamespace != null)
                {
                    if (!classesByNamespace.ContainsKey(analyzedClass.ClassNamespace))
                    {
                        classesByNamespace.Add(analyzedClass.ClassNamespace, new List<AnalyzedClass>());
                    }
                    classesByNamespace[analyzedClass.ClassNamespace].Add(analyzedClass);
                }
            }
        }

        /// <param name="tree">Tree where we add all the namespaces.</param>
        /// <param name="nspace">Namespace for  tree node and its children.</param>
        private void AddNamespaceToTreeView(Tree<String> tree, String nspace)
        {
            // For "A.B.C" the loop walks or creates the nodes "A", "A.B" and "A.B.C", each a child
            // of the previous one, so namespaces that share a prefix share those nodes.
            String[] parts = nspace.Split(new char[] { '.' });
            Tree<String> currentNode = tree;
            Tree<String> childNode;
            String namespaceFullName = "";
            for (int i = 0; i < parts.Length; i++)
            {
                namespaceFullName += parts[i];
                // Searches only the current node's children and compares full dotted names.
                childNode = currentNode.Nodes.FirstOrDefault<Tree<String>>(x => x.Value == namespaceFullName);
                if (childNode == null)
                {
                    childNode = new Tree<String>(namespaceFullName);
                    currentNode.Nodes.Add(childNode);
                    currentNode = childNode;
                }
                else
                {
                    currentNode = childNode;
                }
                namespaceFullName += ".";
            }
        }
    }
}
