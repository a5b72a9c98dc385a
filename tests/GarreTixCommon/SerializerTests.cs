/*
 * Round-trips objects through ObjectSerializer and ObjectDeserializer. A node tree with an enum, a
 * dictionary, a 2-D array and a back reference must come back whole, minus its NonSynchronized
 * field. With a SerializationMap, objects the map knows go out as references; only a deserializer
 * holding that map resolves them, to the existing instances. Input with an unknown tag throws
 * InvalidDataException.
 */
using System;
using System.Collections.Generic;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Synchronization;
using Xunit;

namespace Tests.GarreTixCommon
{
    public class SerializerTests
    {
        [Serializable]
        public class Node : ISynchronizable
        {
            public string ObjectUniqueID { get; set; }
            public string Name;
            public DayOfWeek Day;
            /// <summary>
            /// The child's Parent points back at the root, a cycle that must come back as the same
            /// copied instance.
            /// </summary>
            public Node Parent;
            public List<Node> Children = new List<Node>();
            public Dictionary<string, double> Values = new Dictionary<string, double>();
            public int[,] Grid;
            /// <summary>
            /// NonSynchronized fields are left out, so Cache comes back null even though Tree sets
            /// it to "x".
            /// </summary>
            [NonSynchronized] public string Cache;
        }

        private static Node Tree()
        {
            var root = new Node { ObjectUniqueID = "r", Name = "root", Day = DayOfWeek.Friday, Grid = new[,] { { 1, 2, 3 }, { 4, 5, 6 } }, Cache = "x" };
            root.Values["pi"] = 3.14;
            root.Children.Add(new Node { ObjectUniqueID = "c", Name = "child", Parent = root });
            return root;
        }

        [Fact]
        public void ObjectTreeSurvivesRoundTrip()
        {
            byte[] data = new ObjectSerializer().Serialize(Tree(), 1);

            var copy = (Node)new ObjectDeserializer().Deserialize(data, 1);

            Assert.Equal("root", copy.Name);
            Assert.Equal(DayOfWeek.Friday, copy.Day);
            Assert.Equal(3.14, copy.Values["pi"]);
            Assert.Equal(6, copy.Grid[1, 2]);
            Assert.Null(copy.Cache);
            Assert.Same(copy, copy.Children[0].Parent);
        }

        [Fact]
        public void KnownChildGoesAsReferenceAndResolvesThroughTheMap()
        {
            Node root = Tree();
            SerializationMap map = new SerializationMapBuilder().Build(root, 1);
            // Build registers the child as well as the root, by ObjectUniqueID.
            Assert.Same(root.Children[0], map.Get("c"));

            byte[] data = new ObjectSerializer(map).Serialize(root, 1);
            // An empty map can't resolve the reference written for "c", so the copy ends up with
            // no children.
            var copy = (Node)new ObjectDeserializer(new SerializationMap()).Deserialize(data, 1);
            Assert.Empty(copy.Children);

            // With the original map, deserializing returns the registered root itself and resolves
            // the child reference to the original child.
            var updated = (Node)new ObjectDeserializer(map).Deserialize(data, 2);
            Assert.Same(root, updated);
            Assert.Same(root.Children[0], updated.Children[0]);
        }

        [Fact]
        public void UnknownTagIsRejected()
        {
            // The compressed payload is a lone byte that the deserializer does not know as a tag.
            byte[] data = ObjectSerializer.Compress(new byte[] { 42 });
            Assert.Throws<System.IO.InvalidDataException>(() => new ObjectDeserializer().Deserialize(data, 1));
        }
    }
}
