/*
 * Pairs a string key with a string value; the parameterless constructor leaves both null until
 * they are set.
 */
using EvnoRio.Repository;

namespace EvnoRio.Service.Service
{
    public class ExceptionParameter
    {
        public ExceptionParameter()
        {
        }

        public ExceptionParameter(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
