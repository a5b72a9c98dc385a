/*
 * Resizes a group of items to fit their text while keeping each item's position. Execute first
 * lets the base command record a memento, so the inherited Undo and Redo swap the old and new
 * bounds. Text is measured in 10-point Arial on a throwaway 1×1 bitmap. Width is the largest of 60
 * and the measured name, attribute and operation widths. Height is 15, plus 20 for the name row,
 * plus 20 per stereotype, attribute and operation. A class with 1 stereotype, 2 attributes and 3
 * operations gets 15 + 20 + 20 + 40 + 60 = 155.
 */
using System.Collections.Generic;
using ElleRen.DiagramItems.UmlObjects;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Commands.CommandCategories;

namespace ElleRen.Commands
{
    public class AutoSizeCommand : MementoGroupCommand<ConcreteDiagramItem>, IBoundsCommand
    {
        public AutoSizeCommand(List<ConcreteDiagramItem> items)
            : base(new DiagramItemGroup<ConcreteDiagramItem>(items))
        {
       
        }

        public override Command Execute()
        {      
           
            base.Execute();

            Font font = new Font("Arial", 10, FontStyle.Regular);
            Image memImage = new Bitmap(1, 1);

            Graphics graph;
            graph = Graphics.FromImage(memImage);



            foreach (ConcreteDiagramItem item in Items.Items)
            {

                int width = 60;
                int widthPro = 0;
                int height = 15;
                
                // The 250-pixel layout width makes long text be measured as wrapped within that
                // width rather than on one line.
                SizeF nameSize = graph.MeasureString(item.Name, font, 250);
                widthPro = (int)nameSize.Width;

                if (widthPro > width){
                    width = widthPro;
                }

                height = height + 20;
                
               
                
                // Items other than UmlClass keep the name-only size of 35 in height.
                if (item.DiagramItem is UmlClass) {
                    UmlClass umlClass = (UmlClass)item.DiagramItem;
                    
                    height = height + umlClass.Stereotypes.Count * 20;


                    foreach (UmlAttribute umlAt in umlClass.Attributes)
                    {
                        
                        SizeF attrSize = graph.MeasureString(umlAt.ToString(), font, 250);
                        widthPro = (int)attrSize.Width;

                        if (widthPro > width)
                        {
                            width = widthPro;
                        }
                       
                        height = height + 20;
                    }

                    foreach (UmlOperation umlOp in umlClass.Operations)
                    {
                        widthPro = (int)graph.MeasureString(umlOp.ToString(), font, 250).Width;

                        if (widthPro > width){
                             width = widthPro;
                        }
                        height = height + 20;
                    }

                    

                }

                item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, width, height);

            }
           

            return this;
        }

        public override string ToString()
        {
            return "Auto Size";
        }
    }
}
