/*
 * Holds the data of one compartment row (name, value, visibility, stereotypes, parameters, type,
 * documentation) and turns it into one line of display text of the form visibility, stereotypes,
 * name, parameter list, type. ElementCompartmentRow stores the row and builds the text.
 * ElementCompartmentRowParameter stores one name/type pair and has static helpers that write a
 * parameter list as comma-separated text and parse such text back, looking up type names through
 * the project's TypeManager. Neither class checks its input, so callers must fill lists and types
 * before rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ElleRen.Visualisation;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Events;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using ElleRen.Core.Projecting.Collections;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.ObjectModel;
using ElleRen.Core.Projecting.Types;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
    #region ElementCompartmentRow

    /// <summary>
    /// Row data with plain get/set properties. Value and Documentation are stored and copied but
    /// never appear in the display text built below.
    /// </summary>
    [Serializable]
    public class ElementCompartmentRow : ElleRen.DiagramItems.IStereotypable
    {
        private string id;
        private string name;
        private string value;
        private string documentation;
        /// <summary>
        /// Starts as an empty list rather than null, so the Count checks in GetCompartmentRowString
        /// work on a new row.
        /// </summary>
        private List<string> stereotypes = new List<string>();
        private VisibilityType visibility = VisibilityTypes.Private;
        private List<ElementCompartmentRowParameter> parameters = new List<ElementCompartmentRowParameter>();
        private UmlType type = UmlType.Void;

        #region IStereotypable Members

        public string TypeName { get { return "partition-row"; } }

        public List<string> Stereotypes
        {
            get { return stereotypes; }
            set { stereotypes = value; }
        }
        #endregion

        public VisibilityType Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets a string value that vill be shown in the compartment row.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        public List<ElementCompartmentRowParameter> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public UmlType Type
        {
            get { return type; }
            set { type = value; }
        }

        public ElementCompartmentRow()
        {           
        }

        /// <summary>
        /// Deep-copies both lists: parameters are rebuilt through their own copy constructor and
        /// stereotypes are put into a new list, so adding or removing items on the copy leaves the
        /// source row unchanged. The visibility and type values are assigned as they are.
        /// </summary>
        public ElementCompartmentRow(ElementCompartmentRow row)
        {
            this.documentation = row.documentation;
            this.id = row.id;
            this.name = row.name;
            this.parameters = new List<ElementCompartmentRowParameter>();
            foreach (ElementCompartmentRowParameter param in row.parameters)
            {
                this.parameters.Add(new ElementCompartmentRowParameter(param));
            }
            this.stereotypes = new List<string>(row.stereotypes);
            this.type = row.type;
            this.value = row.value;
            this.visibility = row.visibility;
        }

        public override string ToString()
        {
            return GetCompartmentRowString(true);
        }

        /// <summary>
        /// Builds the text piece by piece with separators and then trims the last one. For example,
        /// public visibility, stereotypes a and b, name "run", parameters x:int and y with Void
        /// type, and return type bool give the symbol, a space, "«a,b» run (x:int, y):bool".
        /// </summary>
        public string GetCompartmentRowString(bool withVisibility)
        {
            StringBuilder sb = new StringBuilder();

            if (withVisibility)
            {
                sb.Append(this.Visibility.Symbol);
                sb.Append(" ");
            }

            if (stereotypes.Count > 0)
            {
                sb.Append("«");
                foreach (string stereotype in stereotypes)
                {
                    sb.Append(stereotype);
                    sb.Append(",");
                }
                // Drops the comma left after the last stereotype. This is only reached when there
                // is at least one stereotype, so there is always a character to remove.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("» ");
            }

            sb.Append(this.Name);
            // A space always follows the name, even before the opening parenthesis, so "run ()" is
            // produced when there are no parameters.
            sb.Append(" ");

            //add parameters
            sb.Append("(");
            if (this.parameters.Count > 0)
            {
                foreach (ElementCompartmentRowParameter parameter in parameters)
                {
                    sb.Append(parameter.Name);
                    if (parameter.Type != UmlType.Void)
                    {
                        sb.Append(":");
                        sb.Append(parameter.Type.Name);
                    }
                    sb.Append(", ");
                }
                // Removes the trailing ", " left by the loop. The surrounding Count check keeps
                // this from running on an empty builder segment.
                sb.Remove(sb.Length - 2, 2);
            }
            sb.Append(")");

            // A Void type is left out entirely, so a row with type Void ends at the closing
            // parenthesis.
            if (this.type != UmlType.Void)
            {
                sb.Append(":");
                sb.Append(this.type.Name);
            }


            return sb.ToString();
        }
    }

    #endregion

    # region ElementCompartmentRowParameter

    /// <summary>
    /// One name/type pair of a row's parameter list. Instances are created either from explicit
    /// values or as copies of another parameter.
    /// </summary>
    [Serializable]
    public class ElementCompartmentRowParameter
    {
        private string name;
        private UmlType type;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public UmlType Type
        {
            get { return type; }
            set { type = value; }
        }
    
        public ElementCompartmentRowParameter(string name, UmlType type)
        {
            this.name = name;
            this.type = type;
        }

        public ElementCompartmentRowParameter(ElementCompartmentRowParameter parameter)
        {
            this.name = parameter.name;
            this.type = parameter.type;
        }
        
        /// <summary>
        /// Joins the parameters as "name : type" with spaces around the colon, unlike the
        /// "name:type" used in the row text. Parameters with type Void show only their name. An
        /// empty list gives an empty string.
        /// </summary>
        public static string GetParametersString(List<ElementCompartmentRowParameter> parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ElementCompartmentRowParameter parameter in parameters)
            {
                sb.Append(parameter.Name);
                if (parameter.type != UmlType.Void)
                {
                    sb.Append(" : ");
                    sb.Append(parameter.Type.Name);
                }
                sb.Append(", ");
            }
            // remove the last ", "
            if (sb.Length >= 2)
            {
                // The length check keeps an empty list from removing characters that were never
                // appended.
                sb.Remove(sb.Length - 2, 2);
            }

            return sb.ToString();
        }

        /// <summary>
        /// A null or empty input gives an empty list. Otherwise each comma-separated piece becomes
        /// one parameter. Whitespace is not trimmed, so "a : int" gives the name "a " and the type
        /// name " int".
        /// </summary>
        public static List<ElementCompartmentRowParameter> ParseParameters(Project project, string parameters)
        {
            List<ElementCompartmentRowParameter> parameterList = new List<ElementCompartmentRowParameter>();

            if (!string.IsNullOrEmpty(parameters))
            {
                // Empty pieces are dropped, so "a,,b" and "a,b," both give two parameters.
                string[] splitted = parameters.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in splitted)
                {
                    string[] parameter = str.Split(new char[] { ':' });
                    string parameterName = "";
                    if (parameter.Length >= 1)
                    {
                        parameterName = parameter[0];
                    }
                    string typeName = "";
                    // A type is taken only when exactly one colon is present. "x" and "x:y:z" both
                    // keep the type name "", and "x:y:z" has the name "x".
                    if (parameter.Length == 2)
                    {
                        typeName = parameter[1];
                    }

                    // Every piece produces a parameter, including those with an empty type name.
                    // What GetTypeByName returns for "" and what its second argument does depend
                    // on the TypeManager.
                    ElementCompartmentRowParameter param = new ElementCompartmentRowParameter(parameterName, project.TypeManager.GetTypeByName(typeName, true));
                    parameterList.Add(param);
                }
            }

            return parameterList;
        }
    }
    #endregion
}
