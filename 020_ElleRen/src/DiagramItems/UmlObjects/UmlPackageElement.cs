/*
 * Serializable UML package element holding a name and an id.
 */
using System;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable()]
    public class UmlPackageElement
    {
        public string Id { get; set; }

        public string Name { get; set; }
                
        /// <summary>
        /// Only Name is set here; Id stays null until assigned.
        /// </summary>
        public UmlPackageElement(string name)
        {
            Name = name;
        }
    }
}
