/*
 * User control that lets the user pick and order the stereotypes of one IStereotypable item in a
 * checkable list. Setting EditedItem fills the list with the candidate stereotypes from the shared
 * StereotypeManager and then checks the ones the item already has. The user can check items, move
 * them up or down, or add a custom one through StereotypeForm, and each of these raises
 * StereotypesChanged. The checked items, in list order, are the selection. It leaves the control
 * in one of three ways: ApplyStereotypes writes it directly, GetChangeCommand wraps it in a
 * command, and GetEditorState/SetEditorState snapshot and restore it.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.Fields;
using Settings = ElleRen.Properties.Settings;
using StereotypeManager = ElleRen.Core.Projecting.Stereotypes.StereotypeManager;

namespace ElleRen.Dialogs.Properties
{
    public partial class StereotypesControl : UserControl, ILocalizable, ISaveableEditor
    {
        /// <summary>
        /// Shared by every list item created in CreateListItemForStereotype. It is rebuilt by
        /// SetButtonImages, so only items created afterwards pick up a new icon.
        /// </summary>
        private Image? stereotypeIcon;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStereotypable? EditedItem
        {
            get
            {
                return editedItem;
            }
            set
            {
                editedItem = value;
                // LoadStereotypes is async void and returns to this setter at its first await.
                // BindStereotypes is therefore not guaranteed to run after the reloaded
                // stereotypes are in the list.
                LoadStereotypes();
                BindStereotypes();
            }
        }
        [NonSerialized]
        private IStereotypable? editedItem;

        public event EventHandler? StereotypesChanged;

        private void OnStereotypesChanged(EventArgs e)
        {
            StereotypesChanged?.Invoke(this, e);
        }

        public StereotypesControl()
        {
            InitializeComponent();
            SetButtonImages();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void SetButtonImages()
        {
            bool useRibbonIcons = ElleRen.Properties.Settings.Default.UseOutlineRibbonIcons;

            // With outline ribbon icons, workspace command icons are preferred and the embedded
            // SVG resources are the fallback. Otherwise the SVG resources are always used.
            if (useRibbonIcons)
            {
                // Outline icons for stereotype management buttons
                this.stereotypeIcon = WorkspaceCommandIcons.Get("Stereotypes")?.GetSmallIcon(this)
                    ?? SvgIcon.FromBytes(Resources.Properties.Resources.Stereotype).GetSmallIcon(this);
                ControlUtils.SetButtonImage(moveDownButton,
                    WorkspaceCommandIcons.Get("MoveDown") ?? (AnyImage)SvgIcon.FromBytes(Resources.Properties.Resources.Down1), this);
                ControlUtils.SetButtonImage(moveUpButton,
                    WorkspaceCommandIcons.Get("MoveUp") ?? (AnyImage)SvgIcon.FromBytes(Resources.Properties.Resources.Up1), this);
                ControlUtils.SetButtonImage(addCustomButton,
                    WorkspaceCommandIcons.Get("Add") ?? (AnyImage)SvgIcon.FromBytes(Resources.Properties.Resources.Add1), this);
            }
            else
            {
                this.stereotypeIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Stereotype).GetSmallIcon(this);
                ControlUtils.SetButtonImage(moveDownButton, SvgIcon.FromBytes(Resources.Properties.Resources.Down1), this);
                ControlUtils.SetButtonImage(moveUpButton, SvgIcon.FromBytes(Resources.Properties.Resources.Up1), this);
                ControlUtils.SetButtonImage(addCustomButton, SvgIcon.FromBytes(Resources.Properties.Resources.Add1), this);
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Icons are produced with this control as context, so they are rebuilt when the
            // background color changes.
            SetButtonImages();
        }

        private void AddCustomButton_Click(object sender, EventArgs e)
        {
            using StereotypeForm form = new(editedItem);
            form.Owner = this.ParentForm;
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                Stereotype result = form.Result;
                // The new item is appended at the end and checked at once, because the user
                // explicitly chose it. Custom names need not exist in StereotypeManager.
                var newItem = stereotypesListBox.AddItem(CreateListItemForStereotype(result), false);
                newItem.IsChecked = true;
                OnStereotypesChanged(EventArgs.Empty);
            }
        }


        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var components = new Dictionary<string, System.ComponentModel.Component>();
            // Only the add button is localized here, under the "AddCustom" key of the
            // "ItemPropertiesForm" form. The method returns null instead of a specialized
            // localizer.
            components.Add("AddCustom", addCustomButton!);

            Localizer.Instance.LocalizeComponents(LocalizedFormName, "Form", components);
            return null!;
        }

        public string LocalizedFormName
        {
            get { return "ItemPropertiesForm"; }
        }

        #endregion

        private async void LoadStereotypes()
        {
            stereotypesListBox.BeginUpdate();
            stereotypesListBox.Clear();
            await StereotypeManager.Instance.ReloadAsync(true);

            // An AllStereotypesElement lists every known stereotype, any other item lists only
            // those the manager returns for it, and a null item leaves the list empty. Every item
            // starts unchecked, and BindStereotypes does the checking.
            if (editedItem is AllStereotypesElement)
            {
                stereotypesListBox.AddRange(CreateListItemsForStereotype(StereotypeManager.Instance.AllStereotypes.ToArray()));
            }
            else if (editedItem is not null)
            {
                stereotypesListBox.AddRange(CreateListItemsForStereotype(
                        StereotypeManager.Instance.GetStereotypesFor(editedItem).ToArray()));
            }

            stereotypesListBox.EndUpdate();
        }

        private List<EnhancedListItem> CreateListItemsForStereotype(Stereotype[] stereotypes)
        {
            var result = new List<EnhancedListItem>();
            foreach (var stereotype in stereotypes)
            {
                result.Add(CreateListItemForStereotype(stereotype));
            }
            return result;
        }

        private EnhancedListItem CreateListItemForStereotype(Stereotype stereotype)
        {
            // Other methods map list items back to stereotypes through item.Tag.
            return new ImageListItem(stereotype.Name, false, stereotypeIcon, stereotype);
        }

        internal void ApplyStereotypes()
        {
            if (editedItem is not null)
            {
                var newStereotypes = GetAppliedStereotypes();
                // The item's stereotypes are replaced wholesale, so their new order is the list
                // order of the checked items, which the move buttons control.
                editedItem.ClearStereotypes();
                foreach (Stereotype stereotype in newStereotypes)
                {
                    editedItem.AddStereotype(stereotype);
                }
            }
        }

        public List<Stereotype> GetAppliedStereotypes()
        {
            var result = new List<Stereotype>();
            foreach (var item in stereotypesListBox.Items)
            {
                Stereotype? stereotype;
                // Unchecked items and items whose Tag is not a Stereotype are skipped, and the
                // result keeps list order.
                if (item.IsChecked && (stereotype = item.Tag as Stereotype) is not null)
                {
                    result.Add(stereotype);
                }
            }
            return result;
        }

        internal Command? GetChangeCommand()
        {
            if (editedItem is not null)
            {
                var newStereotypes = GetAppliedStereotypes();
                // Only elements and fields get a command. Any other IStereotypable kind, or a null
                // item, yields null.
                if (editedItem is IStereotypableElement uiitem) return new ChangeStereotypesCommand(uiitem, newStereotypes);
                else if (editedItem is IStereotypableField field) return new ChangeFieldStereotypesCommand(field, newStereotypes);
            }
            return null;
        }

        internal void ClearStereotypes()
        {
            stereotypesListBox.Clear();
        }

        internal void AddStereotype(Stereotype stereotype)
        {
            stereotypesListBox.AddItem(CreateListItemForStereotype(stereotype), false);
        }

        private void BindStereotypes()
        {
            stereotypesListBox.BeginUpdate();
            if (editedItem is not null)
            {
                foreach (var stereotype in editedItem.Stereotypes)
                {
                    // Matching uses the == operator on Stereotype. A stereotype the item has but
                    // the manager did not list is appended, so it still shows up checked.
                    var item = stereotypesListBox.Items.FirstOrDefault(x => x.Tag as Stereotype == stereotype);
                    if (item is null)
                        item = stereotypesListBox.AddItem(CreateListItemForStereotype(stereotype), false);
                    item.IsChecked = true;
                }
            }
            // Brings the checked items to the top, so for a list A, B, C where the item has only
            // C, C ends up above A and B.
            stereotypesListBox.MoveCheckedItemsUp();
            stereotypesListBox.EndUpdate();
        }

        internal bool ContainsStereotype(Stereotype stereotype)
        {
            return stereotypesListBox.Items.Any(x => x.Tag as Stereotype == stereotype);
        }

        private void MoveDownButton_Click(object sender, EventArgs e)
        {
            stereotypesListBox.MoveDownSelected();
            OnStereotypesChanged(EventArgs.Empty);
        }

        private void MoveUpButton_Click(object sender, EventArgs e)
        {
            stereotypesListBox.MoveUpSelected();
            OnStereotypesChanged(EventArgs.Empty);
        }

        public object GetEditorState()
        {
            var result = new List<Stereotype>();
            foreach (var item in stereotypesListBox.Items)
            {
                if (item.IsChecked)
                    result.Add((Stereotype)item.Tag);
            }
            return result;
        }

        public void SetEditorState(object state)
        {
            // State of any other type is ignored.
            if (state is IEnumerable<Stereotype> typedState)
            {
                stereotypesListBox.ClearItems();
                foreach (var stereotype in typedState)
                {
                    var item = stereotypesListBox.Items.FirstOrDefault(x => x.Tag as Stereotype == stereotype);
                    if (item is null)
                        item = stereotypesListBox.AddItem(CreateListItemForStereotype(stereotype), false);
                    item.IsChecked = true;
                }
            }
        }

        private void StereotypesListBox_ItemChecked(object sender, EventArgs e)
        {
            // Every check toggle is reported, so listeners can refresh on each change.
            OnStereotypesChanged(EventArgs.Empty);
        }
    }
}
