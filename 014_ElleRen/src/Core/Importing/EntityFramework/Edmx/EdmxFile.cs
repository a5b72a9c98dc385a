/*
 * Pairs a file name without extension, used as the default folder name, with the runtime section
 * parsed from that file.
 */
namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public class EdmxFile
    {
        public string Name { get;set; }

        private EdmxRuntime runtime;


        public EdmxRuntime Runtime
        {
            get
            {
                return runtime;
            }

            set
            {
                runtime = value;
            }
        }
    }
}
