/*
 * Base for actions that re-import the source files behind reverse-engineered model elements. A
 * subclass's ProcessUpdate chooses the elements and calls UpdateElements. UpdateElements
 * configures an importer to update existing UML classes without adding to diagrams or deleting,
 * and gives it only the files whose size or timestamp differ from the stored values. Progress is
 * shown in a form on the UI thread, which PerformAction closes afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls.ProgressForm;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Core.SourceCodeParsing;
using ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;
using ElleRen.Dialogs.Importing.SourceCode;

namespace ElleRen.Actions.ReverseEngineering;
using Project = ElleRen.Core.Projecting.Project;

public abstract class UpdateReverseEngineeringAction(CommandContext context)
			: ApplicationAction(context)
{
	protected abstract void ProcessUpdate();

	/// <summary>
	/// This is created on the first progress report and cleared once progress reaches exactly 1.
	/// </summary>
	private ProgressForm? progressForm;

	protected override void PerformAction()
	{
		this.ProcessUpdate();
		// This closes a form that stayed open because progress never reached exactly 1.
		this.progressForm?.Close();
	}

	protected void UpdateElements(SourceCodeLanguage language, Project project, List<IModelElement> elements, Folder targetFolder)
	{
		var importer = new SourceCodeImporter(language, project);
		importer.AddNewElementsToDiagram = false;
		importer.UpdateExistingElements = true;
		importer.DeleteMissingElements = false;
		importer.CreateUmlModels = true;
		importer.IncludeClasses = true;
		importer.IncludePackages = false;
		importer.CreateErdModels = false;
		importer.TargetFolder = targetFolder;
		var sl = Localizer.Instance.GetSpecializedLocalizer("UpdateReverseEngineering", "Form");
		var updatingString = sl.Get("Updating", true);
		importer.ShowProgressAction = (x) => this.ShowProgress(this, new ProgressEventArgs(x, updatingString));
		var list = this.GetChangedFiles(elements);
		importer.Import(list);
	}

	/// <summary>
	/// Returns the absolute path of each changed file once. An element is skipped when it has no
	/// project, when it has neither a nonzero stored size nor a parsable timestamp, or when its
	/// file no longer exists.
	/// </summary>
	private List<string> GetChangedFiles(List<IModelElement> elements)
	{
		HashSet<string> changedFiles = [];
		foreach (IModelElement? modelElement in elements)
		{
			if (modelElement?.Project is not null)
			{
				var absoluteFile = modelElement.Project.GetAbsolutePath(GarreTixPath.Parse(modelElement.GetTaggedValueText("SourceCodePath"))).FullName;
				if (!changedFiles.Contains(absoluteFile))
				{
					var timestamp = modelElement.GetTaggedValueText("SourceCodeFileChangeDate");
					var filesizeString = modelElement.GetTaggedValueText("SourceCodeFileSize");
					long filesize = Parsers.ParseLongInvariant(filesizeString, 0);
					var lastWriteTimeUtc = Parsers.ParseDateTimeInvariant(timestamp);
					if (filesize != 0 || lastWriteTimeUtc.HasValue)
					{
						var fileInfo = new FileInfo(absoluteFile);
						if (fileInfo.Exists)
						{
							// A file counts as changed when its size differs or its timestamp is
							// more than 2 seconds off; for example, a stored time of 10:00:00
							// against 10:00:01.5 is unchanged. A missing size parses as 0, so any
							// non-empty file is then changed.
							bool changed = fileInfo.Length != filesize
								|| (lastWriteTimeUtc.HasValue && Math.Abs((lastWriteTimeUtc.Value - fileInfo.LastWriteTimeUtc).TotalSeconds) > 2);
							if (changed)
								changedFiles.Add(absoluteFile);
						}
					}
				}
			}
		}
		return [.. changedFiles];
	}

	/// <summary>
	/// Off the UI thread, this re-posts itself with BeginInvoke and returns at once, so updates
	/// arrive asynchronously.
	/// </summary>
	protected void ShowProgress(object? sender, ProgressEventArgs e)
	{
		if (this.Context.Processor.MainApplicationForm is not Form mainForm)
			return;

		if (mainForm.InvokeRequired)
		{
			Action updater = () => this.ShowProgress(sender, e);
			mainForm.BeginInvoke(updater);
		}
		else
		{
			if (this.progressForm == null)
			{
				this.progressForm = new();
				this.progressForm.Show(mainForm);
				Application.DoEvents();
			}

			if (this.progressForm != null)
			{
				this.progressForm.SetProgress((float)e.Progress);
				// Only an exact 1.0 closes and releases the form.
				if (e.Progress == 1.0f)
				{
					this.progressForm.Close();
					this.progressForm = null;
				}
			}
		}
	}
}
