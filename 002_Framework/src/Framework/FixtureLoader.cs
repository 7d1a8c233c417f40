using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Framework
{
    /// <summary>
    /// Copies the values stored in a ComponentFixture into the fields of a script object. The
    /// script backend says which fields exist (EnumerateField) and how to build and set them; the
    /// current field is shared through Field while EnumerateField is paused on it.
    /// </summary>
    public abstract class FixtureLoader
    {
        private static FixtureLoader _instance;

        public static FixtureLoader Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = ScriptSystem.Instance.CreateFixtureLoader();
                }
                return _instance;
            }
        }

        public static FieldState Field { get; protected set; }

        public abstract IEnumerator EnumerateField(object fixture_target);

        public abstract IEnumerator<string> EnumMatchableFieldName();

        protected abstract Array CreateFieldArray(int count);

        protected abstract IComponentFixture CreateChildFixture();

        protected abstract Array CreateChildFixtures(int count);

        protected abstract void SetFieldValue(object parent_target, object field_value);

        /// <summary>
        /// Each script field takes the stored entry of the first matching name; fields with no
        /// stored entry are left as they are. Child fixtures are built and loaded from the
        /// ComponentFixture stored for them, then the target is linked through PostLoad.
        /// </summary>
        public void LoadFixture(IComponentFixture fixture_target, ComponentFixture fixture_source)
        {
            var field_names = fixture_source.FieldNames;
            var field_values = fixture_source.FieldValues;
            var stored = new Dictionary<string, KeyValuePair<int, int>>();
            if (field_names != null && field_values != null)
            {
                int field_index = 0;
                int value_index = 0;
                var value_lengths = fixture_source.EnumValueLength();
                while (value_lengths.MoveNext() && field_index < field_names.Length)
                {
                    int length = value_lengths.Current;
                    string name = field_names[field_index++];
                    if (!stored.ContainsKey(name))
                    {
                        stored.Add(name, new KeyValuePair<int, int>(value_index, length));
                    }
                    value_index += length < 0 ? 1 : length;
                }
            }

            var fields = EnumerateField(fixture_target);
            while (fields.MoveNext())
            {
                var field = Field;
                KeyValuePair<int, int> entry = default(KeyValuePair<int, int>);
                bool found = false;
                var names = EnumMatchableFieldName();
                while (!found && names.MoveNext())
                {
                    found = stored.TryGetValue(names.Current, out entry);
                }
                if (!found)
                {
                    continue;
                }

                int start = entry.Key;
                int count = Math.Max(0, Math.Min(entry.Value, field_values.Length - start));
                object field_value;
                if (field.IsArray)
                {
                    Array array = field.IsFixture ? CreateChildFixtures(count) : CreateFieldArray(count);
                    for (int i = 0; i < count; i++)
                    {
                        array.SetValue(field.IsFixture ? _LoadChild(field_values[start + i], field) : field_values[start + i], i);
                    }
                    field_value = array;
                }
                else
                {
                    Object value = start < field_values.Length ? field_values[start] : null;
                    field_value = field.IsFixture ? _LoadChild(value, field) : value;
                }
                SetFieldValue(fixture_target, field_value);
            }

            ComponentFixture.PostLoad(fixture_target, fixture_source);
        }

        /// <summary>
        /// Loading a child runs EnumerateField again, which replaces Field, so the parent's field
        /// is put back afterwards.
        /// </summary>
        private object _LoadChild(Object value, FieldState field)
        {
            var child_source = value as ComponentFixture;
            if (child_source == null)
            {
                return null;
            }
            var child = CreateChildFixture();
            if (child != null)
            {
                LoadFixture(child, child_source);
            }
            Field = field;
            return child;
        }
    }
}
