/*
 * Stands in for a diagram editor window without creating one: it satisfies IMainFormChild and
 * IThumbnailForm with stored properties, a zero Handle and no-op activation, title and color
 * hooks, so the main form can list and preview a diagram cheaply. When a real window is needed,
 * GetOrCreateForm opens an editor for the same diagram and puts it in this placeholder's slot in
 * the parent's Children list and its tab. Close removes the placeholder from that list and raises
 * FormClosed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Exporting.Images;
using ElleRen.Controls.TabSwitch;

namespace ElleRen.Forms
{
    public class DiagramMainFormChildPlaceholder : IMainFormChild, IThumbnailForm
    {
        #region Wrapper specific

        private Image thumbnail;
        private readonly Diagram diagram;

        public System.Windows.Forms.Panel OwningTabContainer { get; set; }

        #endregion Wrapper specific


        #region IMainFormChild members

        public bool IsDisposed { get; set; }
        public MainForm MdiParent { get; set; }
        public IntPtr Handle => IntPtr.Zero;

        #endregion IMainFormChild members

        #region Abstraction members

        public string Text { get; set; }
        public Icon Icon { get; set; }
        public System.Drawing.Rectangle ClientRectangle { get; set; }
        public int Height { get; set; }
        public Size MaximumSize { get; set; }
        public Size MinimumSize { get; set; }
        public Size ClientSize { get; set; }
        public Size Size { get; set;}
        public int Width { get; set; }

        public event FormClosedEventHandler FormClosed;
        public event FormClosingEventHandler FormClosing;

        /// <summary>
        /// Raises FormClosed only when a handler is attached, so closing a placeholder nobody
        /// listens to does not throw.
        /// </summary>
        protected void OnFormClosed(FormClosedEventArgs e)
        {
            if (FormClosed != null) FormClosed(this, e);
        }

        #endregion Abstraction members

        public Diagram Diagram => diagram;

        /// <summary>
        /// Explicit interface member that exposes the MainForm-typed parent as a plain Form for
        /// IMainFormChild callers.
        /// </summary>
        System.Windows.Forms.Form IMainFormChild.MdiParent => MdiParent;

        #region Constructor

        public DiagramMainFormChildPlaceholder(MainForm parentForm, Diagram diagram)
        {
            MdiParent = parentForm;
            this.diagram = diagram;
            this.Text = this.diagram.Name;
        }

        #endregion Constructor

        public void Activate()
        {
            //Вызов не требуется.
        }

        /// <summary>
        /// The placeholder is marked disposed and hidden before it leaves MdiParent.Children, and
        /// FormClosed is raised last with UserClosing as the reason, so handlers see it already
        /// gone from the list.
        /// </summary>
        public void Close()
        {
            IsDisposed = true;
            this.Visible = false;
            MdiParent.Children.Remove(this);
            OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
        }

        /// <summary>
        /// Each call opens a new editor window for the diagram and swaps it in. Removing the child
        /// before inserting or adding it keeps it in the list once, whatever
        /// OpenNewWindowForDiagram did with it. If the placeholder sat at index 2, the editor ends
        /// up at index 2; if it was not in the list (index -1), the editor is moved to the end.
        /// </summary>
        public IMainFormChild GetOrCreateForm()
        {
            int index = MdiParent.Children.IndexOf(this);

            MainFormChild child = MdiParent.OpenNewWindowForDiagram(diagram);
            if (index != -1)
            {
                MdiParent.Children.Remove(this);
                MdiParent.Children.Remove(child);
                MdiParent.Children.Insert(index, child);
            }
            else
            {
                MdiParent.Children.Remove(child);
                MdiParent.Children.Add(child);
            }

            MdiParent.ReplaceWindowTab(this, child);

            return child;
        }

        /// <summary>
        /// An FMEA diagram matches only FmeaEditorForm; any other diagram matches only EditorForm,
        /// so the placeholder reports the form type it would become.
        /// </summary>
        public bool IsOfType(Type formType)
        {
            if (diagram is FmeaDiagram)
                return formType == typeof(FmeaEditorForm);
            else
                return formType == typeof(EditorForm);
        }

        public void NotifyApplicationColorsChanged()
        {
            //Уведомление не требуется в этой реализации.
        }

        public void UpdateFormTitle()
        {
            //Отображение заголовка не требуется в этой реализации.
        }

        /// <summary>
        /// Renders once at 260 by 195 pixels using the parent's DPI, then returns the cached image
        /// on later calls, so edits after the first call do not change it.
        /// </summary>
        public Image GetThumbnail()
        {
            if (this.thumbnail == null)
                this.thumbnail = BitmapDiagramExporter.GetThumbnail(diagram, new Size(260, 195), this.MdiParent.DeviceDpi, RelationshipRenderingOrder.HierarchicalTop);
            return this.thumbnail;
        }


        public bool MaintainAspectRatio()
        {
            //Это диаграмма.
            return true;
        }
        public Boolean Visible { get; set; } = true;
    }
}
