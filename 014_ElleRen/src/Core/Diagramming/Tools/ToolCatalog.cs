using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ElleRen.Core.Diagramming.Tools
{
    /// <summary>
    /// The tools of the program. Catalog classes derive from this class and declare their tools as
    /// static fields registered in <see cref="Default"/>.
    /// </summary>
    public class ToolCatalog
    {
        private static readonly ToolCatalog defaultCatalog = new ToolCatalog();

        private readonly List<ToolDefinition> tools = new List<ToolDefinition>();

        public static ToolCatalog Default => defaultCatalog;

        /// <summary>
        /// The registered tools, in registration order.
        /// </summary>
        public IReadOnlyList<ToolDefinition> Tools => tools;

        internal void Add(ToolDefinition definition)
        {
            tools.Add(definition);
        }

        /// <summary>
        /// Runs the static initializers of every catalog class of this assembly, so that all tools
        /// are registered before the first one is looked up.
        /// </summary>
        public static void Initialize()
        {
            foreach (Type type in typeof(ToolCatalog).Assembly.GetTypes().Where(x => x.IsSubclassOf(typeof(ToolCatalog))))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
        }
    }
}
