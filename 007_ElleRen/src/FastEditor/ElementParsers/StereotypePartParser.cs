/*
 * Reads leading "<<name>>" lines of an element's text as stereotypes and collects them until some
 * other line appears. It then hands the list to the owning parser and passes that line on to a new
 * NamePartParser.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Commands.SysML2;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using System;
using System.Collections.Generic;
using GarreTix.Common;

namespace ElleRen.FastEditor.ElementParsers
{
	internal class StereotypePartParser : PartParser
	{
		private List<Core.Projecting.Stereotypes.Stereotype> stereotypes =
			new List<Core.Projecting.Stereotypes.Stereotype>();

		public StereotypePartParser(ElementParser parser)
			: base(parser)
		{
		}

		internal override PartParser Parse(string text, bool isLastLine)
		{
			if (text.StartsWith("<<") && text.EndsWith(">>"))
			{
				// Strips the two-character delimiters from each end, so "<< block >>" becomes "
				// block " and, after trimming, "block".
				string s = text.Substring(2, text.Length - 4);
				s = s.Trim();

				Core.Projecting.Stereotypes.Stereotype stereotype = s;

				stereotypes.Add(stereotype);

				// No further call follows the last line, so the collected list has to be handed
				// over here.
				if (isLastLine)
					Parser.ProcessParsedStereotypes(stereotypes);

				Counter++;
				return this;
			}
			else
			{
				Parser.ProcessParsedStereotypes(stereotypes);
				NamePartParser namePartParser = new NamePartParser(Parser);

				return namePartParser.Parse(text, isLastLine);
			}
		}
	}
}
