using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// The example data rows of an entity, opened from its data icon: the properties dialog's data
    /// page on its own; the rows edited are saved through the page's command when the form closes.
    /// </summary>
    public class EntityDataForm : InfoIconForm, IPropertiesDialog
    {
        private readonly ErdEntity entity;
        private readonly EntityDataControl dataControl;
        private bool changed;

        public EntityDataForm(ErdEntity entity, MainForm mainForm)
            : base(mainForm)
        {
            this.entity = entity;
            Text = entity.Name;
            ClientSize = new System.Drawing.Size(480, 260);
            dataControl = new EntityDataControl(this, entity.Project) { Dock = DockStyle.Fill };
            Controls.Add(dataControl);
            dataControl.LoadData(entity);
        }

        public object EditedItem { get; set; }

        public void NotifyChange(PropertiesEditorPage page)
        {
            changed = true;
        }

        public Dictionary<string, object> GetEditorValues() => new Dictionary<string, object>();

        public object GetEditorValue(string key) => null;

        public void EditLastRow()
        {
            dataControl.EditLastRow();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!changed)
                return;
            IModelElement item = entity;
            Command command = dataControl.GetSaveCommand(ref item);
            if (command != null)
                entity.Project.Execute(command);
        }
    }
}
