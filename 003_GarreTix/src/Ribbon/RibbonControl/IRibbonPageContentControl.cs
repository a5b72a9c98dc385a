/*
 * A component tied to a RibbonBar through Owner, which the designer does not serialize;
 * UpdateContent refreshes it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarreTix.Ribbon.RibbonControl
{
	public interface IRibbonPageContentControl : IComponent, IDisposable
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		RibbonBar Owner { get; set; }	
	
		void UpdateContent();	
	}
}
