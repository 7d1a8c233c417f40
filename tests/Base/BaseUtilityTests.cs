/*
 * Tests small reflection and collection helpers. They cover a deep copy that needs [Serializable]
 * types, a dictionary that survives JsonUtility, flag enum helpers and attribute and hierarchy
 * lookup. Also covered are field copying between base and derived types, binding a base-class
 * method, weak-reference comparison, and flattening nested enumerators. The nested types are only
 * inputs for these checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Norribex;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BaseUtilityTests
    {
        public BaseUtilityTests() { TestEnvironment.Start(); }

        [Serializable] public class Record { public List<string> Names = new List<string>(); public Record Next; }
        public class NotSerializable { }

        [Fact]
        public void ObjectCopier_DeepCopy()
        {
            var source = new Record { Names = { "a" }, Next = new Record() };
            // The copy gets its own Next and its own Names list, so adding to the copy leaves the
            // source with one name.
            var copy = ObjectCopier.Clone(source);
            Assert.NotSame(source.Next, copy.Next);
            copy.Names.Add("b");
            Assert.Single(source.Names);
            // A null source of a serializable type gives null. A non-serializable type throws even
            // for null, so the type check comes first.
            Assert.Null(ObjectCopier.Clone<Record>(null));
            Assert.Throws<ArgumentException>(() => ObjectCopier.Clone<NotSerializable>(null));
        }

        [Serializable] public class Holder { public SerializedDictionary<string, int> Map; }
        public class MarkAttribute : Attribute { }
        [Mark] public class Animal { public int Legs = 4; public string Name; public virtual string Say() { return "..."; } }
        public class Dog : Animal { public bool Barks = true; public override string Say() { return "woof"; } }

        [Fact]
        public void SerializedDictionary_SurvivesTheJsonRoundTrip()
        {
            var holder = new Holder { Map = new Dictionary<string, int> { { "a", 1 }, { "b", 2 } }.ToSerializedDictionary() };
            // The JSON round trip must keep the entries, so b reads back as 2.
            Assert.Equal(2, JsonUtility.FromJson<Holder>(JsonUtility.ToJson(holder)).Map["b"]);
        }

        [Fact]
        public void Flags_AnyAllClearFilter()
        {
            var flags = EntityAttachFlag.Attach | EntityAttachFlag.UseScale;
            // Any needs one shared flag and All needs every one. Clear removes the given flags,
            // and Filter keeps only those set on both sides, so Spawn drops out.
            Assert.True(flags.AnyFlags(EntityAttachFlag.UseScale | EntityAttachFlag.Detach));
            Assert.False(flags.AllFlags(EntityAttachFlag.UseScale | EntityAttachFlag.Detach));
            Assert.Equal(EntityAttachFlag.Attach, flags.ClearFlags(EntityAttachFlag.UseScale));
            Assert.Equal(EntityAttachFlag.UseScale, flags.FilterFlags(EntityAttachFlag.UseScale | EntityAttachFlag.Spawn));
        }

        [Fact]
        public void TypeHelper_AttributesHierarchyAndFieldCopies()
        {
            Assert.NotNull(typeof(Dog).GetAttribute<MarkAttribute>());
            // The result runs from Dog up to and including Animal.
            Assert.Equal(new[] { typeof(Dog), typeof(Animal) }, typeof(Dog).GetTypeHiearchyUpward(typeof(Animal), true));
            var dog = new Dog { Legs = 3, Name = "rex", Barks = false };
            var animal = new Animal();
            // Copying the Dog into an Animal takes only Animal's fields, Legs and Name. Copying
            // that Animal into a new Dog sets those two and leaves Barks at its default true.
            TypeHelper.CopyFieldsOnSource(dog, animal);
            var puppy = new Dog();
            TypeHelper.CopyFieldsOnTarget(animal, puppy);
            Assert.Equal((3, "rex", true), (puppy.Legs, puppy.Name, puppy.Barks));
        }

        [Fact]
        public void Methody_CreateBaseMethod_CallsTheBaseVersion()
        {
            // Dog overrides Say, yet the bound delegate runs Animal's version and returns "...".
            Assert.Equal("...", Methody.CreateBaseMethod<Func<string>>(new Dog(), typeof(Animal), "Say", false)());
        }

        [Fact]
        public void WeakReferenceEquality_ComparesTheTargets()
        {
            var comparer = new WeakReferenceEquality();
            var target = new object();
            Assert.True(comparer.Equals(new WeakReference(target), new WeakReference(target)));
            Assert.False(comparer.Equals(new WeakReference(target), new WeakReference(new object())));
            // Two weak references to null compare equal.
            Assert.True(comparer.Equals(new WeakReference(null), new WeakReference(null)));
        }

        [Fact]
        public void Yield_ExpandYield_FlattensNestedEnumerators()
        {
            IEnumerator Inner()
            {
                yield return 2;
                yield return 3;
            }
            IEnumerator Outer()
            {
                yield return 1;
                yield return Inner();
                yield return 4;
            }
            var flat = Yield.ExpandYield(Outer());
            var steps = new List<object>();
            while (flat.MoveNext()) steps.Add(flat.Current);
            // ExpandYield steps into the enumerator that Outer yields, so Inner's 2 and 3 appear
            // in its place instead of the enumerator object.
            Assert.Equal(new object[] { 1, 2, 3, 4 }, steps);
        }
    }
}
