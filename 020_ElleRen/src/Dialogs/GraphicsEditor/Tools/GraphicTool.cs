/*
 * Base class for the editor's mouse-driven tools. It records where a drag starts and ends, selects
 * the element the concrete tool has just built, and then may switch the toolbar back to its
 * default button. Subclasses override the mouse handlers and call the base first, so startPosition
 * and endPosition are current. They expose the element under construction through ActiveElement,
 * which the base MouseUp reads before the subclass clears it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.CustomGraphics;
using System.Drawing;
using GarreTix.Controls.GraphicsEditor;
using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public abstract class GraphicTool
	{
		#region Variables

		/// <summary>
		/// Set on each press and on each move with no button held; subclasses compute bounds
		/// relative to it.
		/// </summary>
		protected Point startPosition;
		protected Point endPosition;

		private ExpanderToolbar toolbar;
		private bool allowTemporaryTools;
		/// <summary>
		/// When true, TryUseDefaultTool leaves this tool selected after each release.
		/// </summary>
		private bool isLocked;

		private GraphicsEditor editor;

		#endregion

		#region Properties

		public abstract GraphicElement ActiveElement
		{
			get;
		}

		public bool AllowTemporaryTools
		{
			get { return allowTemporaryTools; }
			set { allowTemporaryTools = value; }
		}

		public GraphicsEditor Editor
		{
			get { return editor; }
			set { editor = value; }
		}

		public bool IsLocked
		{
			get { return isLocked; }
			set { isLocked = value; }
		}

		public ExpanderToolbar Toolbar
		{
			get { return toolbar; }
			set { toolbar = value; }
		}

		#endregion

		#region Constructors

		public GraphicTool(GraphicsEditor editor)
		{
			this.editor = editor;
		}

		#endregion

		#region Methods

		public virtual void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			startPosition = e.Location;
		}

		public virtual void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			// Hover moves with no button held keep both points on the pointer, so a drag never
			// starts from a stale spot; e.g. hovering at (5,5) sets both to (5,5).
			if (e.Button == MouseButtons.None)
			{
				startPosition = e.Location;
				endPosition = e.Location;
				return;
			}

			endPosition = e.Location;
		}

		public virtual void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			endPosition = e.Location;
			// Subclasses call this before clearing their element, so the shape just drawn is
			// selected and made active; SelectionTool returns null and skips this.
			if (ActiveElement != null)
			{
				editor.Select(ActiveElement);
				editor.ActiveElement = ActiveElement;
			}

			// Runs on every release, so unless the tool is locked or has no toolbar, the toolbar
			// falls back to its default button after one use.
			TryUseDefaultTool();
		}

		protected void TryUseDefaultTool()
		{
			if (!isLocked && toolbar != null)
				toolbar.SelectDefaultButton();
		}

		public virtual void MouseWheel(GraphicsEditorMouseEventArgs e)
		{
		}

		/// <summary>
		/// No grips by default; SelectionTool overrides this to show the active element's grips.
		/// </summary>
		public virtual List<GripDefinition> GetGrips()
		{
			return new List<GripDefinition>();
		}

		#endregion
	}
}
