/*
 * Renders a data summary element's series as "key: value" lines after a "___" separator. Every
 * series, including the last, is closed with a "---" line.
 */
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;
using System.Text;

namespace ElleRen.FastEditor.ElementBuilders
{
    class DataSummaryBuilder : ElementBuilder
    {
        /// <summary>
        /// Element cast to IDataSummaryElement, used for the series lookup.
        /// </summary>
        public IDataSummaryElement? DataSummaryElement
        {
            get
            {
                return (IDataSummaryElement)Element;
            }
        }

        public DataSummaryBuilder(IDataSummaryElement element)
            : base(element)
        { }

        protected override string BuildOther()
        {
            return BuildSeries();
        }

        private string BuildSeries()
        {
            // Returns empty text, without even the separator, when the element, its data or its
            // series list is null.
            if (DataSummaryElement?.Data?.Series == null)
                return "";

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("___");

            foreach (var series in DataSummaryElement.Data.Series!)
            {
                foreach (DataSummaryItem item in series.Items)
                {
                    sb.Append(item.Key);
                    sb.Append(": ");
                    sb.Append(item.Value);
                    sb.AppendLine();
                }

                sb.AppendLine("---");
            }

            return sb.ToString();
        }
    }
}
