/*
 * Declares four MOSFET model elements: N-channel and P-channel, each in a depletion and an
 * enhancement form. Every class follows the same shape. It has a public constant type key that
 * TypeName returns, protected and public constructors that forward to ModelElement, and a factory
 * that wraps the instance and bounds in its own concrete drawable type. None of the four writes or
 * reads XML detail. Each key is distinct, so code that matches on keys can tell the four apart.
 */
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Depletion-mode N-channel element, keyed by the "-n-dep" suffix.
/// </summary>
[Serializable]
public class TransistorMosfetNChannelDep : ModelElement<ConcreteTransistorMosfetNChannelDep>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-transistor-mosfet-n-dep";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorMosfetNChannelDep() { }
	public TransistorMosfetNChannelDep( Project project, string name )
		: base( project, name ) { }
	public TransistorMosfetNChannelDep( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Builds a ConcreteTransistorMosfetNChannelDep; a new drawable is created on every call.
	/// </summary>
	public override ConcreteTransistorMosfetNChannelDep CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorMosfetNChannelDep( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/// <summary>
/// Enhancement-mode N-channel element. It shares its structure with the depletion class but has its
/// own key and concrete type.
/// </summary>
[Serializable]
public class TransistorMosfetNChannelEnh : ModelElement<ConcreteTransistorMosfetNChannelEnh>, ICircuitDiagramItem
{
	/// <summary>
	/// The keys for the N-channel pair differ only in the dep or enh ending, so a match on a prefix
	/// alone cannot tell them apart.
	/// </summary>
	public const string ElementTypeName = "circuit-transistor-mosfet-n-enh";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorMosfetNChannelEnh() { }
	public TransistorMosfetNChannelEnh( Project project, string name )
		: base( project, name ) { }
	public TransistorMosfetNChannelEnh( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTransistorMosfetNChannelEnh CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorMosfetNChannelEnh( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/// <summary>
/// Depletion-mode P-channel element. It mirrors the N-channel depletion class, with "-p-" in its
/// key.
/// </summary>
[Serializable]
public class TransistorMosfetPChannelDep : ModelElement<ConcreteTransistorMosfetPChannelDep>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-transistor-mosfet-p-dep";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorMosfetPChannelDep() { }
	public TransistorMosfetPChannelDep( Project project, string name )
		: base( project, name ) { }
	public TransistorMosfetPChannelDep( Project project, string name, string id )
		: base( project, name, id ) { }

	public override ConcreteTransistorMosfetPChannelDep CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorMosfetPChannelDep( this, bounds );
	}

	/// <summary>
	/// As in the other three classes, both XML hooks do nothing, so a saved element carries no
	/// detail from this class.
	/// </summary>
	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}

/// <summary>
/// Enhancement-mode P-channel element, the last of the four combinations of channel type and mode.
/// </summary>
[Serializable]
public class TransistorMosfetPChannelEnh : ModelElement<ConcreteTransistorMosfetPChannelEnh>, ICircuitDiagramItem
{
	public const string ElementTypeName = "circuit-transistor-mosfet-p-enh";
	public override string TypeName
	{
		get { return ElementTypeName; }
	}

	protected TransistorMosfetPChannelEnh() { }
	public TransistorMosfetPChannelEnh( Project project, string name )
		: base( project, name ) { }
	public TransistorMosfetPChannelEnh( Project project, string name, string id )
		: base( project, name, id ) { }

	/// <summary>
	/// Returns a ConcreteTransistorMosfetPChannelEnh. Mixing up the concrete types here would draw
	/// the wrong symbol, because the compiler only checks the generic argument.
	/// </summary>
	public override ConcreteTransistorMosfetPChannelEnh CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
	{
		return new ConcreteTransistorMosfetPChannelEnh( this, bounds );
	}

	public override void SaveDetail( XmlTextWriter xw ) { }

	public override void SetDetailsFromXElement( SimXmlReader reader, XElement elem ) { }
}
