/*
 * Draws a scrollable list of suggestions by hand and lets the user pick one and run one of its
 * options. Each entry takes two rows, with its text in bold and the suggestion's text below, and
 * the selected entry grows one shorter row per option. CalculateItemBounds stores each entry's
 * rectangle and its option rectangles, shifted up by the scroll bar's value. Painting, hover
 * tracking and clicks all read those stored rectangles, so layout must run again after any change
 * to the items, the selection, the size or the scroll position. A click runs the hovered option's
 * command on Project, selects the hovered entry and raises ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.SuggestionAnalysis.Suggestions;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Controls.SuggestionList
{
    public class SuggestionList : UserControl
    {
        /// <summary>
        /// Height of each of an entry's two text rows; nestedLineHeight is the height of each
        /// option row under the selected entry.
        /// </summary>
        private int lineHeight = 25;
        private int nestedLineHeight = 20;
        private List<SuggestionListItem> items = new List<SuggestionListItem>();
        private Color selectedItemColor = Color.Black;
        private Color hoverItemTextColor = SystemColors.HighlightText;
        private Color itemTextColor = Color.Black;
        /// <summary>
        /// -1 means no entry; SelectedItem and HoverItem check the range, so any out-of-range index
        /// also reads as no entry.
        /// </summary>
        private int hoverIndex = -1;
        private int selectedIndex = -1;
        private Font suggestionFont = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
        private Font mainFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
        private Project project;
        /// <summary>
        /// Built lazily by ItemTextBrush from itemTextColor and dropped whenever that color
        /// changes.
        /// </summary>
        private Brush itemTextBrush;
        private SuggestionOption selectedOption;
        private SuggestionOption hoverOption;
        private IContainer components;
        private VScrollBar verticalScrollBar;

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<SuggestionListItem> Items
        {
            get { return items.AsReadOnly(); }
        }

        public Color SelectedItemColor
        {
            get { return selectedItemColor; }
            set { selectedItemColor = value; }
        }

        public Color HoverItemTextColor
        {
            get { return hoverItemTextColor; }
            set { hoverItemTextColor = value; }
        }

        public Color ItemTextColor
        {
            get { return itemTextColor; }
            set 
            {
                // Dropping the cached brush makes the next ItemTextBrush read build a new one in
                // the new color.
                itemTextBrush = null; 
                itemTextColor = value; 
            }
        }

        public Brush ItemTextBrush
        {
            get 
            {
                if (itemTextBrush == null)
                {
                    itemTextBrush = new SolidBrush(itemTextColor);
                }
                return itemTextBrush; 
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            // Setting this neither recomputes bounds nor repaints, so the selected entry only
            // expands after the next CalculateItemBounds.
            set { selectedIndex = value; }
        }

        public SuggestionOption SelectedOption
        {
            get { return selectedOption; }
            set { selectedOption = value; }
        }

        public SuggestionOption HoverOption
        {
            get { return hoverOption; }
            set { hoverOption = value; }
        }

        public SuggestionListItem SelectedItem
        {
            get
            {
                if (selectedIndex >= 0 && selectedIndex < items.Count)
                {
                    return items[selectedIndex];
                }
                return null;
            }
        }

        public SuggestionListItem HoverItem
        {
            get
            {
                if (hoverIndex >= 0 && hoverIndex < items.Count)
                {
                    return items[hoverIndex];
                }
                return null;
            }
        }

        public Font SuggestionFont
        {
            get { return suggestionFont; }
            set { suggestionFont = value; }
        }

        public Font MainFont
        {
            get { return mainFont; }
            set { mainFont = value; }
        }

        public event EventHandler ItemSelected;

        public SuggestionList()
        {
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The list is drawn as part of background painting, after the base call has filled the
            // control with BackColor.
            DrawList(e);
        }

        private void DrawList(PaintEventArgs e)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            foreach (SuggestionListItem item in items)
            {
                // Only entries whose stored bounds overlap the area being repainted are drawn, so
                // entries scrolled out of view are skipped.
                if (item.Bounds.IntersectsWith(e.ClipRectangle))
                {
                    Brush brush = ItemTextBrush;

                    if (SelectedItem == item)
                    {
                        ApplicationRenderer.DrawButtonSelection(g, item.Bounds);
                    }
                    else if (HoverItem == item)
                    {
                        ApplicationRenderer.DrawButtonHover(g, item.Bounds);
                        // A hovered entry that is not selected draws its text in
                        // HoverItemTextColor; the selected entry keeps the normal brush.
                        brush = new SolidBrush(HoverItemTextColor);
                    }

                    // Text is indented 20 pixels, with Text in MainFont on the first row and the
                    // suggestion's text one lineHeight lower.
                    Rectangle mainTextBounds = new Rectangle(20, item.Bounds.Y, item.Bounds.Width - 20, lineHeight);
                    g.DrawString(item.Text, mainFont, brush, mainTextBounds, stringFormat);

                    Rectangle suggestionTextBounds = new Rectangle(20, item.Bounds.Y + lineHeight, item.Bounds.Width - 20, lineHeight);
                    g.DrawString(item.Suggestion.Text, suggestionFont, brush, suggestionTextBounds, stringFormat);

                    if (SelectedItem == item)
                    {
                        g.DrawLine(new Pen(Color.FromArgb(100, Color.Black)), suggestionTextBounds.Left, suggestionTextBounds.Bottom, suggestionTextBounds.Right, suggestionTextBounds.Bottom);

                        // Options start below the two text rows and are indented 40 pixels, each
                        // nestedLineHeight tall and in the control's own Font. They are drawn with
                        // the same offsets CalculateItemBounds uses.
                        int optionsY = lineHeight * 2;

                        foreach (SuggestionOption option in item.Suggestion.Options)
                        {
                            Rectangle optionBounds = new Rectangle(40, item.Bounds.Y + optionsY, item.Bounds.Width - 40, nestedLineHeight);

                            if (HoverOption == option)
                            {
                                ApplicationRenderer.DrawButtonHover(g, optionBounds);
                            }
                            g.DrawString(option.Text, Font, brush, optionBounds, stringFormat);

                            optionsY += nestedLineHeight;
                        }
                    }
                }
            }

            // The border is drawn after all entries so that none of them paints over it.
            g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
        }

        private void verticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            CalculateItemBounds();

            Invalidate();
        }

        private void verticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling moves every entry, so the bounds are rebuilt from the new Value before
            // repainting.
            CalculateItemBounds();

            Invalidate();
        }

        private void SuggestionList_MouseMove(object sender, MouseEventArgs e)
        {
            SetHoverItem(e.Location);

            Invalidate();
        }

        private int GetItemIndexAt(Point pt)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Bounds.Contains(pt))
                {
                    return i;
                }
            }

            return -1;
        }

        private void SetHoverItem(Point pt)
        {
            // Hover state is rebuilt from scratch each time, so a point over no entry leaves both
            // values cleared.
            hoverIndex = -1;
            hoverOption = null;

            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Bounds.Contains(pt))
                {
                    hoverIndex = i;

                    // Only the selected entry shows options, so only its option rectangles are
                    // tested. OptionBounds[n] was added for Options[n], so the same index picks
                    // the option.
                    if (selectedIndex == i)
                    {
                        for (int n = 0; n < items[i].OptionBounds.Count; n++)
                        {
                            if (items[i].OptionBounds[n].Contains(pt))
                            {
                                hoverOption = items[i].Suggestion.Options[n];
                                return;
                            }
                        }
                    }

                    return;
                }
            }
        }

        private void SuggestionList_MouseDown(object sender, MouseEventArgs e)
        {
            // The command runs before the selection changes and uses the hover state from the last
            // mouse move.
            if (hoverOption != null)
            {
                project.Execute(hoverOption.Command);
            }

            // A click outside every entry sets -1, which collapses the expanded entry on the next
            // layout.
            selectedIndex = hoverIndex;

            OnItemSelected(new EventArgs());

            // Recomputed here because the newly selected entry grows by its options and the
            // previously selected one shrinks back to two rows.
            CalculateItemBounds();

            Invalidate();
        }

        private void CalculateItemBounds()
        {
            // Entries span the client width, minus the scroll bar's width while it is visible.
            int width = Width - (verticalScrollBar.Visible ? verticalScrollBar.Width : 0);

            // Starting at the negative scroll value shifts all content up; for example, Value 30
            // puts the first entry at y = -30.
            int y = -verticalScrollBar.Value;
            foreach (SuggestionListItem item in items)
            {
                int height = 0;
                
                item.OptionBounds.Clear();

                if (item == SelectedItem)
                {
                    // For example, with 3 options the selected entry is 25 * 2 + 20 * 3 = 110
                    // pixels tall, and its option rows start at y + 50, y + 70 and y + 90.
                    height = lineHeight * 2 + nestedLineHeight * item.Suggestion.Options.Count;

                    int optionsY = y + lineHeight * 2;
                    foreach (SuggestionOption option in item.Suggestion.Options)
                    {
                        item.OptionBounds.Add(new Rectangle(0, optionsY, width, nestedLineHeight));

                        optionsY += nestedLineHeight;
                    }
                }
                else
                {
                    height = lineHeight * 2;
                }

                item.Bounds = new Rectangle(0, y, width, height);

                y += height;
            }
        }

        private void UpdateScrollbars()
        {
            int totalHeight = 0;

            if (items.Count > 0)
            {
                // Bottom of the last entry minus top of the first gives the content height
                // whatever the scroll offset, since both are shifted by the same amount.
                totalHeight = items.Last().Bounds.Bottom - items.First().Bounds.Top;;
            }
                        
            if (totalHeight > ClientSize.Height)
            {
                verticalScrollBar.Visible = true;
                // Maximum is the content height and LargeChange the visible height, so the thumb
                // reflects the visible share of the content.
                verticalScrollBar.Maximum = totalHeight;
                verticalScrollBar.LargeChange = ClientSize.Height;
            }
            else
            {
                if (verticalScrollBar.Visible)
                {
                    verticalScrollBar.Visible = false;
                    // If Value was not already 0, resetting it fires ValueChanged, which lays the
                    // entries out again from the top.
                    verticalScrollBar.Value = 0;
                    verticalScrollBar.Maximum = 0;
                }
            }
        }

        private void SuggestionList_MouseLeave(object sender, EventArgs e)
        {
            hoverIndex = -1;

            Invalidate();
        }

        private void SuggestionList_Resize(object sender, EventArgs e)
        {
            // A resize changes the width and the visible height, so both the layout and the scroll
            // bar are redone.
            UpdateList();
        }

        public void AddItem(SuggestionListItem item)
        {
            items.Add(item);

            UpdateList();
        }

        public void ClearItems()
        {
            items.Clear();

            UpdateList();
        }

        public void RemoveItem(SuggestionListItem item)
        {
            items.Remove(item);

            UpdateList();
        }

        private void UpdateList()
        {
            // Bounds come first because UpdateScrollbars measures the content from the freshly
            // computed rectangles.
            CalculateItemBounds();
            UpdateScrollbars();

            Invalidate();
        }

        /// <summary>
        /// Raised after every mouse down, even when the click misses all entries or hits the entry
        /// that was already selected.
        /// </summary>
        public void OnItemSelected(EventArgs e)
        {
            if (ItemSelected != null)
            {
                ItemSelected(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.verticalScrollBar = new VScrollBar();
            this.SuspendLayout();
            // 
            // verticalScrollBar
            // 
            this.verticalScrollBar.Dock = DockStyle.Right;
            this.verticalScrollBar.Location = new Point(330, 0);
            this.verticalScrollBar.Name = "verticalScrollBar";
            this.verticalScrollBar.Size = new Size(17, 386);
            this.verticalScrollBar.TabIndex = 1;
            this.verticalScrollBar.Visible = false;
            this.verticalScrollBar.ValueChanged += new EventHandler(this.verticalScrollBar_ValueChanged);
            this.verticalScrollBar.Scroll += new ScrollEventHandler(this.verticalScrollBar_Scroll);
            // 
            // SuggestionList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.verticalScrollBar);
            this.DoubleBuffered = true;
            this.Name = "SuggestionList";
            this.Size = new Size(347, 386);
            this.MouseLeave += new EventHandler(this.SuggestionList_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.SuggestionList_MouseMove);
            this.MouseDown += new MouseEventHandler(this.SuggestionList_MouseDown);
            this.Resize += new EventHandler(this.SuggestionList_Resize);
            this.ResumeLayout(false);
        }
    }

    public class SuggestionListItem
    {
        private string text;
        private Rectangle bounds;
        /// <summary>
        /// Filled by the list's layout with one rectangle per option while this entry is selected,
        /// and left empty otherwise.
        /// </summary>
        private List<Rectangle> optionBounds = new List<Rectangle>();
        private Suggestion suggestion;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Set by the list's layout in its client coordinates, already shifted by the scroll
        /// position.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public List<Rectangle> OptionBounds
        {
            get { return optionBounds; }
            set { optionBounds = value; }
        }

        public Suggestion Suggestion
        {
            get { return suggestion; }
            set { suggestion = value; }
        }

        public SuggestionListItem(string text, Suggestion suggestion)
        {
            this.text = text;
            this.suggestion = suggestion;
        }
    }
}
