/*
 * Rebuilds the series and items of a data summary from edited text, one item per line, and queues
 * one update command with the result. Processing works on a copy of the current data. Lines
 * overwrite the existing items position by position, a dash or underscore line closes a series and
 * starts the next, and anything left over after the text ends is removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Data;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementParsers;
internal class DataSummaryParser : ElementParser
{
	private DataSummary? newDataSummary;
	private IDataSummaryElement DataSummaryElement => (IDataSummaryElement)Element;

	public DataSummaryParser(Project project, IDataSummaryElement element) : base(project, element)
	{
		IsMultiPartition = false;
	}

	public override void Parse(string text)
	{
		base.Parse(text);
		if (!Commands.Any(x => x is UpdateDataSummaryCommand))
		{
			Commands.Add(new UpdateDataSummaryCommand(DataSummaryElement, newDataSummary!));
		}
	}

	public override void ProcessParsedOtherPartition(int partitionIndex, List<string> texts)
	{
		if (partitionIndex == 0)
		{
			ProcessSeries(texts);
		}
	}

	private void ProcessSeries(List<string> lines)
	{
		newDataSummary = new DataSummary(((IProjectOwned)this.DataSummaryElement).Project, DataSummaryElement.Data, true);
		int seriesIndex = 0;
		int currentIndex = 0;
		foreach (string line in lines)
		{
			string trimmedLine = line.Trim();
			string[] values;
			// A line of only - or _ ends the series: items past the last written position are
			// dropped, and writing moves to the next series.
			if (separatorRegex.IsMatch(trimmedLine))
			{
				DataSummarySeries currentSeries = newDataSummary.Series[seriesIndex];
				while (currentIndex < currentSeries.Items.Count)
				{
					currentSeries.RemoveItem(currentSeries.Items[currentIndex]);
				}
				seriesIndex++;
				currentIndex = 0;
				continue;
			}
			// The first separator found, in this order, splits the line, so "a-b: 3" splits on :
			// into key "a-b" and value 3.
			if (trimmedLine.Contains("|"))
			{
				values = GetLineValues(trimmedLine, "|");
			}
			else if (trimmedLine.Contains(">"))
			{
				values = GetLineValues(trimmedLine, ">");
			}
			else if (trimmedLine.Contains("="))
			{
				values = GetLineValues(trimmedLine, "=");
			}
			else if (trimmedLine.Contains(":"))
			{
				values = GetLineValues(trimmedLine, ":");
			}
			else if (trimmedLine.Contains(";"))
			{
				values = GetLineValues(trimmedLine, ";");
			}
			else if (trimmedLine.Contains("-"))
			{
				values = GetLineValues(trimmedLine, "-");
			}
			else if (trimmedLine.Contains(","))
			{
				values = GetLineValues(trimmedLine, ",");
			}
			else if (trimmedLine.Contains(" "))
			{
				values = GetLineValues(trimmedLine, " ");
			}
			else
			{
				values = [trimmedLine];
			}
			// A line made only of separators yields no values and skips an item slot, leaving the
			// existing item there unchanged.
			if (!values.Any())
			{
				currentIndex++;
				continue;
			}
			if (seriesIndex >= newDataSummary.Series.Count)
			{
				newDataSummary.AddSeries(new DataSummarySeries());
			}
			// A single value updates only the item's value and keeps its key; a missing item is
			// created with an empty key.
			if (values.Length == 1)
			{
				if (currentIndex >= newDataSummary.Series[seriesIndex].Items.Count)
				{
					newDataSummary.Series[seriesIndex].AddItem(new DataSummaryItem("", 0));
				}
				newDataSummary.Series[seriesIndex].Items[currentIndex].Value = Parsers.ParseDecimal(values[0], 0);
			}
			else
			{
				// All but the last piece form the key, joined by spaces: "North East 40" gives key
				// "North East" and value 40.
				string key = string.Join(" ", values.Take(values.Length - 1));
				if (currentIndex >= newDataSummary.Series[seriesIndex].Items.Count)
				{
					newDataSummary.Series[seriesIndex].AddItem(new DataSummaryItem("", 0));
				}
				DataSummaryItem currentItem = newDataSummary.Series[seriesIndex].Items[currentIndex];
				currentItem.Key = key;
				currentItem.Value = Parsers.ParseDecimal(values[values.Length - 1].Trim(), 0);
			}
			currentIndex++;
		}
		// After the last line, surplus items of the current series are removed, then all later
		// series, and a trailing series left without items is dropped.
		if (seriesIndex < newDataSummary.Series.Count)
		{
			DataSummarySeries currentSeries = newDataSummary.Series[seriesIndex];
			while (currentIndex < currentSeries.Items.Count)
			{
				currentSeries.RemoveItem(currentSeries.Items[currentIndex]);
			}
		}
		while (seriesIndex < newDataSummary.Series.Count - 1)
		{
			newDataSummary.RemoveSeries(newDataSummary.Series[seriesIndex + 1]);
		}
		if (newDataSummary.Series.Last().Items.Count == 0)
		{
			newDataSummary.RemoveSeries(newDataSummary.Series.Last());
		}
	}

	private string[] GetLineValues(string line, string separator)
	{
		string[] values = line.Split(new string[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
		return values;
	}

	private static readonly Regex separatorRegex = new Regex(@"^\s*[-_]+\s*$");
}
