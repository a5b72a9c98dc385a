/*
 * Gives fields a list of stereotype instances that can be added, inserted, removed, replaced and
 * queried. Stereotypes can be given directly or wrapped in instances. Each mutation that really
 * alters the list calls MarkAsChanged and then invalidates the layout of every instance. Several
 * mutators return early when IsLocked is true. InitializeLists must run before most members,
 * because they dereference the list with the null-forgiving operator.
 */
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Fields;

[Serializable]
public abstract class UmlField : BaseField, IStereotypableField, Projecting.IProjectOwned, Projecting.IIdentifiable, ChangeTracking.IChangeTrackable {

	/// <summary>
	/// Stays null until InitializeLists runs. ClearStereotypeInstances replaces the whole list
	/// instead of emptying it.
	/// </summary>
	private NotifyingList<Common.StereotypeInstance>? stereotypeInstances;

	// Stereotypable iface
	public virtual IReadOnlyList<Projecting.Stereotypes.Stereotype> Stereotypes =>
		stereotypeInstances
			.Select(x => x.Stereotype)
			.Where(x => x != null)
			.ToList()
			.AsReadOnly();

	// Stereotypable iface
	[Projecting.Comparison.Comparable(SetMethod = nameof(SetStereotypeInstances))]
	public virtual IReadOnlyList<Common.StereotypeInstance> StereotypeInstances =>
		stereotypeInstances!.AsReadOnly();

	public override void CopyFrom(BaseField other, bool copyId) {
		base.CopyFrom(other, copyId);
		if (other is UmlField fo) {
			// The other field's instances are copied into this field's existing list rather than
			// sharing its list object.
			stereotypeInstances!.Set(fo.stereotypeInstances!, false);
		}
	}

	protected override void InitializeLists() {
		base.InitializeLists();

		// The ??= keeps an existing list, so calling this again does not discard instances already
		// added.
		stereotypeInstances ??= new NotifyingList<Common.StereotypeInstance>(this, nameof(stereotypeInstances));
	}

	// Stereotypable iface
	public virtual Common.StereotypeInstance? AddStereotype(Projecting.Stereotypes.Stereotype? stereotype) {
		// A null stereotype or an empty name yields null instead of an instance.
		if (stereotype == null || string.IsNullOrEmpty(stereotype.Name)) {
			return null;
		}
		if (!ContainsStereotype(stereotype)) {
			MarkAsChanged();
			// The ids are derived from this field's ids, so for Uid "f1" and stereotype name "Key"
			// the Uid becomes "f1_Key_c".
			var si = new Common.CustomStereotypeInstance(stereotype) {
				Uid = Uid + "_" + stereotype.Name + "_c",
				VersionedEntityId = VersionedEntityId + "_" + stereotype.Name + "_c",
			};
			stereotypeInstances!.Add(si);
			InvalidateLayoutOfAllInstances();
			return si;
		}
		return null;
	}

	// Stereotypable iface
	public virtual bool ContainsStereotype(Projecting.Stereotypes.Stereotype stereotype, bool withDefinedInstance = false) =>
		stereotypeInstances!.Any(x => x.Stereotype == stereotype);

	// Stereotypable iface
	public bool ContainsStereotypeWithName(string name) =>
		stereotypeInstances!.Any(x => (x.Stereotype != null) && x.Stereotype.Name.Equals(name));

	// Stereotypable iface
	public virtual List<Common.StereotypeInstance?> AddStereotypes(IEnumerable<Projecting.Stereotypes.Stereotype?> newStereotypes) {
		List<Common.StereotypeInstance?> result = new();
		foreach (var st in newStereotypes) {
			result.Add(AddStereotype(st));
		}
		return result;
	}

	// Stereotypable iface
	public virtual Common.StereotypeInstance? InsertStereotype(int index, Projecting.Stereotypes.Stereotype? stereotype) {
		if (!ContainsStereotype(stereotype!)) {
			MarkAsChanged();
			var si = new Common.CustomStereotypeInstance(stereotype!) {
				Uid = Uid + "_" + stereotype!.Name + "_c",
				VersionedEntityId = VersionedEntityId + "_" + stereotype.Name + "_c",
			};
			stereotypeInstances!.Insert(index, si);
			InvalidateLayoutOfAllInstances();
			return si;
		}
		return null;
	}

