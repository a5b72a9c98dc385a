/*
 * Carries a progress value and an optional message to event handlers; the message stays null when
 * the progress-only constructor is used.
 */
using System;
using System.Xml.Serialization;

namespace ElleRen.Core.Importing.Data
{
	public class ProgressEventArgs : EventArgs
	{
		private float progress;
		public float Progress
		{
			get
			{
				return progress;
			}
		}

		private string message;
		public string Message
		{
			get
			{
				return message;
			}
		}

		public ProgressEventArgs(float progress)
		{
			this.progress = progress;
		}

		public ProgressEventArgs(float progress, string message)
			: this(progress)
		{
			this.message = message;
		}
	}
}
