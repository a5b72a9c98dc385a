using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.MultiPartElements
{
	/// <summary>
	/// Pieces of additional textual information associated with a diagram element.
	/// </summary>
	[Serializable]
	public class ElementCompartmentType
	{
		[Projecting.Comparison.Comparable(IsSummary=true)]
		public string Name
		{
			get
			{
				return name;
			}
			private set
			{
				name = value;
			}
		}
		private string name;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElementCompartmentType"/> class.
		/// </summary>
		private ElementCompartmentType()
		{
			// Every instance, public or private, is added here and never removed, so the list
			// keeps each instance alive for the life of the process and duplicates by name stay
			// listed.
			types.Add(this);
		}

        public ElementCompartmentType(string name)
            : this()
		{
			this.name = name;
		}

        /// <summary>
        /// DefaultVisibility is true unless this overload sets it.
        /// </summary>
        public ElementCompartmentType(string name, bool defaultVisibility)
            : this(name)
        {
            this.defaultVisibility = defaultVisibility;
        }

		private static List<ElementCompartmentType> types = new List<ElementCompartmentType>();
        private bool defaultVisibility = true;
        public bool DefaultVisibility
        {
            get
            {
                return defaultVisibility;
            }
            private set
            {
                defaultVisibility = value;
            }
        }

		/// <summary>
		/// These fields run in textual order after the static list at line 50 is set up; moving
		/// them above it would make the constructor add to a null list.
		/// </summary>
		public static readonly ElementCompartmentType ConstraintsCompartment = new ElementCompartmentType("Constraints");
		public static readonly ElementCompartmentType OperationsCompartment = new ElementCompartmentType("Operations");
		public static readonly ElementCompartmentType PartsCompartment = new ElementCompartmentType("Parts");
		public static readonly ElementCompartmentType ReferencesCompartment = new ElementCompartmentType("References");
		public static readonly ElementCompartmentType ValuesCompartment = new ElementCompartmentType("Values");
		public static readonly ElementCompartmentType PropertiesCompartment = new ElementCompartmentType("Properties");
        public static readonly ElementCompartmentType ParametersCompartment = new ElementCompartmentType("Parameters");
		
		/// <summary>
		/// Gets the type by its name.
		/// </summary>
		/// <param name="typeName">Name of the type.</param>
		/// <returns></returns>
		public static ElementCompartmentType GetTypeByName(string typeName)
		{
			// The first registered instance with a matching name wins, so a later instance reusing
			// a built-in name is never returned; an unknown name gives null.
			foreach(ElementCompartmentType t in types)
			{
				if (t.name == typeName)
					return t;
			}

			return null;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// A null name throws here, while Equals treats two null-named instances as equal.
			return this.name.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///     <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if(!(obj is ElementCompartmentType))
				return false;

			// Equality is by name only, which matches GetHashCode; DefaultVisibility is ignored,
			// so "Parts" with false equals PartsCompartment.
			return (((ElementCompartmentType)obj).name == name);
		}
	}
}
