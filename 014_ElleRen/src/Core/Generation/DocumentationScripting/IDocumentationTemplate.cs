/*
 * Declares a documentation template resource that also has a settable creation date.
 */
using System;

namespace ElleRen.Core.Generation.DocumentationScripting;

public interface IDocumentationTemplate : IDocumentationTemplateResource
{
	DateTime CreationDate { get; set; }
}
