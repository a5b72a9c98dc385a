using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Converting;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Model
{
    /// <summary>
    /// Converts model elements to another element type: each one is replaced, on every diagram
    /// that shows it, by a new element of the type with its properties and connections
    /// (ElementConvertor). Undo puts the original elements back.
    /// </summary>
    public class ConvertElementCommand : Command, IProjectTreeChangeCommand
    {
        private readonly List<ModelElementBase> elements;
        private readonly Type type;
        private readonly List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

        public ConvertElementCommand(List<ModelElementBase> elements, Type type)
            : base(elements)
        {
            this.elements = elements;
            this.type = type;
        }

        public override Command Execute()
        {
            commands.Clear();
            foreach (ModelElementBase element in elements)
            {
                if (element?.Model == null) continue;
                foreach (GarreTix.Common.Commands.Command command in new ElementConvertor(element.Model).GetConvertCommands(type))
                {
                    command.Execute();
                    commands.Add(command);
                }
            }
            return this;
        }

        public override void Undo()
        {
            for (int i = commands.Count - 1; i >= 0; i--)
                commands[i].Undo();
        }

        public override void Redo()
        {
            foreach (GarreTix.Common.Commands.Command command in commands)
                command.Redo();
        }
    }
}
