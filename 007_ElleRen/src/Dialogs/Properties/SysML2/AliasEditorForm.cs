using System.Linq;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.SysML2
{
    /// <summary>
    /// Edits one alias: its name and the package of the project it stands for. The alias given
    /// is left as it is; Alias is a copy with the values entered, read after OK.
    /// </summary>
    public class AliasEditorForm : NameEditorForm
    {
        private readonly ThemedComboBox packageComboBox;
        private readonly SysMLAlias alias;

        public SysMLAlias Alias => alias;

        public AliasEditorForm(Project project, SysMLAlias alias) : this(project, alias, new ThemedComboBox { Name = "packageComboBox", DisplayMember = nameof(SysMLPackage.Name) })
        {
        }

        private AliasEditorForm(Project project, SysMLAlias alias, ThemedComboBox packageComboBox) : base("Alias", "Package:", packageComboBox)
        {
            this.alias = new SysMLAlias(alias) { Owner = alias.Owner };
            this.packageComboBox = packageComboBox;
            nameTextBox.Text = alias.Name;
            if (project != null) packageComboBox.AddItems(project.FindModelElements(x => x is SysMLPackage).ToList());
            packageComboBox.SelectedValue = alias.Package;
        }

        public override string LocalizedFormName => "AliasEditor";

        protected override void Apply()
        {
            alias.Name = nameTextBox.Text.Trim();
            alias.Package = packageComboBox.SelectedValue as SysMLPackage;
        }
    }
}
