/*
 * Contract for data source editors: build an update command for a data source and signal changes.
 */
using System;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting.DynamicData;

namespace ElleRen.Dialogs.DataSources
{
	public interface IDataSourceControl
	{
		Command GetUpdateDataSourceCommand(DataSource dataSource);
		event EventHandler DataSourceChanged;
	}
}
