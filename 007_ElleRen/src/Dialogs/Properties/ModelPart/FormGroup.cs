/*
 * Collects the FormField entries shown for one target object and its Type, along with a Level and
 * a property-name prefix. AddField sets each field's Owner to this group, and a field's SubGroups
 * hold further groups, so the form is a tree that alternates between groups and fields. Fields
 * keep their insertion order and can be removed by instance or by the name of their bound
 * property.
 */
using ElleRen.Core.Projecting.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    public class FormGroup
    {
        private ModelPartAttribute attribute;       
        Type type;
        object targetObject;


        public ModelPartAttribute Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }

        List<FormField> fields = new List<FormField>();
        public IReadOnlyList<FormField> Fields
        {
            // A read-only view over the live list: later AddField or RemoveField calls show
            // through it.
            get { return fields.AsReadOnly(); }           
        }

        public Type Type
        {
            get { return type; }
            set { type = value; }
        }
        public object TargetObject
        {
            get { return targetObject; }
            set { targetObject = value; }
        }
        public int Level
        {
            get;set;
        }
        public string PropertyHierarchyPrefix
        {
            get;set;
        }
        public bool IsFromStereotype
        {
            get;
            set;
        } = false;

        public FormGroup(Type type, object targetObject, int level = 0, string propertyHierarchyPrefix = null)
        {            
            this.type = type;
            this.targetObject = targetObject;
            Level = level;
            PropertyHierarchyPrefix = propertyHierarchyPrefix;
                       
        }

        

        public void ClearFields()
        {
            fields.Clear();
        }        

        public void AddField(FormField field)
        {
            // The field's Owner is overwritten without removing the field from any group that held
            // it before.
            field.Owner = this;
            fields.Add(field);
        }

        public void RemoveField(FormField field)
        {
            // List.Remove drops only the first matching entry and does nothing if the field is
            // absent.
            fields.Remove(field);
        }

        public void RemoveField(string propertyName)
        {
            // Matches by property name, so every field with that name is removed, not only the
            // first one.
            fields.RemoveAll(x => x.EditableObjectValue.Property.Name == propertyName);
        }

       

        
    }
}
