namespace GarreTix.Common.Gui.Rendering;

/// <summary>
/// Builds the light theme preset: the defaults of ApplicationStyle, as a fresh instance on every
/// call (the counterpart of DarkStyleDefinition).
/// </summary>
public static class LightStyleDefinition
{
	public static ApplicationStyle Create()
	{
		return new ApplicationStyle();
	}
}
