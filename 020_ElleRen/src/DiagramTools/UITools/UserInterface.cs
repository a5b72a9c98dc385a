/*
 * Each class is a diagram tool for one kind of user-interface element, and all seven follow one
 * pattern. A tool builds a new model object, named by the project's GetDefaultName with the
 * element type and an empty string. It wraps that object in a concrete diagram item created from
 * RectangleF.Empty. Two overrides report the model type and the concrete type the tool produces.
 * The UIObjectTool base decides when CreateNewUIObject runs; the tools differ only in the types
 * they name.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UserInterface;


namespace ElleRen.DiagramTools.UITools
{
    public class UIProgressBarTool: UIObjectTool 
    {
        public UIProgressBarTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// The hard cast to ConcreteUIObject throws InvalidCastException if GetConcreteItem returns
        /// anything else. The new item starts from empty bounds, and no size is set here.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UIProgressBar(Control.Project, Control.Project.GetDefaultName(typeof(UIProgressBar),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        /// <summary>
        /// This pair must match CreateNewUIObject. GetConcreteElementType names the class that
        /// method is expected to return, and GetElementType names the model class it constructs.
        /// </summary>
        public override Type GetConcreteElementType() { return typeof(ConcreteProgressBar); }
        public override Type GetElementType() { return typeof(UIProgressBar); }
    }
    
    public class UIRadioButtonTool: UIObjectTool 
    {
        public UIRadioButtonTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// Same steps as the progress bar tool: a default name from the model type, then a concrete
        /// item from empty bounds.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UIRadioButton(Control.Project, Control.Project.GetDefaultName(typeof(UIRadioButton),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteRadioButton); }
        public override Type GetElementType() { return typeof(UIRadioButton); }
    }

    public class UIScrollBarTool: UIObjectTool 
    {
        public UIScrollBarTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// The scroll bar is created with the same empty-string second argument to GetDefaultName
        /// and the same empty rectangle.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UIScrollBar(Control.Project, Control.Project.GetDefaultName(typeof(UIScrollBar),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteScrollBar); }
        public override Type GetElementType() { return typeof(UIScrollBar); }
    }
    
    public class UITabControlTool: UIObjectTool 
    {
        public UITabControlTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// A tab control is created like the other elements; this tool adds no tabs or nested
        /// items.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UITabControl(Control.Project, Control.Project.GetDefaultName(typeof(UITabControl),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteTabControl); }
        public override Type GetElementType() { return typeof(UITabControl); }
    }

    public class UITextBoxTool: UIObjectTool 
    {
        public UITextBoxTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// Only the model and concrete types differ from the tools above.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UITextBox(Control.Project, Control.Project.GetDefaultName(typeof(UITextBox),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteTextBox); }
        public override Type GetElementType() { return typeof(UITextBox); }
    }

    public class UITrackBarTool: UIObjectTool 
    {
        public UITrackBarTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// Built like the other tools; the casts fail at run time if the model class yields a
        /// different concrete type.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UITrackBar(Control.Project, Control.Project.GetDefaultName(typeof(UITrackBar),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteTrackBar); }
        public override Type GetElementType() { return typeof(UITrackBar); }
    }

    public class UIWindowTool: UIObjectTool 
    {
        public UIWindowTool(SimDiagramControl control) : 
                base(control) { }
        /// <summary>
        /// The window follows the same pattern, with no size or content added beyond what
        /// GetConcreteItem supplies.
        /// </summary>
        protected override ConcreteUIObject CreateNewUIObject() { 
            return (ConcreteUIObject)new UIWindow(Control.Project, Control.Project.GetDefaultName(typeof(UIWindow),""))
                .GetConcreteItem(System.Drawing.RectangleF.Empty);
        }
        public override Type GetConcreteElementType() { return typeof(ConcreteWindow); }
        public override Type GetElementType() { return typeof(UIWindow); }
    }
}
