/*
 * Rebuilds a docking layout from an XML file in the Layout/Forms/Sides shape. The manager is reset
 * first. Each saved floating form is then recreated, registered and shown, owned by the manager's
 * parent form. After that, each side gets its size, containers, places and auto-hidden panels.
 * Panels are never created here: every saved ID is looked up among the panels the manager already
 * holds, so those must be registered before loading. Saved bounds and sizes are passed through
 * ApplicationRenderer.Scale against a control before use, and the header is refreshed at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;

namespace DockablePanel.Controls.DockablePanel
{
    public class DockingConfigurationReader
    {
        private DockingManager manager;

        public DockingConfigurationReader(DockingManager manager)
        {
            this.manager = manager;
        }

        public void ReadAndSet(string filename)
        {
            manager.Reset();

            XDocument doc = XDocument.Load(filename);
            if (doc != null)
            {
                XElement root = doc.Root;

                // If the root is missing or not named Layout, nothing is restored, but the manager
                // is still reset and the header is still updated.
                if (root != null && root.Name == "Layout")
                {
                    XElement formsElem = root.Element("Forms");
                    if (formsElem != null)
                        foreach (XElement formElem in formsElem.Elements("Form"))
                        {
                            FloatingForm form = ReadAndCreateForm(formElem);
                            manager.RegisterFloatingForm(form);

                            form.Show(manager.ParentForm);
                        }

                    XElement sidesElem = root.Element("Sides");
                    if (sidesElem != null)
                    {
                        foreach (XElement sideElem in sidesElem.Elements("Side"))
                        {
                            DockingSide side = ReadAndSetSide(sideElem);
                        }
                    }
                }
            }
            manager.UpdateHeader();
        }

        private DockingSide ReadAndSetSide(XElement sideElem)
        {
            // A side element with no Type attribute maps to the left side.
            DockingSide side = manager.GetSide(GetDock(sideElem.Attribute("Type")));

            // The parsed size is clamped to at least 1 before scaling. For example, "0" or a
            // missing attribute gives 1, while "250" gives 250, which is then scaled against the
            // side.
            int size = ApplicationRenderer.Scale(Math.Max(Parsers.ParseIntInvariant(XmlUtils.GetValue(sideElem.Attribute("Size")), 0), 1), side);

            side.IsCollapsed = false;
            side.NormalWidth = size;

            XElement containersElem = sideElem.Element("Containers");
            if (containersElem != null)
                foreach (XElement containerElem in containersElem.Elements("Container"))
                {
                    DockingContainer container = ReadContainer(side.Dock, containerElem);
                    // Containers that end up with no places are not added to the side.
                    if (container.Places.Count > 0)
                        side.AddContainer(container);
                }

            XElement autoHideElem = sideElem.Element("AutoHiddenPanels");
            if (autoHideElem != null)
                foreach (XElement panelElem in autoHideElem.Elements("Panel"))
                {
                    DockingWrappedPanel panel = ReadPanel(panelElem);
                    side.AddToAutoHidenStack(panel);
                }

            // After the containers and auto-hidden panels are added, the width is set to the saved
            // size again and the containers are updated to match.
            side.IsMain = XmlUtils.GetBooleanValue(sideElem.Attribute("IsMain"), false);
            side.NormalWidth = size;

            side.Width = size;
            side.UpdateContainers();

            return side;
        }

        private DockingContainer ReadContainer(DockStyle dockStyle, XElement containerElem)
        {
            DockingContainer container = new DockingContainer();
            container.Dock = dockStyle;
            // The Bounds element must exist, because its Value is read directly; the rectangle is
            // scaled against the new container.
            container.Bounds = ApplicationRenderer.Scale(Rectangle.Round(XmlUtils.RectangleFromString(containerElem.Element("Bounds").Value)), container);

            XElement placesElem = containerElem.Element("Places");
            if (placesElem != null)
                foreach (XElement placeElem in placesElem.Elements("Place"))
                {
                    DockingPlace place = ReadPlace(placeElem, container);
                    // Places whose Panels list is empty are not added to the container.
                    if (place.Panels.Count > 0)
                        container.AddPlace(place);
                }

            return container;
        }

        /// <summary>
        /// parentControl is either the container being built or the temporary form in
        /// ReadAndCreateForm, and the place bounds are scaled against it.
        /// </summary>
        private DockingPlace ReadPlace(XElement placeElem, Control parentControl)
        {
            DockingPlace place = new DockingPlace();

            place.Bounds = Rectangle.Round(XmlUtils.RectangleFromString(placeElem.Element("Bounds").Value));
            place.Bounds = ApplicationRenderer.Scale(place.Bounds, parentControl);

            // A missing RelativeHeight becomes 0; State must be the name of a DockingPlaceState
            // member, or Enum.Parse throws.
            place.RelativeHeight = Parsers.ParseDoubleInvariant(XmlUtils.GetValue(placeElem.Element("RelativeHeight")), 0d);
            place.PlaceState = (DockingPlaceState)Enum.Parse(typeof(DockingPlaceState), placeElem.Element("State").Value);

            XElement panelsElem = placeElem.Element("Panels");
            if (panelsElem != null)
                foreach (XElement panelElem in panelsElem.Elements("Panel"))
                {
                    DockingWrappedPanel panel = ReadPanel(panelElem);
                    place.AddPanel(panel);
                }

            return place;
        }

        private DockingWrappedPanel ReadPanel(XElement panelElem)
        {
            String id = panelElem.Attribute("ID").Value;
            PanelMode mode = (PanelMode)Enum.Parse(typeof(PanelMode), panelElem.Attribute("Mode").Value);

            // Returns null when no registered panel has this ID. Full calls SwitchToFull, Compact
            // attempts a switch, and any other mode leaves the current mode unchanged.
            DockingWrappedPanel panel = manager.GetPanelByID(id);

            if (panel != null)
            {
                if (mode == PanelMode.Full)
                    panel.SwitchToFull();
                else if (mode == PanelMode.Compact)
                    panel.TryToSwitchToCompact();

                panel.IsPinned = XmlUtils.GetBooleanValue(panelElem.Attribute("IsPinned"), false);
            }

            return panel;
        }

        private DockStyle GetDock(XAttribute xAttribute)
        {
            if (xAttribute == null) return DockStyle.Left;

            return (DockStyle)Enum.Parse(typeof(DockStyle), xAttribute.Value);
        }

        /// <summary>
        /// The saved location is used as written, and only the size is scaled.
        /// </summary>
        private FloatingForm ReadAndCreateForm(XElement formElem)
        {
            Rectangle bounds = Rectangle.Round(XmlUtils.RectangleFromString(formElem.Element("Bounds").Value));

            // A 1x1 borderless form is shown at the saved location, so the size and the place
            // bounds are scaled against a control at that spot. It is closed and disposed before
            // the real FloatingForm is built.
            using (Form tempForm = new Form())
            {
                tempForm.FormBorderStyle = FormBorderStyle.None;
                tempForm.Size = new Size(1, 1);
                tempForm.Location = bounds.Location;
                tempForm.Show();

                bounds.Size = ApplicationRenderer.Scale(bounds.Size, tempForm);
                DockingPlace place = ReadPlace(formElem.Element("Place"), tempForm);

                tempForm.Close();

                FloatingForm form = new FloatingForm(manager, place, bounds);
                return form;
            }
        }
    }
}
