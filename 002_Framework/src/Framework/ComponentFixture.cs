/*
 * Stores a script object's field values on a Unity component as three parallel serialized arrays:
 * names, values and reference flags. A run-length table separates scalar fields from array fields.
 * PostLoad links a script object to the component, and Unity's OnEnable, OnDisable and OnDestroy
 * are then forwarded to it. RemapFields rebuilds the stored arrays in the order of the script's
 * current fields, matching old entries by name through FixtureLoader. The reference flags are
 * rebuilt from the values whenever they look inconsistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ComponentFixtureMenuAttribute : Attribute
	{
		public ComponentFixtureMenuAttribute(string menu_name)
		{
		}
	}

	[AddComponentMenu("ComponentFixture")]
	public class ComponentFixture:MonoBehaviour
	{
		[UsedImplicitly]
		[SerializeField]
		string _script_type_name = null;

		[SerializeField]
		int[] _type_guid_ints = null;

		[SerializeField]
		string[] _field_names;

        /// <summary>
        /// Yields one entry per stored field: -1 for a scalar field, or the element count for an
        /// array field. For example, five values with arrays {Next 1, Count 2} and {Next 1, Count
        /// 1} yield -1, 2, -1, 1. An array of zero elements yields 0.
        /// </summary>
        public IEnumerator<int> EnumValueLength()
		{
			if(_field_values == null)
				yield break;

			int field_count = _field_values.Length;
			int value_index = 0;
			if (_field_arrays != null) {
			int array_count = _field_arrays.Length;
				if (array_count > 0)
				{
					int array_index = 0;
					int next_array_value_index = _field_arrays[0].Next;
					while (true)
					{
						for (; value_index < next_array_value_index; value_index++)
							yield return -1;

						var array_length = _field_arrays[array_index].Count;
						value_index += array_length;
						yield return array_length;

						if(++array_index >= _field_arrays.Length)
							break;

						// The start of the next array is the previous array's start, plus its
						// length, plus the gap of scalar values before the next array.
						next_array_value_index = next_array_value_index + array_length
												 + _field_arrays[array_index].Next;
					}
				}
			}
			// Any values left after the last array are scalar fields.
			for (; value_index < field_count; value_index++)
				yield return -1;
		}


		public string[] FieldNames
		{
			get { return _field_names; }
		}

		public Object[] FieldValues
		{
			get { return _field_values; }
		}

		[SerializeField]
		Object[] _field_values;
	

		/// <summary>
		/// Next is the number of scalar values between the end of the previous array (or index 0
		/// for the first array) and the start of this array. Count is the number of elements in
		/// this array.
		/// </summary>
		[Serializable]
		struct ArrayInfo
		{
			public int Next;
			public int Count;
		}

		[SerializeField]
		ArrayInfo[] _field_arrays;

		/// <summary>
		/// Holds one flag per entry in _field_values, at the same index.
		/// </summary>
		[SerializeField]
		bool[] _field_references;

        public bool IsLinkFixtured()
        {
            return FixtureTarget != null;
        }
        /// <summary>
        /// Set by PostLoad and cleared by Relieve and OnDestroy.
        /// </summary>
        internal IComponentFixture FixtureTarget { get; private set; }
        public void Relieve()
        {
            FixtureTarget = null;
        }
        /// <summary>
        /// Logs an error with the stored script type name when no target is linked, then returns
        /// FixtureTarget as it is.
        /// </summary>
        [NotNull]
		public IComponentFixture ScriptFixture
		{
			get {
				if (FixtureTarget == null)
                {
                    Develop.LogErrorF("Component Fixture's target is null. component type = {0}", new object[] { _script_type_name });
				}
				return FixtureTarget;
			}
		}

		/// <summary>
		/// The target is linked and assigned before OnFixtureLoad runs. OnEnable is forwarded by
		/// hand because the component may already be enabled, and its own OnEnable would have run
		/// while FixtureTarget was still null.
		/// </summary>
		internal static void PostLoad(IComponentFixture script_object, ComponentFixture component_object)
		{
			ScriptSystem.Instance.LinkFixtureComponent(script_object, component_object);
            component_object.FixtureTarget = script_object;
            script_object.OnFixtureLoad();
			if (component_object.isActiveAndEnabled)
			{
                script_object.OnEnable();
			}
		}

		/// <summary>
		/// Notifies the target, then clears its link in ScriptSystem by passing null, then drops
		/// the reference.
		/// </summary>
		protected void OnDestroy()
		{
            if (FixtureTarget != null)
			{
                FixtureTarget.OnDestroy();
                ScriptSystem.Instance.LinkFixtureComponent(FixtureTarget, null);
                FixtureTarget = null;
			}
        }

        protected void OnEnable()
        {
			if (FixtureTarget != null)
			{
				FixtureTarget.OnEnable();
			}
		}

        protected void OnDisable()
        {
			if (FixtureTarget != null)
			{
				FixtureTarget.OnDisable();
			}
		}

		/// <summary>
		/// Takes a snapshot of the current stored data as a name-to-item map, then rebuilds the
		/// arrays in the order of fixture_script's fields.
		/// </summary>
		public void RemapFields([NotNull]object fixture_script)
		{
			var fields_map = new Dictionary<string, FieldItem>();
			_CollectFieldsRemap(fields_map);
			_RemapFields(fixture_script, fields_map);
		}

		void _RemapFields(object fixture_script, IDictionary<string, FieldItem> fields_map)
		{
			var field_names = new List<string>();
			var field_values = new List<Object>();
			var array_infos = new List<ArrayInfo>();
			var field_refers = new List<bool>();

			int last_array_value_count = 0;

			// Each step of this enumeration sets the state that EnumMatchableFieldName and
			// FixtureLoader.Field read below.
			var enum_name_value = FixtureLoader.Instance.EnumerateField(fixture_script);
			while (enum_name_value.MoveNext())
			{
				IEnumerator<string> name_matcher = FixtureLoader.Instance.EnumMatchableFieldName();
				bool has_reference = name_matcher.MoveNext();
				// The first candidate name is the one stored for the field. Later candidates are
				// only used to find old data.
				string field_name = name_matcher.Current;
				FieldItem field_value = default(FieldItem);
				while (true)
				{
					if (fields_map.TryGetValue(name_matcher.Current, out field_value))
					{
						// A matched entry is removed so that it cannot be taken by another field.
						fields_map.Remove(name_matcher.Current);
						has_reference = true;
						break;
					}
					if (name_matcher.MoveNext() == false)
					{
			
						// No candidate name matched. The field gets an empty item of the current
						// array kind, and its values carry no reference flag.
						field_value = new FieldItem()
									{
										IsArray = FixtureLoader.Field.IsArray,
									};
					
						has_reference = false;
						break;
					}
				}
				field_names.Add(field_name);
				{
					if (FixtureLoader.Field.IsArray)
					{
						var value_count = field_values.Count;
						// Next counts the values added since the last array ended. If the last
						// array ended at 3 and two scalars followed, value_count is 5 and Next is
						// 2.
						ArrayInfo array_info = new ArrayInfo { Next = value_count - last_array_value_count, Count = 0 };
					
						if (field_value.IsArray
							&& field_value.ArrayValues != null)
						{
							int i = 0;
							foreach (var value in field_value.ArrayValues)
							{
								field_values.Add(value);
								// A flag is true only when the old entry matched by name and its
								// stored flag at the same element position is set.
								field_refers.Add(has_reference 
								                  && field_value.ArrayHasReference != null
								                  && field_value.ArrayHasReference[i]);
								++i;
							}
						}

						last_array_value_count = field_values.Count;
						// Count is the number of elements this field added, or 0 when no old array
						// values exist.
						array_info.Count = last_array_value_count - value_count;
						array_infos.Add(array_info);
					}
					else
					{
						var obj = field_value.Value;
						field_values.Add(obj);
						field_refers.Add(has_reference 
						                 && field_value.HasReference);
					}
				}
			}

			//处理剩余的Fields
			_field_names = field_names.ToArray();
			_field_values = field_values.ToArray();
			_field_arrays = array_infos.ToArray();
			_field_references = field_refers.ToArray();
			field_names.Clear();
			field_values.Clear();
			array_infos.Clear();
			field_refers.Clear();
			last_array_value_count = 0;
			foreach (var entry in fields_map)
			{
				field_names.Add(entry.Key);
				
				var field_value = entry.Value;
				if (field_value.IsArray)
				{
					var value_count = field_values.Count;
					ArrayInfo array_info = new ArrayInfo { Next = value_count - last_array_value_count, Count = 0 };
						
					if (field_value.ArrayValues != null)
					{
						field_values.AddRange(field_value.ArrayValues);
						field_refers.AddRange(field_value.ArrayHasReference);
					}

					last_array_value_count = field_values.Count;
					array_info.Count = last_array_value_count - value_count;
					array_infos.Add(array_info);
				}
				else
				{
					field_values.Add(field_value.Value);
					field_refers.Add(field_value.HasReference);
				}
			
			}

		}

		/// <summary>
		/// Walks EnumValueLength together with _field_names and groups the flat values into one
		/// item per name. A key already in the map is not overwritten.
		/// </summary>
		void _CollectFieldsRemap(IDictionary<string, FieldItem> fields_map)
		{
			if (_field_values == null)
				return;

			if (_field_names == null)
				return;
                
			int field_index = 0;
			int value_index = 0;
			var value_enumerator = EnumValueLength();
			while (value_enumerator.MoveNext()) {
				// Stops when there are fewer names than field entries.
				if (field_index >= _field_names.Length)
					break;

				string key = _field_names[field_index++];
				if (fields_map.ContainsKey(key)) {
					continue;
				}

				int value_length = value_enumerator.Current;
				if (value_length < 0) {
					// Stops when a scalar field points past the end of the stored values.
					if (value_index >= _field_values.Length)
						break;

					fields_map.Add(key, new FieldItem { IsArray = false, Value = _field_values [value_index], HasReference = _HasReference (value_index) });
					++value_index;
				} else {
					// Clamps the array to the values that remain. A length of 4 with only 2 values
					// left gives 2.
					value_length = Math.Min (value_length, _field_values.Length - value_index);
					fields_map.Add (key, new FieldItem {
						IsArray = true,
						ArrayValues = _field_values.Skip (value_index).Take (value_length).ToArray (),
						ArrayHasReference = Enumerable.Range (value_index, value_length).Select (i => _HasReference (i)).ToArray ()
					});
					value_index += value_length;
				}
			}
		}

        /// <summary>
        /// Holds either a scalar (Value, HasReference) or an array (ArrayValues,
        /// ArrayHasReference), chosen by IsArray.
        /// </summary>
        struct FieldItem
        {
            public bool IsArray;
            public Object Value;
            public bool HasReference;

            public Object[] ArrayValues;
            public bool[] ArrayHasReference;
        }
        
        /// <summary>
        /// A negative index from validation means there is no flag, so the result is false.
        /// </summary>
        bool _HasReference(int index)
        {
            index = _GetValidValueIndex(index);
            return index >= 0 && _field_references[index];
        }

        /// <summary>
        /// Rebuilds the flags when they are missing, when their length differs from the values, or
        /// when a non-null value is flagged false. Returns -1 when there are no values or when the
        /// index lies past the end of the values.
        /// </summary>
        int _GetValidValueIndex(int index)
        {
            if (_field_values == null)
                return -1;

            if (_field_references == null
                || _field_references.Length != _field_values.Length)
			{
                _InitReferenceAssignment();
                return index;
			}

			if (index >= _field_values.Length)
                return -1;

            //非Null而标记为Null引用
            if (_field_values[index] && !_field_references[index])
			{
                _InitReferenceAssignment();
                return index;
			}

            return index;
        }

        void _InitReferenceAssignment()
        {
            if (_field_values == null)
			{
                _field_references = null;
                return;
			}

            _field_references = new bool[_field_values.Length];
            for (int i = 0; i < _field_values.Length; i++)
            {
                // The UnityEngine.Object bool conversion is false for null or destroyed objects,
                // so each flag records whether a live object is stored.
                _field_references[i] = _field_values[i];
            }
        }

    }
    
}