	// Stereotypable iface
	public virtual bool InsertStereotype(int index, Common.StereotypeInstance stereotype) {
		// Duplicates are judged by instance Name, not by reference.
		if (!ContainsStereotypeInstance(stereotype)) {
			MarkAsChanged();
			stereotypeInstances!.Insert(index, stereotype);
			InvalidateLayoutOfAllInstances();
			return true;
		}
		return false;
	}

	// Stereotypable iface
	public virtual void RemoveStereotype(Projecting.Stereotypes.Stereotype stereotype) {
		// Removal uses only the first instance whose Stereotype matches.
		if (stereotypeInstances == null) {
			return;
		}
		if (ContainsStereotype(stereotype)) {
			MarkAsChanged();
			var st = stereotypeInstances.FirstOrDefault(x => x.Stereotype == stereotype);
			stereotypeInstances.Remove(st);
			InvalidateLayoutOfAllInstances();
		}
	}

	// Stereotypable iface
	public virtual List<Common.StereotypeInstance?> SetStereotypes(IEnumerable<Projecting.Stereotypes.Stereotype?>? newStereotypes) {
		List<Common.StereotypeInstance?> result = new();
		// Existing instances are cleared first. The result holds one entry per input, with null
		// where AddStereotype refused the stereotype.
		ClearStereotypes();
		if (newStereotypes != null) {
			foreach (var st in newStereotypes) {
				result.Add(AddStereotype(st));
			}
		}
		return result;
	}

	// Stereotypable iface
	public virtual void ClearStereotypes() {
		if (stereotypeInstances == null) {
			return;
		}
		if (stereotypeInstances.Count > 0) {
			MarkAsChanged();
			stereotypeInstances.Clear();
			InvalidateLayoutOfAllInstances();
		}
	}

	// IStereotypableField iface
	public virtual bool AddStereotype(Common.StereotypeInstance stereotype) {
		if (!ContainsStereotypeInstance(stereotype)) {
			MarkAsChanged();
			// OwnerField is set only when the instance is accepted, so a rejected duplicate keeps
			// its previous owner.
			stereotype.OwnerField = this;
			stereotypeInstances!.Add(stereotype);
			InvalidateLayoutOfAllInstances();
			return true;
		}
		return false;
	}

	// IStereotypableField iface
	public virtual void AddStereotypes(IEnumerable<Common.StereotypeInstance> newStereotypes) {
		if (IsLocked()) return;
		// The field is marked changed and the layout is invalidated even if every instance turns
		// out to be a duplicate.
		MarkAsChanged();
		foreach (var st in newStereotypes) {
			AddStereotype(st);
		}
		InvalidateLayoutOfAllInstances();
	}

	// IStereotypableField iface
	public virtual void RemoveStereotypeInstance(Common.StereotypeInstance? stereotype) {
		if (stereotype == null) {
			return;
		}
		if (IsLocked()) return;
		// Unlike removal by stereotype, this checks membership by reference.
		if (stereotypeInstances!.Contains(stereotype)) {
			MarkAsChanged();
			stereotypeInstances.Remove(stereotype);
			InvalidateLayoutOfAllInstances();
		}
	}

	// IStereotypableField iface
	public virtual bool ContainsStereotypeInstance(Common.StereotypeInstance stereotypeInstance) =>
		stereotypeInstances!.Any(x => x.Name == stereotypeInstance.Name);

	// IStereotypableField iface
	public bool ContainsStereotypeInstance<T>() where T : Common.StereotypeInstance =>
		stereotypeInstances!.Any(x => x is T);

	// IStereotypableField iface
	public virtual void SetStereotypeInstances(IEnumerable<Common.StereotypeInstance>? stereotypeInstances) {
		// Instances are added directly without MarkAsChanged. Change marking and layout
		// invalidation happen only in the clear, and only when the list was non-empty.
		if (IsLocked()) return; //this change should not be propagated
		ClearStereotypeInstances();
		if (stereotypeInstances != null) {
			foreach (var si in stereotypeInstances) {
				// The name check also drops repeated names within the incoming sequence itself.
				if (!ContainsStereotypeInstance(si)) {
					si.OwnerField = this;
					this.stereotypeInstances!.Add(si);
				}
			}
		}
	}

	private void ClearStereotypeInstances() {
		if (IsLocked()) return; //this change should not be propagated
		if (stereotypeInstances!.Count > 0) {
			MarkAsChanged();
			// A fresh list is assigned instead of calling Clear.
			stereotypeInstances = new NotifyingList<Common.StereotypeInstance>(this, nameof(stereotypeInstances));
			InvalidateLayoutOfAllInstances();
		}
	}
}
