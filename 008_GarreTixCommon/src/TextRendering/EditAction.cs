/*
 * Bundles what an edit on a text object needs: the object being edited, its rendered text cache,
 * the formatted text, the bounds, a background colour that starts as white and an optional nested
 * selection. GetNewEditAction hands the stored rendering and a navigation request back to the
 * edited object, which builds the next EditAction, so one action leads to the next.
 */
using System.Drawing;
using GarreTix;

namespace GarreTix.Common.TextRendering
{
	public class EditAction
	{
                private Rectangle bounds;
                private FormattedText text;
                private Color backgroundColor = Color.White;
                private ITextObject editedObject;
                private RenderedTextCache rendering;
                private NestedSelection nestedSelection;

		#region Public Properties

		public Rectangle Bounds
		{
			get
			{
				return bounds;
			}
			set
			{
				bounds = value;
			}
		}

		public FormattedText Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public Color BackgroundColor
		{
			get
			{
		
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;
			}
		}
		
		public ITextObject EditedObject
		{
			get
			{
				return editedObject;
			}
			set
			{
				editedObject = value;
			}
		}

		public RenderedTextCache Rendering
		{
			get
			{
				return rendering;
			}
			set
			{
				rendering = value;
			}
		}

		public NestedSelection NestedSelection
		{
			get
			{
				return nestedSelection;
			}
			set
			{
				nestedSelection = value;
			}
		}


		#endregion

		#region Constructors

		public EditAction(ITextObject editedObject, RenderedTextCache rendering, FormattedText text, Rectangle bounds)
		{
			this.editedObject = editedObject;
			this.rendering = rendering;
			this.text = text;
			this.bounds = bounds;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Needs a non-null edited object; the result comes entirely from that object's
		/// GetNewEditAction.
		/// </summary>
		public EditAction GetNewEditAction(EditActionNavigation navigation)
		{
			return editedObject.GetNewEditAction(rendering, navigation);
		}

		#endregion
	}
}
