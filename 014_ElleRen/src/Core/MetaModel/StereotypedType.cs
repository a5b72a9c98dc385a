/*
 * Describes a kind of diagram element as a Type plus an optional stereotype and a default name,
 * and can build a matching item for a project. Equality and hashing use only the type and the
 * stereotype, so two descriptions that differ only in default name match. Binary serialization
 * stores all three values. XML stores only the stereotype and the type's short name, and
 * FromXElement resolves that name against the registered element types.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml;
using ElleRen.Utils;

namespace ElleRen.Core.MetaModel
{
    [Serializable]
    public class StereotypedType : ISerializable
    {
        private Type type;
        private String stereotype;
        private String defaultName;

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public String Stereotype
        {
            get { return stereotype; }
            set { stereotype = value; }
        }

        public String DefaultName
        {
            get { return defaultName; }
            set { defaultName = value; }
        }

        public StereotypedType( Type type, String stereotype )
        {
            this.type = type;
            this.stereotype = stereotype;
        }

        public StereotypedType( ElementType elementType )
            : this( elementType, null, elementType.Name )
        {
        }

        /// <summary>
        /// A null element type leaves Type null instead of throwing.
        /// </summary>
        public StereotypedType( ElementType elementType, String stereotype, String name )
        {
            this.type = elementType?.Type;
            this.stereotype = stereotype;
            this.defaultName = name;
        }

        public override bool Equals( object obj )
        {
            // An argument of another type makes this cast throw.
            StereotypedType t = (StereotypedType)obj;
            if( t.type != this.type )
                return false;
            // Stereotypes are compared only when at least one of them is non-empty, so null and
            // empty count as the same: (T, null) equals (T, ""), but (T, "") differs from (T,
            // "actor").
            if( !String.IsNullOrEmpty( this.stereotype ) || !String.IsNullOrEmpty( t.stereotype ) )
                if( t.stereotype != this.stereotype )
                    return false;

            return true;
        }

        /// <summary>
        /// Empty stereotypes add nothing to the hash, which matches Equals, so values that Equals
        /// treats as equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            if( this.type != null )
                hash += this.type.GetHashCode();
            if( !String.IsNullOrEmpty( this.stereotype ) )
                hash += this.stereotype.GetHashCode();
            return hash;
        }

        #region ISerializable Members

        private StereotypedType( SerializationInfo info, StreamingContext ctxt )
        {
            // Any failed read is swallowed. Fields read before the failure keep their values and
            // later ones stay null, so a missing Type entry leaves Stereotype set but Type and
            // DefaultName null.
            try
            {
                this.stereotype = (String)info.GetValue( "Stereotype", typeof( String ) );
                this.type = (Type)info.GetValue( "Type", typeof( Type ) );
                this.defaultName = (String)info.GetValue( "DefaultName", typeof( String ) );
            }
            catch( Exception ) { }
        }

        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            info.AddValue( "Stereotype", this.stereotype );
            info.AddValue( "Type", this.type );
            info.AddValue( "DefaultName", this.defaultName );
        }

        #endregion

        public AbstractDiagramItem CreateDiagramItem( Project project )
        {
            // Only a null name falls back to the project's default name; any other value is used
            // as given.
            String name = this.defaultName;
            if( name == null )
                name = project.GetDefaultName( this.type, this.stereotype );

            // Activator needs a public constructor that takes the project and the name. The result
            // is null if the created object is not an AbstractDiagramItem.
            AbstractDiagramItem item = Activator.CreateInstance( this.Type, project, name ) as AbstractDiagramItem;
            if( !String.IsNullOrEmpty( this.stereotype ) )
                item.AddStereotype( this.Stereotype );

            return item;
        }

        public override string ToString()
        {
            if( String.IsNullOrEmpty( stereotype ) )
                return this.defaultName;

            return this.defaultName + " <<" + this.Stereotype + ">>";
        }

        public void Save( System.Xml.XmlWriter xw )
        {
            xw.WriteStartElement( "item-type" );
            xw.WriteAttributeString( "stereotype", this.stereotype );
            // Writes only the short type name, without its namespace, which is what FromXElement
            // compares against. The default name is not written.
            xw.WriteAttributeString( "type", this.type.Name );
            xw.WriteEndElement();
        }

        public static StereotypedType FromXElement( XElement element )
        {
            if( element == null )
                return null;

            String typeName = XmlUtils.GetValue( element.Attribute( "type" ) );
            String stereotype = XmlUtils.GetValue( element.Attribute( "stereotype" ) );

            // The first registered element type whose short type name matches wins. If nothing
            // matches, the type stays null.
            Type type = null;
            foreach( Type t in AllTypes.GetElementTypes().Keys )
                if( t.Name == typeName )
                {
                    type = t;
                    break;
                }

            return new StereotypedType( type, stereotype ) { defaultName = "" };
        }
    }
}
