/*
 * Sidebar that shows the animations of the current slide in a grid, one row per animation with its
 * effect type, timings and click behavior. It follows the application's context: when the context
 * diagram changes, it moves its event subscriptions to the new slide and rebuilds the grid. Every
 * edit, reorder and delete runs as a command through the application processor, and the grid is
 * then rebuilt from the slide. Each row keeps its Animation in Tag, which links the grid selection
 * back to the model.
 */
using System;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Diagrams.Presentation;
using ElleRen.Forms.Presentation;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;

namespace ElleRen.Sidebars.PresentationAnimation
{
    public partial class AnimationSidebar : BaseSidebar, ILocalizable
    {
        private GridColumn typeColumn;
        private GridColumn durationColumn;
        private GridColumn waitBeforeColumn;
        private GridColumn waitAfterColumn;
        private GridColumn continueOnClickColumn;
        /// <summary>
        /// This is the slide whose animations are shown and whose change events are subscribed. It
        /// is null when the context diagram is not a Slide.
        /// </summary>
        private Slide activeSlide;
        private BetterToolbar mainToolbar;
        private Item moveDownButton;
        private Item moveUpButton;
        private Item deleteButton;

        public string LocalizedFormName
        {
            get { return "PresentationAnimationSidebar"; }
        }

        public AnimationSidebar()
        {
            InitializeComponent();
            ApplyLocalization();
            // The designer creates animationsGrid before InitializeGrid adds its columns, so this
            // order is required.
            InitializeGrid();
            InitializeToolbar();
        }

        #region Initialization

