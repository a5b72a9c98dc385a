/*
 * Tests ChangeApplier, which applies remote property and list changes to objects that
 * SerializationMapBuilder has registered by their unique ID. Item reports its own changes to
 * itself and logs them in Reported. With SuppressNotifying set, that log must stay empty after
 * changes are applied. The first test renames the root and adds a serialized child, which becomes
 * reachable through the map; an unknown ID gives false. The second test sends a child whose own
 * child is known only to the sender's map, so it goes as a reference; the receiver resolves it
 * only once it registers that object and calls PerformPendingLoaders.
 */
using System.Collections.Generic;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class ChangeApplierTests
    {
        /// <summary>
        /// Item is both the notifying object and the change processor its notifier calls, so each
        /// change it reports ends up in its own Reported list.
        /// </summary>
        public class Item : IChangeNotifiable, IChangeProcessor
        {
            public string ObjectUniqueID { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Children is created with this object as owner and the name "Children", the same name
            /// ApplyListChange uses to find the list.
            /// </summary>
            public NotifyingList<Item> Children;
            /// <summary>
            /// NonSynchronized keeps the log out of serialization, so a serialized Item carries no
            /// Reported entries.
            /// </summary>
            [NonSynchronized] public List<string> Reported = new List<string>();

            public ObjectChangeNotifier ChangeNotifier { get; } = new ObjectChangeNotifier();

            public Item()
            {
                Children = new NotifyingList<Item>(this, nameof(Children));
                ChangeNotifier.AddChangeProcessor(this);
            }

            public void OnPropertyChanged(object newValue, string propertyName = "") => ChangeNotifier.NotifyPropertyChange(this, propertyName, newValue);
            public bool IsLocked() => false;
            /// <summary>
            /// List changes log entries such as "Children Add"; property changes log just the
            /// property name.
            /// </summary>
            public void ProcessListChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, int index, object value) => Reported.Add(listName + " " + listChangeType);
            public void ProcessDictionaryChange(IChangeNotifiable notifiable, string listName, ListChangeType listChangeType, object key, object value) { }
            public void ProcessPropertyChange(IChangeNotifiable notifiable, string propertyName, object value) => Reported.Add(propertyName);
            public void CommitCommand() { }
        }

        [Fact]
        public void RemoteChangesReachTheMappedObjectsWithoutBeingReportedAgain()
        {
            var root = new Item { ObjectUniqueID = "root" };
            var builder = new SerializationMapBuilder();
            builder.Build(root, 1);
            // SuppressNotifying keeps the applied changes from coming back through
            // ProcessPropertyChange and ProcessListChange, which the empty Reported list at the
            // end confirms.
            var applier = new ChangeApplier(builder, new Dictionary<int, string>(), new List<ITypeConverter>()) { SuppressNotifying = true };
            var serializer = new ObjectSerializer();

            // The change names "name" in lower case, yet Name gets set, so matching the property
            // name does not depend on case.
            Assert.True(applier.ApplyPropertyChange("root", "name", serializer.Serialize("Renamed", 2), 2));
            applier.ApplyListChange("root", "Children", ListChangeType.Add, -1, serializer.Serialize(new Item { ObjectUniqueID = "child" }, 3), 3);

            Assert.Equal("Renamed", root.Name);
            Assert.Equal("child", Assert.Single(root.Children).ObjectUniqueID);
            // The child that arrived by the list change is registered in builder's map under
            // "child", and the map holds that same instance.
            Assert.Same(root.Children[0], builder.Map.Get("child"));
            Assert.Empty(root.Reported);
            // An object ID the map doesn't hold makes ApplyPropertyChange return false instead of
            // throwing.
            Assert.False(applier.ApplyPropertyChange("unknown", "name", serializer.Serialize("x", 4), 4));
        }

        [Fact]
        public void ReferenceToAnObjectNotYetKnownWaitsUntilTheObjectArrives()
        {
            var root = new Item { ObjectUniqueID = "root" };
            var builder = new SerializationMapBuilder();
            builder.Build(root, 1);
            var applier = new ChangeApplier(builder, new Dictionary<int, string>(), new List<ITypeConverter>()) { SuppressNotifying = true };
            var later = new Item { ObjectUniqueID = "later" };
            var child = new Item { ObjectUniqueID = "child" };
            child.Children.Add(later);
            // senderMap already knows "later", so serializing child with it writes later as a
            // reference, not as its contents.
            var senderMap = new SerializationMapBuilder().Build(later, 1);

            applier.ApplyListChange("root", "Children", ListChangeType.Add, -1, new ObjectSerializer(senderMap).Serialize(child, 1), 2);
            Item added = Assert.Single(root.Children);
            // The receiver's map has no "later" yet, so the reference waits and the added child's
            // list stays empty.
            Assert.Empty(added.Children);

            // Once later is registered in the receiver's map, PerformPendingLoaders resolves the
            // waiting reference to this very instance.
            builder.Build(later, 3);
            applier.PerformPendingLoaders();
            Assert.Same(later, Assert.Single(added.Children));
        }
    }
}
