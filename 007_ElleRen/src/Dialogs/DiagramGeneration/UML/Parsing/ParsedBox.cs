using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Diagramming;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML.Parsing;
using ElleRen.Projecting;

namespace ElleRen.Dialogs.DiagramGeneration.UML.Parsing
{
    public class ParsedBox
    {
        public string TypeString { get; set; }
        public ParsedType Type { get; set; }
        public String Name { get; set; }
        public String Alias { get; set; }
        public String Stereotype { get; set; }
        public String Template { get; set; }
        public String Style { get; set; }
        public String HyperLink { get; set; }
        public String HyperLinkTooltip { get; set; }
        public String HyperLinkTarget { get; set; }
        public string Namespace { get; set; }
        private List<String> fields = new List<string>();

        /// <summary>
        /// Read-only property: callers add to the list but cannot replace it.
        /// </summary>
        public List<String> Fields
        {
            get
            {
                return fields;
            }
        }

        /// <summary>
        /// Both lists are created in the constructor, so they start empty rather than null.
        /// </summary>
        public List<ParsedCompartment> Compartments { get; set; }

        public List<String> Parameters { get; set; }
        public BoxType BoxType { get; set; }

        public ParsedBox Owner { get; set; }

        public ParsedBox()
        {
            Compartments = new List<ParsedCompartment>();
            Parameters = new List<string>();
        }

        /// <summary>
        /// Processes a supplied namespace
        /// If the Alias is blank, the part of the Name before the last namespace separator becomes
        /// the Namespace of the box and the part after it stays as the Name
        /// Otherwise the Alias is split the same way
        /// If the split value contains no separator, the supplied namespace is used as the Namespace of the box
        /// </summary>
        public void ProcessNamespace(string inNamespace, string namespaceSeparator)
        {
            if (String.IsNullOrWhiteSpace(Alias))
            {
                // Name must not be null here; a null or empty separator makes Contains or
                // LastIndexOf throw.
                if (Name.Contains(namespaceSeparator))
                {
                    // The last separator is used, so for "a.b.C" with "." the Namespace becomes
                    // "a.b" and the Name "C".
                    int lastSepLocation = Name.LastIndexOf(namespaceSeparator);

                    Namespace = Name.Substring(0, lastSepLocation);
                    // Skip the whole separator, which may be longer than one character, such as
                    // "::".
                    Name = Name.Substring(lastSepLocation + namespaceSeparator.Length);
                }
                else
                {
                    // The supplied namespace replaces any earlier Namespace, even when it is null.
                    Namespace = inNamespace;
                }
            }
            else
            {
                // When an alias exists it is the value split, and Name is left as written.
                if (Alias.Contains(namespaceSeparator))
                {
                    int lastSepLocation = Alias.LastIndexOf(namespaceSeparator);

                    Namespace = Alias.Substring(0, lastSepLocation);
                    // For Alias "pkg.X" with "." the Namespace becomes "pkg" and the Alias "X".
                    Alias = Alias.Substring(lastSepLocation + namespaceSeparator.Length);
                }
                else
                {
                    Namespace = inNamespace;
                }
            }
        }


        /// <summary>
        /// The alias, when present, takes precedence over the name, matching ProcessNamespace. A
        /// null Namespace still yields a leading separator, such as ".C".
        /// </summary>
        public string GetFullName(string namespaceSeparator = ".")
        {
            if (string.IsNullOrWhiteSpace(Alias))
            {
                return Namespace + namespaceSeparator + Name;
            }
            else
            {
                return Namespace + namespaceSeparator + Alias;
            }
        }

        public IConcreteDiagramElement MappedElement { get; set; }
    }
}
