using System.IO;

namespace ElleRen.Core.Exporting.Images;

/// <summary>
/// An error occurred while saving an image.
/// </summary>
public class SavingException : IOException
{
	/// <summary>
	/// Instantiates a new <see cref="SavingException" /> instance wrapping the <paramref name="innerException" />.
	/// </summary>
	/// <param name="innerException">The exception to wrap.</param>
	public SavingException(Exception innerException)
		: base("", innerException) { }
}
