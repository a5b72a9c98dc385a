using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElleRen.Controls.ExpandablePanel
{
    /// <summary>
    /// Design-time support for ExpandablePanel; it registers added containers with the host so
    /// their children can be designed.
    /// </summary>
    public class ExpandablePanelDesigner : ControlDesigner
    {
        #region Constants and Fields

        /// <summary>
        /// The left button double click message.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;

        /// <summary>
        /// The left button down message.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// The verbs.
        /// </summary>
        private DesignerVerbCollection verbs;

        private ExpandablePanel expandablePanel;

        #endregion

        #region Public Methods

        public ExpandablePanelDesigner()
        {
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        /// <param name="component">
        /// The component.
        /// </param>
        public override void Initialize(IComponent component)
        {
            this.expandablePanel = component as ExpandablePanel;
            // A wrong component type is reported, and initialization stops before the base
            // designer is set up.
            if (this.expandablePanel == null)
            {
                DisplayError(
                     new ArgumentException(
                        "Tried to use the ExpandablePanel with a class that does not inherit from ExpandablePanel.",
                        "component"));
                return;
            }

            base.Initialize(component);

            // Add changed event handlers.
            IComponentChangeService service =
                (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            if (service != null)
            {
                service.ComponentRemoved += ComponentRemoved;
            }

            // The handler is attached per designer instance, so every container added later is
            // picked up.
            expandablePanel.ControlAdded += expandablePanel_ControlAdded;
        }

        void expandablePanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // Adding the container to the host's component container makes it a designable,
            // serializable component. This assumes the IDesignerHost service is available.
            if (e.Control is ExpandablePanelContainer)
            {
                (this.GetService(typeof(IDesignerHost)) as IDesignerHost).Container.Add(e.Control);
            }
        }

        /// <summary>
        /// Gets Verbs.
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Created lazily and kept empty, so the panel offers no designer verbs.
                if (this.verbs == null)
                {
                    this.verbs = new DesignerVerbCollection();
                }

                return this.verbs;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes the message on to the base designer.
        /// </summary>
        /// <param name="m">
        /// message
        /// </param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // if the panel is not yet up and running just forward the m
                if (this.expandablePanel.Created
                    && m.HWnd == this.expandablePanel.Handle)
                {
                    switch (m.Msg)
                    {
                        case WM_LBUTTONDOWN:
                            break;
                        case WM_LBUTTONDBLCLK:
                            break;
                    }
                }
            }
            finally
            {
                // The message is always forwarded, in the finally block, even if the checks above
                // throw.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// This does nothing since we don't want the control to respond to double click.
        /// </summary>
        public override void DoDefaultAction()
        {
        }

        /// <summary>
        /// The component removed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ComponentRemoved(object sender, ComponentEventArgs e)
        {
        }

        #endregion
    }
}
