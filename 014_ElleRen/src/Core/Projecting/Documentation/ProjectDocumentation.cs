/*
 * Root of a project's documentation: keeps the sections in the order they are added and the
 * default page format whose Width each item reads when sizing itself. The project link is kept out
 * of field serialization.
 */
using System;
using System.Collections.Generic;



namespace ElleRen.Core.Projecting.Documentation
{
        public class ProjectDocumentation
        {
            /// <summary>
            /// Starts as the shared A4 instance, and items use its Width as their maximum width.
            /// </summary>
            private PageFormat defaultPageFormat = PageFormat.A4;
            private List<Section> sections = new List<Section>();
            
            /// <summary>
            /// Left out when fields are serialized, so after such a load it stays null until
            /// reassigned.
            /// </summary>
            [NonSerialized]
            private Project project;

            public Project Project
            {
                get { return project; }
                set { project = value; }
            }          
            
            public PageFormat DefaultPageFormat
            {
                get { return defaultPageFormat; }
                set { defaultPageFormat = value; }
            }

            public List<Section> Sections
            {
                get { return sections; }
                private set { sections = value; }
            }

            public ProjectDocumentation(Project project)
            {
                this.project = project;
            }

            /// <summary>
            /// Appends the section without touching its Owner, so the section should already be
            /// built with this documentation.
            /// </summary>
            public void AddSection(Section section)
            {
                sections.Add(section);
            }

            /// <summary>
            /// Creates a section owned by this documentation, appends it at the end and returns it.
            /// </summary>
            public Section AddNewSection(Section section)
            {
                var newS = new Section(this);
                sections.Add(newS);
                return newS;
            }

            /// <summary>
            /// Removing a section that is not in the list does nothing.
            /// </summary>
            public void RemoveSection(Section section)
            {
                sections.Remove(section);
            }

            public void ClearSections()
            {
                sections.Clear();
            }
        }
}
