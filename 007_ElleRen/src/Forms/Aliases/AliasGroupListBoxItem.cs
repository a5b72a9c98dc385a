using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Resources;

namespace ElleRen.Forms.Aliases;

	/// <summary>
	/// List item representing an alias group.
	/// </summary>
	public class AliasGroupListBoxItem : IconListItem
	{
		/// <summary>
		/// Shared by every item; IsDisposableIcon returns false so this one image is never disposed
		/// by an item.
		/// </summary>
		private static Image documentIcon = Resources.Properties.Resources.DocumentPart32;
		private string name;
		private AliasGroup item;
		private string text;

		/// <summary>
		/// Whether this alias group is active.
		/// </summary>
		public bool IsActive { get;set; }

		/// <summary>
		/// The name of the item.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// The associated alias group.
		/// </summary>
		public AliasGroup Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}

		public override string Text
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

		/// <summary>
		/// Constructs the item.
		/// </summary>
		public AliasGroupListBoxItem(AliasGroup aliasGroup)
		{
			item = aliasGroup;
			// A null group stands for the default-names entry; Name then stays null and the caller
			// sets Text itself.
			if (aliasGroup != null)
				name = aliasGroup.Name;
			// Text starts equal to Name and may later be replaced (for example by adding an active
			// suffix) while Name keeps the bare group name.
			Text = name;
		}
		
		protected override Image GetIcon(float zoom)
		{
			return documentIcon;
		}

		/// <summary>
		/// Computes whether the icon is disposable or not.  Since we use a static icon resource, this
		/// needs to always return false.
		/// </summary>
		/// <returns>False always.</returns>
		protected override bool IsDisposableIcon()
		{
			//Our icon here is special as we never dispose and renew it as it's static.
			return false;
		}

		/// <summary>
		/// Draws the text in the item..
		/// </summary>
		public override void DrawText(Graphics g, bool isHover,
			bool isSelected, RectangleF bounds)
		{
			Font font = Owner.Font;
			// The active group is drawn in bold, on top of any suffix already placed in Text.
			if (IsActive)
			{
				font = new Font(font, FontStyle.Bold);
			}
			if (isSelected)
			{
				g.DrawString(Text, font, new SolidBrush(
					ApplicationRenderer.BasicStyle.ListSelectionForeColor),
					bounds, defaultStringFormat);
			}
			else
			{
				g.DrawString(Text, font,
					new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor),
					bounds, defaultStringFormat);
			}
		}
	}
