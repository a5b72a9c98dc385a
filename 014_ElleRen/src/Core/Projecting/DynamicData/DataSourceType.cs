/*
 * Kind of source that dynamic data is read from: a database, a CSV file or an XML file.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.DynamicData;

public enum DataSourceType
{
    Database,
    CsvFile,
    XmlFile
}
