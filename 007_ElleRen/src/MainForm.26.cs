/*
 * Builds the circuit-diagram section of the main form's toolbox as an expandable group of buttons.
 * One method creates the group and sets its title from the localizer. It then makes one
 * AddToolButton call per circuit symbol, passing a localized label, an SVG icon read from embedded
 * resource bytes, the matching tool object from CircuitToolCatalog, and a keyboard key or
 * Keys.None. The group is returned without being attached anywhere here, so the caller decides
 * where it is shown. The calls run top to bottom, so moving a line changes the order in which
 * tools reach AddToolButton.
 */
using System.Windows.Forms;

using GarreTix.Controls.ExpanderToolbar;
using GarreTix.Localization;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

namespace ElleRen
{
    public partial class MainForm
    {
        /// <summary>
        /// Nothing here caches the result, so each call builds a new ExpanderGroup and fills it
        /// with its own run of AddToolButton calls, with new SvgIcon objects made from the resource
        /// bytes.
        /// </summary>
        private ExpanderGroup GetCircuitDiagramToolGroup()
        {
            // "CircuitDiagram" is used twice: as the group's constructor argument and as the last
            // key of the title lookup. Renaming it in one place does not rename it in the other.
            // The SmallWithText style is set in this initializer, before any button is added.
            var circuitGroup = new ExpanderGroup("CircuitDiagram")
            {
                Title = Localizer.Instance.GetLocalized(LocalizedFormName, "Toolbox", "CircuitDiagram"),
                Style = ButtonListStyle.SmallWithText
            };

            // The specialized localizer is created with the same form name and "Toolbox" section
            // as the title lookup above. Each button call below therefore passes only its English
            // text as the key, and a translation for a new tool belongs under that same section.
            var loc = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Toolbox");
            // Every call has the same argument shape: group, label, icon, catalog tool, key. The
            // Wire tool takes its icon from the Flow resource rather than a Circuit-prefixed one.
            AddToolButton(circuitGroup, loc.Get("Wire", true), SvgIcon.FromBytes(Resources.Properties.Resources.Flow), CircuitToolCatalog.WireTool, Keys.W);
            AddToolButton(circuitGroup, loc.Get("Inductor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitInductor), CircuitToolCatalog.InductorTool, Keys.I);
            // Keys.A is passed here and again for the Ammeter. Other letters are also passed
            // twice: G goes to Nand Gate and Galvanometer, O to Or Gate and Ohmmeter, N to Nor
            // Gate and Not Gate, V to AC Voltage Source and Voltmeter, and S to Oscilloscope and
            // Solar Cell.
            AddToolButton(circuitGroup, loc.Get("And Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitAndGate), CircuitToolCatalog.AndGateTool, Keys.A);
            AddToolButton(circuitGroup, loc.Get("Nand Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitNandGate), CircuitToolCatalog.NandGateTool, Keys.G);
            AddToolButton(circuitGroup, loc.Get("Or Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitOrGate), CircuitToolCatalog.OrGateTool, Keys.O);
            AddToolButton(circuitGroup, loc.Get("Nor Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitNorGate), CircuitToolCatalog.NorGateTool, Keys.N);
            AddToolButton(circuitGroup, loc.Get("Xor Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitXorGate), CircuitToolCatalog.XorGateTool, Keys.X);
            // Keys.None is the WinForms value for no key. Passing it means no shortcut letter is
            // handed to AddToolButton for this tool.
            AddToolButton(circuitGroup, loc.Get("Xnor Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitXnorGate), CircuitToolCatalog.XnorGateTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Diode", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitDiode), CircuitToolCatalog.DiodeTool, Keys.D);
            AddToolButton(circuitGroup, loc.Get("Not Gate", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitNotGate), CircuitToolCatalog.NotGateTool, Keys.N);
            AddToolButton(circuitGroup, loc.Get("Buffer", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitBuffer), CircuitToolCatalog.BufferTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Resistor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitResistor), CircuitToolCatalog.ResistorTool, Keys.R);
            AddToolButton(circuitGroup, loc.Get("AC Voltage Source", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitACVoltageSource), CircuitToolCatalog.ACVoltageSourceTool, Keys.V);
            AddToolButton(circuitGroup, loc.Get("DC Voltage Source", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitDCVoltageSource), CircuitToolCatalog.DCVoltageSourceTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Controlled DC Voltage Source", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitControlledDCVoltageSource), CircuitToolCatalog.ControlledDCVoltageSourceTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Current Source", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitCurrentSource), CircuitToolCatalog.CurrentSourceTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Controlled Current Source", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitControlledCurrentSource), CircuitToolCatalog.ControlledCurrentSourceTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Bridge Rectifier", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitBridgeRectifier), CircuitToolCatalog.BridgeRectifierTool, Keys.None);
            // The Battery label is paired with the CircuitCell resource, so the icon's resource
            // name does not match the label.
            AddToolButton(circuitGroup, loc.Get("Battery", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitCell), CircuitToolCatalog.BatteryTool, Keys.B);
            AddToolButton(circuitGroup, loc.Get("Capacitor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitCapacitor), CircuitToolCatalog.CapacitorTool, Keys.C);
            AddToolButton(circuitGroup, loc.Get("Voltmeter", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitVoltmeter), CircuitToolCatalog.VoltmeterTool, Keys.V);
            AddToolButton(circuitGroup, loc.Get("Ammeter", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitAmtermeter), CircuitToolCatalog.AmmeterTool, Keys.A);
            AddToolButton(circuitGroup, loc.Get("Galvanometer", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitGalvanometer), CircuitToolCatalog.GalvanometerTool, Keys.G);
            AddToolButton(circuitGroup, loc.Get("Ohmmeter", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitOhmmeter), CircuitToolCatalog.OhmmeterTool, Keys.O);
            AddToolButton(circuitGroup, loc.Get("Oscilloscope", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitOscilloscope), CircuitToolCatalog.OscilloscopeTool, Keys.S);
            AddToolButton(circuitGroup, loc.Get("Fuse", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitFuse), CircuitToolCatalog.FuseTool, Keys.F);
            // The tool argument is CircuitToolCatalog.SolarCell, the one catalog member in this
            // list without the Tool suffix. Its key, S, is also passed for the Oscilloscope.
            AddToolButton(circuitGroup, loc.Get("Solar Cell", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitSolarCell), CircuitToolCatalog.SolarCell, Keys.S);
            // The indicator lamp uses the CircuitLamp2 resource and the L key. The lighting lamp
            // on the next line uses CircuitLamp and no key.
            AddToolButton(circuitGroup, loc.Get("Lamp (Indicator)", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitLamp2), CircuitToolCatalog.LampTool, Keys.L);
            // From this entry to the end, every call passes Keys.None. All tools that receive a
            // letter therefore appear above this line.
            AddToolButton(circuitGroup, loc.Get("Lamp (Lighting)", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitLamp), CircuitToolCatalog.LightingLampTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Heater", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitHeater), CircuitToolCatalog.HeaterTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Motor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitMotor), CircuitToolCatalog.MotorTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Bell", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitBell), CircuitToolCatalog.BellTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Buzzer", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitBuzzer), CircuitToolCatalog.BuzzerTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Push To Make Switch", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPushToMake), CircuitToolCatalog.PushToMakeSwitchTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Push To Break Switch", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPushToBreak), CircuitToolCatalog.PushToBreakSwitchTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("SPST Switch", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitSpst), CircuitToolCatalog.SPSTSwitchTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("SPDT 2-Way Switch", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitSpdt), CircuitToolCatalog.SPDT2WaySwitchTool, Keys.None);
            // Relay and the eight transistor entries below all read the same Rectangle resource,
            // so they show identical icons. Giving one of them its own symbol means changing only
            // that call's resource argument.
            AddToolButton(circuitGroup, loc.Get("Relay", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.RelayTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Rheostat", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitRheostat), CircuitToolCatalog.RheostatTool, Keys.None);
            // These labels are localizer keys that include punctuation such as hyphens and
            // "(Dep.)". A translation must be keyed by exactly the same text, parentheses and
            // periods included.
            AddToolButton(circuitGroup, loc.Get("Transistor NPN", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorNpnTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor PNP", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorPnpTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor JFET P-Channel", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorJfetPChannelTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor JFET N-Channel", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorJfetNChannelTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor MOSFET N-Channel (Dep.)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorMosfetNChannelDepTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor MOSFET P-Channel (Dep.)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorMosfetPChannelDepTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor MOSFET N-Channel (Enh.)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorMosfetNChannelEnhTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Transistor MOSFET P-Channel (Enh.)", true), SvgIcon.FromBytes(Resources.Properties.Resources.Rectangle), CircuitToolCatalog.TransistorMosfetPChannelEnhTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Microphone", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitMicrophone), CircuitToolCatalog.MicrophoneTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Earphone", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitEarphone), CircuitToolCatalog.EarphoneTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Loudspeaker", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitSpeaker), CircuitToolCatalog.LoudspeakerTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Amplifier", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitAmplifier), CircuitToolCatalog.AmplifierTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("LED", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitLed), CircuitToolCatalog.LEDTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Potentiometer", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPotentiometer), CircuitToolCatalog.PotentiometerTool, Keys.None);
            // The label "Preset" maps to PresetVariableResistorTool, so searching the code by the
            // label alone will not find the catalog member.
            AddToolButton(circuitGroup, loc.Get("Preset", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPreset), CircuitToolCatalog.PresetVariableResistorTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Thermistor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitThermistor), CircuitToolCatalog.ThermistorTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Trimmer Capacitor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitTrimmerCapacitor), CircuitToolCatalog.TrimmerCapacitorTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Piezo Transducer", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPiezoTransducer), CircuitToolCatalog.PiezoTransducerTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Ground", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitGround), CircuitToolCatalog.GroundTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Antenna", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitAntenae), CircuitToolCatalog.AntennaTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Photo Diode", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitPhotoDiode), CircuitToolCatalog.PhotoDiodeTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Variable Capacitor", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitVariableCapacitor), CircuitToolCatalog.VariableCapacitorTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Schottky Diode", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitSchottkyDiode), CircuitToolCatalog.SchottkyDiodeTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Tunnel Diode", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitTunnelDiode), CircuitToolCatalog.TunnelDiodeTool, Keys.None);
            AddToolButton(circuitGroup, loc.Get("Zener Diode", true), SvgIcon.FromBytes(Resources.Properties.Resources.CircuitZenerDiode), CircuitToolCatalog.ZenerDiodeTool, Keys.None);
            // The returned group already has its title and style, and no button is added to it
            // after this point.
            return circuitGroup;
        }
    }
}
