/*
 * Base exception for template evaluation failures, giving subclasses a localization key and a
 * message parameter to override.
 */
using System;

namespace ElleRen.Core.Generation.TemplateEvaluating;

public class TemplateEvaluationException : Exception
{
	public virtual string LocalizationKey
	{
		get
		{
			return "TemplateEvaluationError";
		}
	}

	/// <summary>
	/// Empty by default; the missing-file subclass overrides it to return the file name.
	/// </summary>
	public virtual string ErrorParameter
	{
		get
		{
			return "";
		}
	}

	public TemplateEvaluationException()
	{
	}

	public TemplateEvaluationException(string? message)
		: base(message)
	{
	}

	public TemplateEvaluationException(string? message, Exception? innerException)
		: base(message, innerException)
	{
	}
}
