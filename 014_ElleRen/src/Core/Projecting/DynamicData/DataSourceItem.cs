/*
 * Holds one record read from a data source: its raw field values in column order, plus the key and
 * display name picked from them.
 */
using System;

namespace ElleRen.Core.Projecting.DynamicData
{
    [Serializable]
    public class DataSourceItem
    {
        private string[] data;
        private string name;
        private string key;

        public string[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// The array is stored as given, so later changes to it show through Data and GetValue.
        /// </summary>
        public DataSourceItem(string[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// Indexes the array directly; an index outside it throws IndexOutOfRangeException.
        /// </summary>
        public string GetValue(int index)
        {
            return data[index];
        }

        public string GetValue(string columnName)
        {
            return "";
        }
    }
}
