/*
 * Holds a description of one method parameter. It is built either by hand from a name and an
 * optional type string, or from a reflection ParameterInfo, whose name, short type name, default
 * value text and in/out/optional/retval flags are copied into plain fields. The ParameterInfo
 * itself is kept as well. Later changes to the string and flag properties stay local and never
 * reach the kept ParameterInfo, which outside code cannot replace.
 */
namespace ElleRen.Core.Importing.AssemblyImporting
{
	using System;
    using System.Reflection;

	//----------------------------------------------------------------------
	public class AnalyzedParameter
	{
		private string name;

		/// <summary>
		/// Text form of the parameter's default, or null when it was never set or the reflected
		/// default was null.
		/// </summary>
		private string defaultValue;

        /// <summary>
        /// Set only by the ParameterInfo constructor and null for objects built from a name.
        /// </summary>
        private ParameterInfo parameter;

		/// <summary>
		/// Short type name without namespace, as copied from ParameterType.Name in the reflection
		/// constructor.
		/// </summary>
		private string type;

		private bool isIn;

		private bool isOut;

		private bool isOptional;

		private bool isRetval;

		//----------------------------------------------------------------------
		public string Name
		{
			//----------------------------------------------------------------------
			get
			{
				return name;
			}
			//----------------------------------------------------------------------
			set
			{
				name = value;
			}
		}

		//----------------------------------------------------------------------
		public string DefaultValue
		{
			//----------------------------------------------------------------------
			get
			{
				return defaultValue;
			}
			//----------------------------------------------------------------------
			set
			{
				defaultValue = value;
			}
		}


		//----------------------------------------------------------------------
		public ParameterInfo Parameter
		{
			//----------------------------------------------------------------------
			get
			{
				return parameter;
			}
			//----------------------------------------------------------------------
			private set
			{
				// The constructors write the field directly, so this private setter only stops
				// outside code from swapping the reference.
				parameter = value;
			}
		}

		//----------------------------------------------------------------------
		public string Type
		{
			//----------------------------------------------------------------------
			get
			{
				return type;
			}
			//----------------------------------------------------------------------
			set
			{
				type = value;
			}
		}

        //----------------------------------------------------------------------
        public bool IsIn
        {
            //----------------------------------------------------------------------
            get
            {
                return isIn;
            }
            //----------------------------------------------------------------------
            set
            {
                isIn = value;
            }
        }

        //----------------------------------------------------------------------
        public bool IsOut
        {
            //----------------------------------------------------------------------
            get
            {
                return isOut;
            }
            //----------------------------------------------------------------------
            set
            {
                isOut = value;
            }
        }

        //----------------------------------------------------------------------
        public bool IsOptional
        {
            //----------------------------------------------------------------------
            get
            {
                return isOptional;
            }
            //----------------------------------------------------------------------
            set
            {
                isOptional = value;
            }
        }

        //----------------------------------------------------------------------
        public bool IsRetval
        {
            //----------------------------------------------------------------------
            get
            {
                return isRetval;
            }
            //----------------------------------------------------------------------
            set
            {
                isRetval = value;
            }
        }

		//----------------------------------------------------------------------
		public AnalyzedParameter(string name)
		{
            // Type, default value and all flags keep their field defaults (null and false), and
            // Parameter stays null.
            this.name = name;
		}

        /// <summary>
        /// Create an analyzed parameter from the given name and the given type.
        /// </summary>
		//----------------------------------------------------------------------
		public AnalyzedParameter(string name, string type)
		{
            this.name = name;
            this.type = type;
        }

        /// <summary>
        /// Extracts the necessary values from the provided ParameterInfo instance
        /// and stores them along with a reference to the ParameterInfo structure.
        /// </summary>
        //---------------------------------------------------------
        public AnalyzedParameter(ParameterInfo parameter)
        {
            // parameter must not be null, since its members are read at once.
            name = parameter.Name;
            // A namespace-qualified type comes out without its namespace, so an int parameter
            // gives "Int32" and a by-reference int gives "Int32&".
            type = parameter.ParameterType.Name;
            // Only a null default is skipped and leaves defaultValue null; any other object,
            // including the value reflection reports when no default exists, is stored through
            // ToString.
            if (parameter.DefaultValue != null)
            {
                defaultValue = parameter.DefaultValue.ToString();
            }
            // The flags are copied once, so setting these properties later does not change the
            // reflected parameter.
            this.isIn = parameter.IsIn;
            this.isOptional = parameter.IsOptional;
            this.isOut = parameter.IsOut;
            this.isRetval = parameter.IsRetval;

            // Kept so callers can still reach reflection data that is not copied into the fields
            // above.
            this.parameter = parameter;
        }
	}
}
