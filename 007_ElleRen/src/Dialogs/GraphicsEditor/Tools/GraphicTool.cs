/*
 * Base for the drawing tools, which are driven through these mouse handlers; every subclass here
 * calls the base handler first so that startPosition holds the press point before it is used as a
 * drag anchor. On release the base selects whatever ActiveElement the subclass still reports and
 * makes it the editor's active element. Unless the tool is locked, it then returns the toolbar to
 * its default button, so a tool normally draws one element at a time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramRendering.Grips;
using GarreTix.Controls.ExpanderToolbar;

namespace ElleRen.Dialogs.GraphicsEditor.Tools
{
	public abstract class GraphicTool
	{
		protected Point startPosition;
		protected Point endPosition;

		private bool allowTemporaryTools = false;
		public bool AllowTemporaryTools
		{
			get { return allowTemporaryTools; }
			set { allowTemporaryTools = value; }
		}

		private GraphicsEditor editor;
		public GraphicsEditor Editor
		{
			get { return editor; }
			set { editor = value; }
		}

		private bool isLocked = false;
		public bool IsLocked
		{
			get { return isLocked; }
			set { isLocked = value; }
		}
		
		private ExpanderToolbar toolbar;
		public ExpanderToolbar Toolbar
		{
			get { return toolbar; }
			set { toolbar = value; }
		}

		public abstract GraphicElement ActiveElement
		{
			get;
		}

		public GraphicTool(GraphicsEditor editor)
		{
			this.editor = editor;
		}

		public virtual void MouseDown(GraphicsEditorMouseEventArgs e)
		{
			startPosition = e.Location;
		}
		public virtual void MouseMove(GraphicsEditorMouseEventArgs e)
		{
			// With no button down, the start point follows the cursor, so startPosition stays
			// fixed only while a button is held after a press.
			if (e.Button == MouseButtons.None)
			{
				startPosition = e.Location;
				endPosition = e.Location;
			}
			else
				endPosition = e.Location;
		}
		public virtual void MouseUp(GraphicsEditorMouseEventArgs e)
		{
			endPosition = e.Location;
			if (ActiveElement != null)
			{
				editor.Select(ActiveElement);
				editor.ActiveElement = ActiveElement;
			}
			TryUseDefaultTool();
		}

		/// <summary>
		/// Without a toolbar nothing happens, and IsLocked keeps the current tool selected.
		/// </summary>
		protected void TryUseDefaultTool()
		{
			if (!isLocked && toolbar != null)
				toolbar.SelectDefaultButton();
		}

		public virtual void MouseWheel(GraphicsEditorMouseEventArgs e)
		{
		}
		/// <summary>
		/// Tools without handles return an empty list rather than null.
		/// </summary>
		public virtual List<GripDefinition> GetGrips()
		{
			return new List<GripDefinition>();
		}
	}
}
