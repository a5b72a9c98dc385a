/*
 * A single shared Gap with IsOptional set; the private constructor allows no other instances.
 */
namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
	public class OptionalGap : Gap
	{
		private OptionalGap()
		{
			IsOptional = true;
		}

		public static readonly OptionalGap Instance = new OptionalGap();
	}
}
