/*
 * Defines the fixed set of visibility values as shared instances in a static registry that each
 * constructor joins.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElleRen.Core.Xmi.Elements
{
    public class Visibility
    {
        private string name;

        public string Name
        {
            get {
                return name;
            }
        }
        /// <summary>
        /// Must stay above the four instances below, since static initializers run in textual order
        /// and each constructor adds to this list.
        /// </summary>
        private static List<Visibility> items = new List<Visibility>();

        public static readonly Visibility Public = new Visibility("public");
        public static readonly Visibility Package = new Visibility("package");
        public static readonly Visibility Protected = new Visibility("protected");
        public static readonly Visibility Private = new Visibility("private");

        public Visibility(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Trims the input and matches case-sensitively, so " private " gives Private while
        /// "Private" or any unknown name gives null.
        /// </summary>
        public static Visibility Parse(string name)
        {
            if (name==null)
                return null;

            name = name.Trim();
            foreach (Visibility item in items)
            {
                if (item.name == name)
                    return item;
            }

            return null;
        }
    }
}
