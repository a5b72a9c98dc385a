/*
 * Places every non-relation element in rows from the origin, with 10-unit gaps. A row wraps once
 * the running x passes 800, and each row is as tall as its tallest item, with a minimum of 10.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Core.Layouts {

	public class RowLayoutMaker: LayoutMaker {
		protected override void Layout() {
			float _x=0;
			float _y=0;
			float _intvX=10;
			float _intvY=10;
			float _limit=800;
			float _height=10;

			List<IConcreteDiagramElement> _items=elements.Where(itm => !(itm is ConcreteRelation)).ToList();
			
			foreach (IConcreteDiagramElement _item in _items) {
				_item.Bounds=new RectangleF(_x, _y, _item.Bounds.Width, _item.Bounds.Height);
				_height=System.Math.Max(_height, _item.Bounds.Height);
				_x+=_item.Bounds.Width+_intvX;
				// The wrap check comes after an item is placed, so a row can run past 800. With
				// widths of 300, the third item starts at 620 and ends at 920 before the wrap.
				if (_x>_limit) {
					_y+=_height+_intvY;
					_height=10;
					_x=0;
				}
			}
		}
	}
}
