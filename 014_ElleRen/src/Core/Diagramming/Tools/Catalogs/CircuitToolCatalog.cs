/*
 * Defines the circuit drawing tools as static ToolDefinition fields, one per circuit element. Each
 * definition pairs a "Circuit."-prefixed identifier, a tool kind, a factory lambda, the concrete
 * diagram item type the tool places, and an ordinal. The wire is the only Relationship definition;
 * every other definition is a Box. Building these definitions creates no tool objects. A tool
 * exists only once some caller invokes a definition's factory, which passes its argument through
 * and hands the new tool its own definition and a fresh ToolParameters. No initializer reads
 * another field, so declaration order does not change any definition's values.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Circuit;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Circuit;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
	/// <summary>
	/// The class holds no instance state, and every member is a public static readonly field. The
	/// catalog is fixed once the static initializers have run, and no field can be reassigned later
	/// to swap a tool out.
	/// </summary>
	public class CircuitToolCatalog : ToolCatalog
	{
		// Circuit Objects 
		public static readonly ToolDefinition WireTool = new ToolDefinition(Default, "Circuit.Wire", ToolType.Relationship, i => new WireTool(i, WireTool, new ToolParameters()), typeof(ConcreteWire), ordinal: 1000);
		/// <summary>
		/// Each lambda uses the same name with two meanings. In new InductorTool(...) the name sits
		/// where a type is required, so C# finds the tool class from the Circuit tools namespace;
		/// the bare InductorTool argument is this static field. Reading the field inside its own
		/// initializer compiles because the lambda body runs only when invoked, after the
		/// initializer has stored the definition; a factory invoked before that store would pass
		/// null. Ordinal 800 sits between the potentiometer's 790 and the AC voltage source's 810.
		/// </summary>
		public static readonly ToolDefinition InductorTool = new ToolDefinition(Default, "Circuit.Inductor", ToolType.Box, i => new InductorTool(i, InductorTool, new ToolParameters()), typeof(ConcreteInductor), ordinal: 800);
		/// <summary>
		/// Ordinals do not follow declaration order. AndGate is declared before NandGate yet
		/// carries 690 against 650, and NotGate (670) and OrGate (680) fall between them. Moving
		/// these lines changes no ordinal, so any ordering taken from ordinals depends only on the
		/// numbers. Every ordinal in the catalog is a distinct multiple of ten from 310 to 1000.
		/// </summary>
		public static readonly ToolDefinition AndGateTool = new ToolDefinition(Default, "Circuit.AndGate", ToolType.Box, i => new AndGateTool(i, AndGateTool, new ToolParameters()), typeof(ConcreteAndGate), ordinal: 690);
		public static readonly ToolDefinition NandGateTool = new ToolDefinition(Default, "Circuit.NandGate", ToolType.Box, i => new NandGateTool(i, NandGateTool, new ToolParameters()), typeof(ConcreteNandGate), ordinal: 650);
		public static readonly ToolDefinition NotGateTool = new ToolDefinition(Default, "Circuit.NotGate", ToolType.Box, i => new NotGateTool(i, NotGateTool, new ToolParameters()), typeof(ConcreteNotGate), ordinal: 670);
		public static readonly ToolDefinition OrGateTool = new ToolDefinition(Default, "Circuit.OrGate", ToolType.Box, i => new OrGateTool(i, OrGateTool, new ToolParameters()), typeof(ConcreteOrGate), ordinal: 680);
		public static readonly ToolDefinition NorGateTool = new ToolDefinition(Default, "Circuit.NorGate", ToolType.Box, i => new NorGateTool(i, NorGateTool, new ToolParameters()), typeof(ConcreteNorGate), ordinal: 640);
		public static readonly ToolDefinition XorGateTool = new ToolDefinition(Default, "Circuit.XorGate", ToolType.Box, i => new XorGateTool(i, XorGateTool, new ToolParameters()), typeof(ConcreteXorGate), ordinal: 630);
		public static readonly ToolDefinition XnorGateTool = new ToolDefinition(Default, "Circuit.XnorGate", ToolType.Box, i => new XnorGateTool(i, XnorGateTool, new ToolParameters()), typeof(ConcreteXnorGate), ordinal: 610);
		/// <summary>
		/// Buffer's 620 falls between XnorGate's 610 and XorGate's 630. The six gates and the
		/// buffer therefore fill the band from 610 to 690 with no other tool inside it,
		/// ZenerDiode's 600 sits just below, and 660 is the one unused value in the band.
		/// </summary>
		public static readonly ToolDefinition BufferTool = new ToolDefinition(Default, "Circuit.Buffer", ToolType.Box, i => new BufferTool(i, BufferTool, new ToolParameters()), typeof(ConcreteBuffer), ordinal: 620);
		public static readonly ToolDefinition DiodeTool = new ToolDefinition(Default, "Circuit.Diode", ToolType.Box, i => new DiodeTool(i, DiodeTool, new ToolParameters()), typeof(ConcreteDiode), ordinal: 900);
		/// <summary>
		/// Every factory builds a new ToolParameters on each call, so two tools created from the
		/// same definition never share a parameters object through this code.
		/// </summary>
		public static readonly ToolDefinition ResistorTool = new ToolDefinition(Default, "Circuit.Resistor", ToolType.Box, i => new ResistorTool(i, ResistorTool, new ToolParameters()), typeof(ConcreteResistor), ordinal: 970);
		public static readonly ToolDefinition ACVoltageSourceTool = new ToolDefinition(Default, "Circuit.ACVoltageSource", ToolType.Box, i => new ACVoltageSourceTool(i, ACVoltageSourceTool, new ToolParameters()), typeof(ConcreteACVoltageSource), ordinal: 810);
		public static readonly ToolDefinition DCVoltageSourceTool = new ToolDefinition(Default, "Circuit.DCVoltageSource", ToolType.Box, i => new DCVoltageSourceTool(i, DCVoltageSourceTool, new ToolParameters()), typeof(ConcreteDCVoltageSource), ordinal: 950);
		/// <summary>
		/// Related definitions are not grouped by number. The DC voltage source has 950, while this
		/// controlled variant on the next line has 570, and the controlled current source two lines
		/// down has 560 against the plain current source's 820.
		/// </summary>
		public static readonly ToolDefinition ControlledDCVoltageSourceTool = new ToolDefinition(Default, "Circuit.ControlledDCVoltageSource", ToolType.Box, i => new ControlledDCVoltageSourceTool(i, ControlledDCVoltageSourceTool, new ToolParameters()), typeof(ConcreteControlledDCVoltageSource), ordinal: 570);
		public static readonly ToolDefinition CurrentSourceTool = new ToolDefinition(Default, "Circuit.CurrentSource", ToolType.Box, i => new CurrentSourceTool(i, CurrentSourceTool, new ToolParameters()), typeof(ConcreteCurrentSource), ordinal: 820);
		public static readonly ToolDefinition ControlledCurrentSourceTool = new ToolDefinition(Default, "Circuit.ControlledCurrentSource", ToolType.Box, i => new ControlledCurrentSourceTool(i, ControlledCurrentSourceTool, new ToolParameters()), typeof(ConcreteControlledCurrentSource), ordinal: 560);
		public static readonly ToolDefinition BatteryTool = new ToolDefinition(Default, "Circuit.Battery", ToolType.Box, i => new BatteryTool(i, BatteryTool, new ToolParameters()), typeof(ConcreteBattery), ordinal: 940);
		public static readonly ToolDefinition CapacitorTool = new ToolDefinition(Default, "Circuit.Capacitor", ToolType.Box, i => new CapacitorTool(i, CapacitorTool, new ToolParameters()), typeof(ConcreteCapacitor), ordinal: 930);
		public static readonly ToolDefinition BridgeRectifierTool = new ToolDefinition(Default, "Circuit.BridgeRectifier", ToolType.Box, i => new BridgeRectifierTool(i, BridgeRectifierTool, new ToolParameters()), typeof(ConcreteBridgeRectifier), ordinal: 540);
		public static readonly ToolDefinition VoltmeterTool = new ToolDefinition(Default, "Circuit.Voltmeter", ToolType.Box, i => new VoltmeterTool(i, VoltmeterTool, new ToolParameters()), typeof(ConcreteVoltmeter), ordinal: 840);
		public static readonly ToolDefinition AmmeterTool = new ToolDefinition(Default, "Circuit.Ammeter", ToolType.Box, i => new AmmeterTool(i, AmmeterTool, new ToolParameters()), typeof(ConcreteAmmeter), ordinal: 830);
		/// <summary>
		/// The meters are spread apart as well. The voltmeter and ammeter sit at 840 and 830, the
		/// ohmmeter at 520, and the galvanometer low at 360.
		/// </summary>
		public static readonly ToolDefinition GalvanometerTool = new ToolDefinition(Default, "Circuit.Galvanometer", ToolType.Box, i => new GalvanometerTool(i, GalvanometerTool, new ToolParameters()), typeof(ConcreteGalvanometer), ordinal: 360);
		public static readonly ToolDefinition OhmmeterTool = new ToolDefinition(Default, "Circuit.Ohmmeter", ToolType.Box, i => new OhmmeterTool(i, OhmmeterTool, new ToolParameters()), typeof(ConcreteOhmmeter), ordinal: 520);
		public static readonly ToolDefinition OscilloscopeTool = new ToolDefinition(Default, "Circuit.Oscilloscope", ToolType.Box, i => new OscilloscopeTool(i, OscilloscopeTool, new ToolParameters()), typeof(ConcreteOscilloscope), ordinal: 530);
		public static readonly ToolDefinition FuseTool = new ToolDefinition(Default, "Circuit.Fuse", ToolType.Box, i => new FuseTool(i, FuseTool, new ToolParameters()), typeof(ConcreteFuse), ordinal: 730);
		/// <summary>
		/// This field is named SolarCell, without the Tool suffix the other fields carry, while the
		/// class it constructs is SolarCellTool. The lambda passes this field, so renaming it means
		/// updating the reference inside the lambda as well.
		/// </summary>
		public static readonly ToolDefinition SolarCell = new ToolDefinition(Default, "Circuit.SolarCell", ToolType.Box, i => new SolarCellTool(i, SolarCell, new ToolParameters()), typeof(ConcreteSolarCell), ordinal: 450);
		public static readonly ToolDefinition LightingLampTool = new ToolDefinition(Default, "Circuit.LightingLamp", ToolType.Box, i => new LightingLampTool(i, LightingLampTool, new ToolParameters()), typeof(ConcreteLightingLamp), ordinal: 490);
		/// <summary>
		/// Lamp's 710 and LightingLamp's 490 are far apart despite the similar names; each
		/// definition carries its own ordinal with no link between them.
		/// </summary>
		public static readonly ToolDefinition LampTool = new ToolDefinition(Default, "Circuit.Lamp", ToolType.Box, i => new LampTool(i, LampTool, new ToolParameters()), typeof(ConcreteLamp), ordinal: 710);
		public static readonly ToolDefinition HeaterTool = new ToolDefinition(Default, "Circuit.Heater", ToolType.Box, i => new HeaterTool(i, HeaterTool, new ToolParameters()), typeof(ConcreteHeater), ordinal: 460);
		public static readonly ToolDefinition MotorTool = new ToolDefinition(Default, "Circuit.Motor", ToolType.Box, i => new MotorTool(i, MotorTool, new ToolParameters()), typeof(ConcreteMotor), ordinal: 720);
		public static readonly ToolDefinition BellTool = new ToolDefinition(Default, "Circuit.Bell", ToolType.Box, i => new BellTool(i, BellTool, new ToolParameters()), typeof(ConcreteBell), ordinal: 470);
		public static readonly ToolDefinition BuzzerTool = new ToolDefinition(Default, "Circuit.Buzzer", ToolType.Box, i => new BuzzerTool(i, BuzzerTool, new ToolParameters()), typeof(ConcreteBuzzer), ordinal: 480);
		public static readonly ToolDefinition PushToMakeSwitchTool = new ToolDefinition(Default, "Circuit.PushToMakeSwitch", ToolType.Box, i => new PushToMakeSwitchTool(i, PushToMakeSwitchTool, new ToolParameters()), typeof(ConcretePushToMakeSwitch), ordinal: 870);
		public static readonly ToolDefinition PushToBreakSwitchTool = new ToolDefinition(Default, "Circuit.PushToBreakSwitch", ToolType.Box, i => new PushToBreakSwitchTool(i, PushToBreakSwitchTool, new ToolParameters()), typeof(ConcretePushToBreakSwitch), ordinal: 850);
		/// <summary>
		/// The four switch definitions all fall in the 850 to 890 band: SPST at 890, push-to-make
		/// at 870, SPDT at 860 and push-to-break at 850. The 880 between them is unused.
		/// </summary>
		public static readonly ToolDefinition SPSTSwitchTool = new ToolDefinition(Default, "Circuit.SPSTSwitch", ToolType.Box, i => new SPSTSwitchTool(i, SPSTSwitchTool, new ToolParameters()), typeof(ConcreteSPSTSwitch), ordinal: 890);
		public static readonly ToolDefinition SPDT2WaySwitchTool = new ToolDefinition(Default, "Circuit.SPDT2WaySwitch", ToolType.Box, i => new SPDT2WaySwitchTool(i, SPDT2WaySwitchTool, new ToolParameters()), typeof(ConcreteSPDT2WaySwitch), ordinal: 860);
		public static readonly ToolDefinition RelayTool = new ToolDefinition(Default, "Circuit.Relay", ToolType.Box, i => new RelayTool(i, RelayTool, new ToolParameters()), typeof(ConcreteRelay), ordinal: 700);
		public static readonly ToolDefinition RheostatTool = new ToolDefinition(Default, "Circuit.Rheostat", ToolType.Box, i => new RheostatTool(i, RheostatTool, new ToolParameters()), typeof(ConcreteRheostat), ordinal: 590);
		public static readonly ToolDefinition TransistorNpnTool = new ToolDefinition(Default, "Circuit.TransistorNpn", ToolType.Box, i => new TransistorNpnTool(i, TransistorNpnTool, new ToolParameters()), typeof(ConcreteTransistorNpn), ordinal: 780);
		public static readonly ToolDefinition TransistorPnpTool = new ToolDefinition(Default, "Circuit.TransistorPnp", ToolType.Box, i => new TransistorPnpTool(i, TransistorPnpTool, new ToolParameters()), typeof(ConcreteTransistorPnp), ordinal: 770);
		public static readonly ToolDefinition TransistorJfetPChannelTool = new ToolDefinition(Default, "Circuit.TransistorJfetPChannel", ToolType.Box, i => new TransistorJfetPChannelTool(i, TransistorJfetPChannelTool, new ToolParameters()), typeof(ConcreteTransistorJfetPChannel), ordinal: 320);
		public static readonly ToolDefinition TransistorJfetNChannelTool = new ToolDefinition(Default, "Circuit.TransistorJfetNChannel", ToolType.Box, i => new TransistorJfetNChannelTool(i, TransistorJfetNChannelTool, new ToolParameters()), typeof(ConcreteTransistorJfetNChannel), ordinal: 330);
		/// <summary>
		/// The field-effect transistors are split by ordinal. The enhancement MOSFETs sit at 760
		/// and 740, near the bipolar transistors at 780 and 770. The depletion MOSFETs (350, 340)
		/// and the JFETs (330, 320) sit near the bottom of the range.
		/// </summary>
		public static readonly ToolDefinition TransistorMosfetNChannelDepTool = new ToolDefinition(Default, "Circuit.TransistorMosfetNChannelDep", ToolType.Box, i => new TransistorMosfetNChannelDepTool(i, TransistorMosfetNChannelDepTool, new ToolParameters()), typeof(ConcreteTransistorMosfetNChannelDep), ordinal: 350);
		public static readonly ToolDefinition TransistorMosfetNChannelEnhTool = new ToolDefinition(Default, "Circuit.TransistorMosfetNChannelEnh", ToolType.Box, i => new TransistorMosfetNChannelEnhTool(i, TransistorMosfetNChannelEnhTool, new ToolParameters()), typeof(ConcreteTransistorMosfetNChannelEnh), ordinal: 760);
		public static readonly ToolDefinition TransistorMosfetPChannelDepTool = new ToolDefinition(Default, "Circuit.TransistorMosfetPChannelDep", ToolType.Box, i => new TransistorMosfetPChannelDepTool(i, TransistorMosfetPChannelDepTool, new ToolParameters()), typeof(ConcreteTransistorMosfetPChannelDep), ordinal: 340);
		public static readonly ToolDefinition TransistorMosfetPChannelEnhTool = new ToolDefinition(Default, "Circuit.TransistorMosfetPChannelEnh", ToolType.Box, i => new TransistorMosfetPChannelEnhTool(i, TransistorMosfetPChannelEnhTool, new ToolParameters()), typeof(ConcreteTransistorMosfetPChannelEnh), ordinal: 740);
		public static readonly ToolDefinition MicrophoneTool = new ToolDefinition(Default, "Circuit.Microphone", ToolType.Box, i => new MicrophoneTool(i, MicrophoneTool, new ToolParameters()), typeof(ConcreteMicrophone), ordinal: 410);
		public static readonly ToolDefinition EarphoneTool = new ToolDefinition(Default, "Circuit.Earphone", ToolType.Box, i => new EarphoneTool(i, EarphoneTool, new ToolParameters()), typeof(ConcreteEarphone), ordinal: 400);
		/// <summary>
		/// The audio devices occupy the 400 to 440 band: earphone 400, microphone 410, loudspeaker
		/// 420, with the antenna at 430 and the amplifier at 440 alongside.
		/// </summary>
		public static readonly ToolDefinition LoudspeakerTool = new ToolDefinition(Default, "Circuit.Loudspeaker", ToolType.Box, i => new LoudspeakerTool(i, LoudspeakerTool, new ToolParameters()), typeof(ConcreteLoudspeaker), ordinal: 420);
		public static readonly ToolDefinition AmplifierTool = new ToolDefinition(Default, "Circuit.Amplifier", ToolType.Box, i => new AmplifierTool(i, AmplifierTool, new ToolParameters()), typeof(ConcreteAmplifier), ordinal: 440);
		public static readonly ToolDefinition PotentiometerTool = new ToolDefinition(Default, "Circuit.Potentiometer", ToolType.Box, i => new PotentiometerTool(i, PotentiometerTool, new ToolParameters()), typeof(ConcretePotentiometer), ordinal: 790);
		/// <summary>
		/// The identifier string is "Circuit.Preset", shorter than the field and class names would
		/// suggest. Any lookup by identifier must use this exact string, so identifiers here cannot
		/// be derived mechanically from field names.
		/// </summary>
		public static readonly ToolDefinition PresetVariableResistorTool = new ToolDefinition(Default, "Circuit.Preset", ToolType.Box, i => new PresetVariableResistorTool(i, PresetVariableResistorTool, new ToolParameters()), typeof(ConcretePresetVariableResistor), ordinal: 380);
		public static readonly ToolDefinition LEDTool = new ToolDefinition(Default, "Circuit.LED", ToolType.Box, i => new LEDTool(i, LEDTool, new ToolParameters()), typeof(ConcreteLED), ordinal: 910);
		public static readonly ToolDefinition ThermistorTool = new ToolDefinition(Default, "Circuit.Thermistor", ToolType.Box, i => new ThermistorTool(i, ThermistorTool, new ToolParameters()), typeof(ConcreteThermistor), ordinal: 510);
		public static readonly ToolDefinition TrimmerCapacitorTool = new ToolDefinition(Default, "Circuit.TrimmerCapacitor", ToolType.Box, i => new TrimmerCapacitorTool(i, TrimmerCapacitorTool, new ToolParameters()), typeof(ConcreteTrimmerCapacitor), ordinal: 390);
		public static readonly ToolDefinition PiezoTransducerTool = new ToolDefinition(Default, "Circuit.PiezoTransducer", ToolType.Box, i => new PiezoTransducerTool(i, PiezoTransducerTool, new ToolParameters()), typeof(ConcretePiezoTransducer), ordinal: 370);
		/// <summary>
		/// Ground's 980 is the highest Box ordinal, second only to the wire's 1000. The resistor's
		/// 970 comes next.
		/// </summary>
		public static readonly ToolDefinition GroundTool = new ToolDefinition(Default, "Circuit.Ground", ToolType.Box, i => new GroundTool(i, GroundTool, new ToolParameters()), typeof(ConcreteGround), ordinal: 980);
		public static readonly ToolDefinition AntennaTool = new ToolDefinition(Default, "Circuit.Antenna", ToolType.Box, i => new AntennaTool(i, AntennaTool, new ToolParameters()), typeof(ConcreteAntenna), ordinal: 430);
		public static readonly ToolDefinition PhotoDiodeTool = new ToolDefinition(Default, "Circuit.PhotoDiode", ToolType.Box, i => new PhotoDiodeTool(i, PhotoDiodeTool, new ToolParameters()), typeof(ConcretePhotoDiode), ordinal: 500);
		public static readonly ToolDefinition VariableCapacitorTool = new ToolDefinition(Default, "Circuit.VariableCapacitor", ToolType.Box, i => new VariableCapacitorTool(i, VariableCapacitorTool, new ToolParameters()), typeof(ConcreteVariableCapacitor), ordinal: 580);
		public static readonly ToolDefinition SchottkyDiodeTool = new ToolDefinition(Default, "Circuit.SchottkyDiode", ToolType.Box, i => new SchottkyDiodeTool(i, SchottkyDiodeTool, new ToolParameters()), typeof(ConcreteSchottkyDiode), ordinal: 550);
		/// <summary>
		/// TunnelDiode's 310 is the lowest ordinal in the catalog.
		/// </summary>
		public static readonly ToolDefinition TunnelDiodeTool = new ToolDefinition(Default, "Circuit.TunnelDiode", ToolType.Box, i => new TunnelDiodeTool(i, TunnelDiodeTool, new ToolParameters()), typeof(ConcreteTunnelDiode), ordinal: 310);
		/// <summary>
		/// Unused multiples of ten such as 750, 880, 920, 960 and 990 remain free, so a new
		/// definition can take one of them without renumbering existing fields. A new entry should
		/// keep the same shape as the others: Default first, an identifier with the "Circuit."
		/// prefix, ToolType.Box (Relationship is used here only for the wire), a factory that
		/// passes the new field itself with a fresh ToolParameters, and the matching Concrete item
		/// type.
		/// </summary>
		public static readonly ToolDefinition ZenerDiodeTool = new ToolDefinition(Default, "Circuit.ZenerDiode", ToolType.Box, i => new ZenerDiodeTool(i, ZenerDiodeTool, new ToolParameters()), typeof(ConcreteZenerDiode), ordinal: 600);
	}
}
