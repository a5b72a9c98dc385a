/*
 * Schema wraps a single string value that is set at construction and cannot be changed from
 * outside. ToString returns that raw value.
 */
namespace ElleRen.Core.Generation.TemplateEvaluating.Types
{
    public class Schema
    {
        private string value;
        public string Value
        {
            get { return value; }
            private set { this.value = value; }
        }

        public Schema(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
