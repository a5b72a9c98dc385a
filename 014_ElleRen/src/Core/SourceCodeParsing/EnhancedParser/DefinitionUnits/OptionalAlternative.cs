/*
 * An Alternative whose constructors, both the empty one and the one taking units, set IsOptional
 * to true.
 */
namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits
{
	public class OptionalAlternative : Alternative
	{
		public OptionalAlternative()
		{
			IsOptional = true;
		}

		public OptionalAlternative(params Unit[] units) : base(units)
		{
			IsOptional = true;
		}
	}
}
