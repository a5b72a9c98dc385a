/*
 * Bundles a command-processor provider, a context string, a ClassicMenuDefinition and an
 * item-click EventHandler; every property is set once by the constructor and has a private setter.
 */
using ElleRen.Core.CommandProcessing;
using System;

namespace ElleRen.ClassicMenu
{
    public class ContextPartItem
    {
        public IApplicationCommandProcessorProvider Provider { get; private set; }
        public string Context { get; private set; }
        public ClassicMenuDefinition MenuDefinition { get; private set; }
        public EventHandler ItemClickEventHandler { get; private set; }

        public ContextPartItem(IApplicationCommandProcessorProvider provider, string context, ClassicMenuDefinition menuDefinition, EventHandler itemClickEventHandler)
        {
            Context = context;
            Provider = provider;
            MenuDefinition = menuDefinition;
            ItemClickEventHandler = itemClickEventHandler;
        }
    }
}
