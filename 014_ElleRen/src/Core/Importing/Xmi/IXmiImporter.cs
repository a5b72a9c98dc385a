/*
 * Declares an importer that reads an XMI file into models belonging to a settable project.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Importing.Xmi
{
    public interface IXmiImporter
    {
        Project Project { get; set; }
        List<Model> ImportFile(string fileName);
    }
}
