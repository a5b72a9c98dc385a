/*
 * Reports a template file that could not be found, carrying its name for message localization.
 */
namespace ElleRen.Core.Generation.TemplateEvaluating;

public class MissingTemplateFileException : TemplateEvaluationException
{
	private string fileName = "";

	public string FileName
	{
		set
		{
			fileName = value;
		}
		get
		{
			return fileName;
		}
	}

	public override string LocalizationKey
	{
		get
		{
			return "MissingTemplateFileError";
		}
	}

	public override string ErrorParameter
	{
		get
		{
			return fileName;
		}
	}

	/// <summary>
	/// ErrorParameter returns this field, so assigning FileName later also changes the reported
	/// parameter.
	/// </summary>
	public MissingTemplateFileException(string fileName)
	{
		this.fileName = fileName;
	}
}