        private void InitializeToolbar()
        {
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            Controls.Add(mainToolbar);

            moveDownButton = mainToolbar.AddButton("MoveDown", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Down1), moveDownButton_Click, false);
            moveUpButton = mainToolbar.AddButton("MoveUp", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Up1), moveUpButton_Click, false);
            mainToolbar.AddSeparator();
            deleteButton = mainToolbar.AddButton("Delete", SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Delete1), deleteButton_Click, false);
        }

        /// <summary>
        /// Column order must match the value order passed to AddRow in BindData. The first column
        /// is a narrow, non-editable column that matches the designer's single fixed column, and
        /// each row passes null for it.
        /// </summary>
        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");

            animationsGrid.ClearColumns();
            animationsGrid.AddColumn(new GridColumn(animationsGrid.Data, "", "", 20) { IsEditable = false, IsSortable = false });
            typeColumn = animationsGrid.AddEditableColumn("AnimationType", localizer.Get("AnimationType", true), 150);
            typeColumn.Type = typeof(AnimationEffectDefinition);
            typeColumn.EditorType = ValueEditorType.ComboBox;
            // The type column edits through a combo box of effect definitions, so its cell values
            // are AnimationEffectDefinition objects, as CellEdited expects. The other columns are
            // typed int and bool to match the casts there.
            typeColumn.Items.AddRange(AnimationEffectSet.Default.Definitions);

            durationColumn = animationsGrid.AddEditableColumn("Duration", localizer.Get("Duration", true), 80);
            durationColumn.Type = typeof(int);
            waitBeforeColumn = animationsGrid.AddEditableColumn("WaitBefore", localizer.Get("WaitBefore", true), 80);
            waitBeforeColumn.Type = typeof(int);
            waitAfterColumn = animationsGrid.AddEditableColumn("WaitAfter", localizer.Get("WaitAfter", true), 80);
            waitAfterColumn.Type = typeof(int);
            continueOnClickColumn = animationsGrid.AddEditableColumn("ContinueOnClick", localizer.Get("ContinueOnClick", true), 80);
            continueOnClickColumn.Type = typeof(bool);
        }

        #endregion

        /// <summary>
        /// Rebuilds all data rows between BeginUpdate and EndUpdate and keeps the fixed header row.
        /// Without an active slide, only the header remains.
        /// </summary>
        private void BindData()
        {
            animationsGrid.BeginUpdate();
            animationsGrid.ClearNonFixedRows();
            if (activeSlide != null)
            {
                foreach (Animation animation in activeSlide.Animations)
                {
                    GridRow row = animationsGrid.AddRow(null,
                        AnimationEffectSet.Default.Get(animation.Type), animation.DurationInMS,
                        animation.WaitBeforeInMS, animation.WaitAfterInMS, animation.ContinueOnClick);
                    row.Tag = animation;
                }
            }
            animationsGrid.EndUpdate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindData();
        }

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        #endregion

        #region Project Changing

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);

            // Subscribes to context changes and binds only once an application processor exists.
            if (MainForm != null && MainForm.ApplicationProcessor != null)
            {
                MainForm.ApplicationProcessor.ContextChanged += ApplicationProcessor_ContextChanged;
                BindData();
            }
        }

        /// <summary>
        /// Only diagram switches are handled. Handlers are removed from the previous slide before
        /// activeSlide is replaced, so a slide no longer shown stops triggering rebinds. A diagram
        /// that is not a Slide yields null and an empty grid.
        /// </summary>
        private void ApplicationProcessor_ContextChanged(object sender, ContextChangeEventArgs e)
        {
            if (e.ChangeKind == ContextChangeKind.DiagramChanged)
            {
                if (activeSlide != null)
                {
                    activeSlide.Animations.Changed -= Animations_Changed;
                    activeSlide.ContentChanged -= Animations_Changed;
                }
                activeSlide = MainForm.ApplicationProcessor?.ContextDiagram as Slide;
                if (activeSlide != null)
                {
                    activeSlide.Animations.Changed += Animations_Changed;
                    // Changes to the animation list and to the slide content both cause a full
                    // rebind, so changes made outside this sidebar also appear here.
                    activeSlide.ContentChanged += Animations_Changed;
                }

                BindData();
            }
        }

        #endregion

        #region Animations

        private void Animations_Changed(object sender, EventArgs e)
        {
            BindData();
        }

        #endregion
        #region Button handling

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            Animation animation = GetSelectedAnimation();
            if (animation != null)
            {
                // The list index comes from the slide's animation list, not from the grid row,
                // since grid rows include the header and can be sorted. After the move and rebind,
                // the current row shifts down one so the selection follows the animation.
                int index = activeSlide.Animations.IndexOf(animation);
                MainForm.ApplicationProcessor.Execute(CommandCatalog.MoveDownAnimation, new CommandArgument(index));
                BindData();
                animationsGrid.CurrentRowIndex++;
            }
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            Animation animation = GetSelectedAnimation();
            if (animation != null)
            {
                int index = activeSlide.Animations.IndexOf(animation);
                MainForm.ApplicationProcessor.Execute(CommandCatalog.MoveUpAnimation, new CommandArgument(index));
                BindData();
                // Mirrors move down: the current row shifts up one to stay on the moved animation.
                animationsGrid.CurrentRowIndex--;
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            Animation animation = GetSelectedAnimation();
            if (animation != null)
            {
                int index = activeSlide.Animations.IndexOf(animation);
                MainForm.ApplicationProcessor.Execute(CommandCatalog.RemoveAnimation, new CommandArgument(index));
                BindData();
            }
        }

        private Animation GetSelectedAnimation()
        {
            // Returns null when no row is current or the current row has no Animation in its Tag.
            return animationsGrid.CurrentRow?.Tag as Animation;
        }

        #endregion

        #region Grid events

        private void animationsGrid_DataChanged(object sender, EventArgs e)
        {
        }

        private void animationsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            Animation animation = GetSelectedAnimation();
            if (animation != null)
            {
                // The Set commands below carry only the new value. The animation is therefore made
                // the processor's context object first, to say which animation they change.
                MainForm.ApplicationProcessor.ContextObject = animation;
                // The edited value is read back from the grid data, and the edited column decides
                // which command runs. Edits in other columns run no command.
                object value = animationsGrid.Data.GetCell(e.ColumnIndex, e.RowIndex).Value;
                if (e.ColumnIndex == typeColumn.Index)
                {
                    AnimationType type = (value as AnimationEffectDefinition).AnimationType;
                    MainForm.ApplicationProcessor.Execute(CommandCatalog.SetAnimationEffectType, new CommandArgument(type));
                }
                else if (e.ColumnIndex == durationColumn.Index)
                {
                    int duration = (int)value;
                    MainForm.ApplicationProcessor.Execute(CommandCatalog.SetAnimationDuration, new CommandArgument(duration));
                }
                else if (e.ColumnIndex == waitBeforeColumn.Index)
                {
                    int waitBefore = (int)value;
                    MainForm.ApplicationProcessor.Execute(CommandCatalog.SetAnimationWaitBefore, new CommandArgument(waitBefore));
                }
                else if (e.ColumnIndex == waitAfterColumn.Index)
                {
                    int waitAfter = (int)value;
                    MainForm.ApplicationProcessor.Execute(CommandCatalog.SetAnimationWaitAfter, new CommandArgument(waitAfter));
                }
                else if (e.ColumnIndex == continueOnClickColumn.Index)
                {
                    bool continueOnClick = (bool)value;
                    MainForm.ApplicationProcessor.Execute(CommandCatalog.SetAnimationContinueOnClick, new CommandArgument(continueOnClick));
                }
            }
        }

        private void animationsGrid_RowMoved(object sender, RowMovedEventArgs e)
        {
            // Grid indexes include the fixed header row, so one is subtracted to get list indexes.
            // Example: dragging grid row 3 to row 1 moves the animation at list index 2 to index
            // 0. The rebuild afterwards realigns rows and Tags with the new order.
            MainForm.ApplicationProcessor.Execute(CommandCatalog.MoveAnimation,
                new CommandArgument(e.OldIndex - 1),
                new CommandArgument(e.NewIndex - 1));
            BindData();
        }

        #endregion
    }
}
