/*
 * Reads a JSON file whose top level is an array and exposes its elements as data-source rows. Each
 * call rereads and reparses the whole file; array elements give positional columns and object
 * elements give one column per property. GetColumns looks only at the first element, while
 * GetItems pages with skip and take and fills each row's Key and Name from the inherited column
 * indexes. Any failure, such as a missing file, invalid JSON or a top level that is not an array,
 * yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Linq;


using System.Data.OleDb;
using System.Data.Common;
using System.Data.Odbc;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public class JsonFileDataSource : FileDataSource
    {
        /// <summary>
        /// Identifier returned by DataSourceType.
        /// </summary>
        public const string Type = "json";

        public override string DataSourceType { get => Type; }

        public override string TypeName => "Json";     

        public JsonFileDataSource(Project project) :base(project)
        { }

        public override List<string> GetColumns()
        {            
            try
            {
                var text = File.ReadAllText(FileName);
                var items = JArray.Parse(text);
                // Column names come only from the first element, and later elements are not
                // checked against it.
                var first = items.FirstOrDefault();

                if (first == null) return new List<string>();

                // Arrays get 1-based names, so a first element with three values yields "1", "2"
                // and "3".
                if (first is JArray array)
                {
                    var result = Enumerable.Range(1, array.Count)
                     .Select(i => i.ToString())
                     .ToList();

                    return result;
                }
                else if (first is JObject obj)
                {
                    // Property names in the order they appear in the object.
                    var result = obj.Properties().Select(p => p.Name).ToList();

                    return result;
                }
                else
                {
                    // A primitive first element, such as a number, gives no columns.
                    return new List<string>();
                }
            }
            catch 
            { 
                return new List<string>(); 
            }
        }

        public override List<DataSourceItem> GetItems(int skip = 0, int take = 10)
        {
            try
            {
                var text = File.ReadAllText(FileName);
                var items = JArray.Parse(text);

                // With skip 10 and take 10 this yields elements 11 to 20, or fewer near the end of
                // the array.
                var sub = items
                    .Skip(skip)
                    .Take(take);

                var result = new List<DataSourceItem>();

                foreach (var item in sub)
                {
                    // Primitive elements match neither branch and are skipped, so a page can hold
                    // fewer rows than take.
                    if (item is JArray array)
                    {
                        var ds = new DataSourceItem(array.ToObject<string[]>());
                        // A negative index leaves Key unset; the indexes are 0-based, so 0 picks
                        // the column GetColumns names "1".
                        if (KeyColumnIndex >= 0)
                        {
                            ds.Key = array[KeyColumnIndex].ToString();
                        }
                        if (NameColumnIndex >= 0)
                        {
                            ds.Name = array[NameColumnIndex].ToString();
                        }
                        result.Add(ds);
                    }
                    else if (item is JObject obj)
                    {
                        // Property values as strings in property order, so the key and name
                        // indexes count properties.
                        var columns = obj.Properties().Select(p => p.Value.ToString()).ToArray();
                        var ds = new DataSourceItem(columns);
                        if (KeyColumnIndex >= 0)
                        {
                            ds.Key = columns[KeyColumnIndex];
                        }
                        if (NameColumnIndex >= 0)
                        {
                            ds.Name = columns[NameColumnIndex];
                        }
                        result.Add(ds);

                    }
                }


                return result;
            }
            catch
            {
                // Any exception, including a column index beyond a row's length, discards the
                // whole page.
                return new List<DataSourceItem>();
            }
        }

        /// <summary>
        /// Nothing beyond the base FileDataSource settings is saved or loaded.
        /// </summary>
        protected override void SaveInternal(XmlTextWriter writer)
        {
            base.SaveInternal(writer);
        }    

        public override void LoadConcrete(XElement elem)
        {
            base.LoadConcrete(elem);
        }

    }
}
