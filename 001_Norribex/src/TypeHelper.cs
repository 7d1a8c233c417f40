/*
 * Reflection helpers: reading custom attributes, copying public fields between objects by name,
 * walking a type's base chain, zipping keys with values into a dictionary, and lazy object
 * creation. Field copies match fields by name, and SetValue throws if a same-named field has an
 * incompatible type. Type walks stop at the requested ancestor.
 */
namespace Norribex
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System;
	using JetBrains.Annotations;
	using UnityEngine.Assertions;
	public static class TypeHelper
	{
		/// <summary>
		/// Returns the first matching attribute, or null when there is none or member_info is null.
		/// </summary>
		public static T GetAttribute< T >(this ICustomAttributeProvider member_info, bool inherit = true) where T : Attribute
		{
			if (member_info == null)
				return null;
			var attributes = member_info.GetCustomAttributes(typeof(T), inherit);
			return !Enumerably.IsNullOrEmpty(attributes) ? (T)attributes[0] : null;
		}
		public static T[] GetAttributes< T >(this ICustomAttributeProvider member_info, bool inherit = true) where T : Attribute
		{
			if (member_info == null)
				return null;
			return (from T att in member_info.GetCustomAttributes(typeof(T), inherit) select att).ToArray();
		}

		// Utility Methods
		[NotNull]
		public static T MakeObject< T >(ref T value) where T : class, new()
		{
			if (value == null)
				value = new T();
			return value;
		}

		// Utility Methods
		public static void CopyFieldsOnSource([NotNull] object source, [NotNull] object target) 
		{
			var source_type = source.GetType();
			var target_type = target.GetType();
			
			// 자식 클래스에서 부모 클래스로 복사 (자식 클래스의 필드 중 부모 클래스에 없는 필드는 사라짐)
			var source_fields = source_type.GetFields();
			// GetFields() lists public fields only; private state is not copied.
			foreach (var source_field in source_fields)
			{
				var target_field = target_type.GetField(source_field.Name);
				if (target_field != null)
					target_field.SetValue(target, source_field.GetValue(source));
			}
		}
		public static void CopyFieldsOnTarget([NotNull] object source, [NotNull] object target) 
		{
			var source_type = source.GetType();
			var target_type = target.GetType();
			
			// 부모 클래스에서 자식 클래스로 복사 (별도의 복사본 초기화 절차가 필요 없음)
			var target_fields = target_type.GetFields();
			foreach (var target_field in target_fields)
			{
				var source_field = source_type.GetField(target_field.Name);
				if (source_field != null)
					target_field.SetValue(target, source_field.GetValue(source));
			}
		}

		/// <summary>
		/// For C : B : A with ancestor A, yields C, B, then A if include_ancestor. As an iterator,
		/// the Assert runs only once enumeration starts, not at the call.
		/// </summary>
		public static IEnumerable< Type > GetTypeHiearchyUpward([NotNull] this Type type, Type ancestor_type, bool include_ancestor)
		{
			Assert.IsTrue(type.IsSubclassOf(ancestor_type) || type == ancestor_type);

			Type this_type = type;
			while (this_type != null && this_type != ancestor_type)
			{
				yield return this_type;
				this_type = this_type.BaseType;
			}
			
			this_type = null;
			if (include_ancestor)
				yield return ancestor_type;
		}
		/// <summary>
		/// Reverses the upward walk, giving ancestor-first order: A, B, C.
		/// </summary>
		public static IEnumerable< Type > GetTypeHiearchyDownward([NotNull] this Type type, Type ancestor_type, bool include_ancestor)
		{
			return GetTypeHiearchyUpward(type, ancestor_type, include_ancestor).Reverse();
		}

		public static Dictionary< T, U > CreateDictionary< T, U >(IEnumerable< T > keys, IList< U > values)
		{
			// Pairs keys with values by position. Fewer values than keys throws
			// ArgumentOutOfRangeException, and a duplicate key throws ArgumentException.
			return keys.Select((k, i) => new {k, v = values[i]}).ToDictionary(x => x.k, x => x.v);
		}

		// GetFriendlyName.Invoke(this Type)는 Reflection 실행시 new System.Func<System.Type, string> 할당이 계속 일어나므로 이를 한 번만 할당해두도록 static 변수로 사용합니다.
		public static Func<Type, string> GetFriendlyName = _GetFriendlyName;
		/// <summary>
		/// Returns Type.Name only, so generic types show their arity suffix, such as "List`1".
		/// </summary>
		static string _GetFriendlyName(Type type)
		{
			return type == null ? null : type.Name;
		}
	}
}
