/*
 * Represents a presentation slide: a diagram that also carries a transition effect and an ordered
 * list of animations. The slide keeps a cache of every element used by any animation, so
 * IsAnimated is a set lookup. That cache is rebuilt whenever the animation list reports a change,
 * after loading, and after references are bound. Saving and loading write and read the transition
 * effect and then the "animations" block, in that order. Animations arrive with unresolved element
 * IDs until BindReferences runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Diagrams.Use_Case;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.Diagrams.Presentation;

[Serializable]
public class Slide : Diagram
{
    public const string DiagramTypeName = "slide";
    private NotifyingList<Animation> animations;

    public override string TypeName => DiagramTypeName;

    [Comparable]
    public TransitionEffect TransitionEffect
    {
        get
        {
            return this.transitionEffect;
        }
        set
        {
            if (transitionEffect != value && !this.IsLocked())
            {
                // The slide makes itself owner of the incoming effect before storing it. A null
                // value is stored without setting any owner.
                if (value != null)
                    value.Owner = this;
                this.MarkAsChanged();
                transitionEffect = value;
                OnPropertyChanged(value);
            }
        }
    }

    public NotifyingList<Animation> Animations => this.animations;

    /// <summary>
    /// Each slide starts with its own default transition effect.
    /// </summary>
    private TransitionEffect transitionEffect = new TransitionEffect();
    
    /// <summary>
    /// Cached union of all elements used in any <see cref="Animation"/>.
    /// </summary>
    private HashSet<IConcreteDiagramElement> animatedElements = new HashSet<IConcreteDiagramElement>();

    public Slide(IDiagramOwner owner) : base(owner)
    {
    }

    public Slide(IDiagramOwner owner, string id) : base(owner, id)
    {
    }

    protected Slide()
    {
    }

    protected override void InitializeLists()
    {
        base.InitializeLists();
        // The null guard creates the list and subscribes the handler once, even if this runs more
        // than once.
        if (this.animations == null)
        {
            this.animations = new NotifyingList<Animation>(this, "animations");
            this.animations.Changed += Animations_Changed;
        }
    }

    private void Animations_Changed(object sender, EventArgs e)
    {
        this.UpdateAnimatedElementCache();
    }

    /// <summary>
    /// Rebuilt from scratch each time, so elements removed from animations drop out. An element
    /// used by several animations appears once.
    /// </summary>
    private void UpdateAnimatedElementCache()
    {
        if (this.animatedElements == null)
        {
            this.animatedElements = new HashSet<IConcreteDiagramElement>();
        }
        this.animatedElements.Clear();
        foreach (Animation animation in this.Animations)
        {
            foreach (IConcreteDiagramElement element in animation.AnimatedElements)
            {
                this.animatedElements.Add(element);
            }
        }
    }

    protected override Type GetDefaultRelationshipSystemType()
    {
        // Slides have no default relationship type.
        return null;
    }

    protected override void SaveOtherData(XmlTextWriter xw)
    {
        base.SaveOtherData(xw);
        this.TransitionEffect.Save(xw);
        // The "animations" element is written even when the list is empty, and LoadOtherDataAfter
        // relies on finding it.
        xw.WriteStartElement("animations");
        foreach (var item in this.animations)
        {
            item.Save(xw);
        }
        xw.WriteEndElement();
    }

    protected override void LoadOtherDataAfter(XElement elem)
    {
        base.LoadOtherDataAfter(elem);
        // Assigned through the property so the loaded effect gets this slide as its owner.
        this.TransitionEffect = TransitionEffect.FromXElement(elem.Element("transition-effect"));
        var animationElements = elem.Element("animations").Elements("animation");
        // Adds are batched between BeginUpdate and EndUpdate, and the cache is then rebuilt
        // explicitly afterwards.
        this.animations.BeginUpdate();
        foreach (var animationElement in animationElements)
        {
            animations.Add(Animation.FromXElement(animationElement));
        }
        this.animations.EndUpdate();
        UpdateAnimatedElementCache();
    }

    public override bool BindReferences()
    {
        bool allReferencesResolved = true;
        // The &= operator still calls every animation's BindReferences after one fails. The result
        // is true only if the base and every animation resolved all their references.
        allReferencesResolved &= base.BindReferences();
        foreach (var animation in this.animations)
        {
            allReferencesResolved &= animation.BindReferences(this);
        }
        // Elements bound just above are not in the cache until it is rebuilt here.
        this.UpdateAnimatedElementCache();
        return allReferencesResolved;
    }

    public bool IsAnimated(IConcreteDiagramElement element)
    {
        // A missing cache reads as "not animated" rather than failing.
        if (this.animatedElements == null)
        {
            return false;
        }
        return this.animatedElements.Contains(element);
    }
}
