/*
 * UserInputCommand is one UserInput line found by TemplateParser. It stores the setting's name,
 * its setting type and its parameter strings, and IsYesNoChoice reports whether the setting type
 * is YesNo.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Generation.TemplateEvaluating.Parsing
{
    public class UserInputCommand : ITemplateCommand
    {
        private string name;
        private string settingType;
        private List<string> parameters;

        public string Name
        {
            get { return name; }
        }

        public string SettingType
        {
            get { return settingType; }
        }

        public IList<string> Parameters
        {
            get { return parameters.AsReadOnly(); }
        }

        public UserInputCommand()
        {

        }

        public UserInputCommand(string commandName)
        {
            this.name = commandName;
        }

        public UserInputCommand(string commandName, string settingType, List<string> parameters)
            : this(commandName)
        {
            this.settingType = settingType;
            // The parameter list is copied, so later changes to the caller's list do not affect
            // this command.
            this.parameters = new List<string>(parameters);
        }

        public bool IsYesNoChoice()
        {
            // The comparison is exact and case-sensitive, so "yesno" or a null type gives false.
            return settingType == "YesNo";
        }

    }
}
