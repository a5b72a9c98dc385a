/*
 * Describes one editable field of a form: the model-part attribute it comes from, the editor type
 * chosen for it, and the EditableObjectValue it is bound to. A field can hold nested FormGroup
 * instances for sub-objects. FormGroup.AddField sets the field's Owner back to the group that
 * holds it, so groups and fields form a tree.
 */
using ElleRen.Core.Projecting.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    public class FormField
    {
        EditorType editorType;
        ModelPartAttribute modelPart;
        EditableObjectValue editableObjectValue;
        /// <summary>
        /// This is not set by the constructor; FormGroup.AddField assigns it when the field is
        /// added.
        /// </summary>
        FormGroup owner;       

        public EditorType EditorType
        {
            get { return editorType; }
            set { editorType = value; }
        }
        public ModelPartAttribute ModelPart
        {
            get { return modelPart; }
            set { modelPart = value; }
        }
        public EditableObjectValue EditableObjectValue
        {
            get { return editableObjectValue; }
            set { editableObjectValue = value; }
        }
        public FormGroup Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        List<FormGroup> subGroups = new List<FormGroup>();
        public IReadOnlyList<FormGroup> SubGroups
        {
            // Returns a read-only wrapper over the live list, so callers see later additions but
            // can change the list only through AddSubGroups and ClearSubGroups.
            get { return subGroups.AsReadOnly(); }
        }       


        public FormField(ModelPartAttribute modelPart, EditorType editorType, EditableObjectValue editableObjectValue)
        {
            this.modelPart = modelPart;
            this.editorType = editorType;
            this.editableObjectValue = editableObjectValue;
        }            

        public void AddSubGroups(List<FormGroup> groups)
        {
            // Appends to any sub-groups already present, in the order given.
            subGroups.AddRange(groups);  
        }

        public void ClearSubGroups(List<FormGroup> groups)
        {
            subGroups.Clear();            
        }
     
    }
}
