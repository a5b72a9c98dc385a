/*
 * Content hosted in an EnhancedDropDownControl: it holds its button and its drop-down Owner, lays
 * itself out on request and selects a given result. Neither link is serialized by the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IDropDownPanel : IComponent, IDisposable
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		RibbonDropDownButton Button { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		EnhancedDropDownControl Owner { get; set; }

		void DoLayout();
		void SelectResult(object result);

		/// <summary>
		/// Drop-down size. If null, the control height is calculated 
		/// </summary>
		Size? DropDownPreferredSize { get; }		
	}
}
