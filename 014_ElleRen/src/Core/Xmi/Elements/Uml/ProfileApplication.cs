/*
 * Represents a UML profile application that is read from and written back to XMI: it holds an
 * applied profile, an applying package, a strict flag and its relationship ends. The Load
 * overloads follow the same pattern as Profile: they reuse the shared XmiElement loader's result
 * if it is an IProfileApplication. Otherwise they build a new instance and either set a reference
 * from an attribute or read its content. LoadContent runs the base loader first and then reads
 * each feature by name. SaveContent writes the strict flag as an attribute, then the base content,
 * then the features in load order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml;

public class ProfileApplication : XmiElement, IProfileApplication {

    internal ProfileApplication(XmiFile file, XmiElement? parent) : base(file, parent) {
        XmiType = XmiType.UmlProfileApplication;
    }

    /// <summary>
    /// Works like Profile.Load. It returns null without parentXElem or without a child or attribute
    /// named name, a reference when only the attribute exists, and loaded content when the child
    /// element exists.
    /// </summary>
    public static new IProfileApplication? Load(XmiFile? file, XmiElement? owner, XElement? parentXElem, string name) {
        if (parentXElem == null) {
            return null;
        }

        if (XmiElement.Load(file, owner, parentXElem, name) is not IProfileApplication result) {
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) {
                return null;
            }

            result = new ProfileApplication(file, owner);
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null) {
                result.SetReferenceFromAttribute(parentXElem.Attribute(name)?.Value);
            } else {
                // This finds the element that contains the profileApplication's contents
                ((ProfileApplication)result).LoadContent(parentXElem.Element(name));
            }
        }

        return result;
    }

    /// <summary>
    /// Builds a fresh instance from xelem itself whenever the shared loader gives no
    /// IProfileApplication.
    /// </summary>
    public static new IProfileApplication? Load(XmiFile? file, XmiElement? owner, XElement? xelem) {
        if (xelem == null) {
            return null;
        }

        if (XmiElement.Load(file, owner, xelem) is not IProfileApplication result) {
            result = new ProfileApplication(file, owner);
            ((ProfileApplication)result).LoadContent(xelem);
        }

        return result;
    }

    protected override void LoadContent(XElement? xelem) {
        if (xelem == null) {
            return;
        }

        base.LoadContent(xelem);

        // Calling Profile.Load with a name can give either a reference made from an appliedProfile
        // attribute or a profile loaded from an appliedProfile child element.
        AppliedProfile = Profile.Load(File, this, xelem, "appliedProfile");

        ApplyingPackage = Package.Load(File, this, xelem, "applyingPackage");

        // The isStrict text is converted by XmlUtils.GetBoolean. The field is a non-nullable bool,
        // so it keeps no record of whether the input contained the flag.
        IsStrict = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isStrict"));

        // Source, Target and RelatedElement are each filled only from their own name; none of them
        // is derived from the others.
        Source = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "source", (file, parent, elem) => {
            return RedefinableElement.Load(file, parent, elem);
        });

        Target = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "target", (file, parent, elem) => {
            return RedefinableElement.Load(file, parent, elem);
        });

        RelatedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => {
            return RedefinableElement.Load(file, parent, elem);
        });

        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => {
            return Comment.Load(file, parent, elem);
        });

        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => {
            return RedefinableElement.Load(file, parent, elem);
        });

        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }


    public override void SaveContent(XmlTextWriter xw) {
        // isStrict is written first, even when false, because XmlTextWriter accepts attributes
        // only before the current element's content, and the writes that follow add content under
        // this element.
        xw.WriteAttributeString("isStrict", XmlUtils.BooleanToString(_isStrict));
        base.SaveContent(xw);


        AppliedProfile?.Save(xw, "appliedProfile");

        ApplyingPackage?.Save(xw, "applyingPackage");

        SaveArray(xw, "source", Source);

        SaveArray(xw, "target", Target);

        SaveArray(xw, "relatedElement", RelatedElement);

        SaveArray(xw, "ownedComment", OwnedComment);

        SaveArray(xw, "ownedElement", OwnedElement);

        Owner?.Save(xw, "owner");
    }



    #region Fields

    /// <summary>
    /// List features start empty, object features start null, and _isStrict starts false until
    /// LoadContent sets it.
    /// </summary>
    private IProfile? _appliedProfile;
    private IPackage? _applyingPackage;
    private bool _isStrict;
    private List<IRedefinableElement> _source = [];
    private List<IRedefinableElement> _target = [];
    private List<IRedefinableElement> _relatedElement = [];
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement? _owner;

    #endregion


    #region Properties

    public IProfile? AppliedProfile {
        get => _appliedProfile;
        set => _appliedProfile = value;
    }

    public IPackage? ApplyingPackage {
        get => _applyingPackage;
        set => _applyingPackage = value;
    }

    public bool IsStrict {
        get => _isStrict;
        set => _isStrict = value;
    }

    public List<IRedefinableElement> Source {
        get => _source;
        set => _source = value;
    }

    public List<IRedefinableElement> Target {
        get => _target;
        set => _target = value;
    }

    public List<IRedefinableElement> RelatedElement {
        get => _relatedElement;
        set => _relatedElement = value;
    }

    public List<IComment> OwnedComment {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    public List<IRedefinableElement> OwnedElement {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    public IRedefinableElement? Owner {
        get => _owner;
        set => _owner = value;
    }

    #endregion

    #region Explicit interface implementations

    /// <summary>
    /// Each explicit interface member forwards to the public property, so the relationship and
    /// element views share the same lists and owner.
    /// </summary>
    List<IRedefinableElement> IDirectedRelationship.Source {
        get => Source;
        set => Source = value;
    }

    List<IRedefinableElement> IDirectedRelationship.Target {
        get => Target;
        set => Target = value;
    }

    List<IRedefinableElement> IRelationship.RelatedElement {
        get => RelatedElement;
        set => RelatedElement = value;
    }

    List<IComment> IElement.OwnedComment {
        get => OwnedComment;
        set => OwnedComment = value;
    }

    List<IRedefinableElement> IElement.OwnedElement {
        get => OwnedElement;
        set => OwnedElement = value;
    }

    IRedefinableElement? IElement.Owner {
        get => Owner;
        set => Owner = value;
    }

    #endregion
}
