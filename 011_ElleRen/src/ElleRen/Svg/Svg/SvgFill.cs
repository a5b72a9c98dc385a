/*
 * Base type for fills, plus the parser that turns a fill attribute into one: blank or none gives
 * null, url(#id) gives a definition lookup, and anything else gives a solid colour.
 */
using System;
using System.Drawing.Drawing2D;
using RenneTo;
using RenneTo.Svg;
using GarreTix.Common.Drawing;



namespace ElleRen.Svg.Svg
{
	public class SvgFill
	{
		private string name;
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}


		
		

		public static SvgFill GetFill(SvgFile file, string definition)
		{
			if (string.IsNullOrWhiteSpace(definition) || definition.Equals("none", StringComparison.CurrentCultureIgnoreCase))
			{
				return null;
			}

			// The prefix test runs before trimming. For url(#grad1), the substring drops five
			// leading characters and one trailing character, leaving grad1; a definition that is
			// not a fill yields null.
			if (definition.StartsWith("url(#"))
			{
				string trimmed = definition.Trim();
				return file.Defs.GetDefinition(trimmed.Substring(5, trimmed.Length - 6)) as SvgFill;
			}

			return new SvgSolidFill(DrawingUtils.GetColorFromHexOrName(definition));
		}

		/// <summary>
		/// The base answer is false, so SvgSolidFill, which has no override, never matches.
		/// </summary>
		public virtual bool IsSameAs(SvgFill fill)
		{
			return false;
		}
	}
}
