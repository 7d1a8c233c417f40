/*
 * Reflection and type-checking helpers, collection bounds checks, bit-flag operations on enum
 * values, and small conversions for Rect and dictionaries. The flag helpers read an enum's integer
 * value through GetHashCode and rebuild results with Enum.ToObject, which is how
 * TransformDirtyFlag and EntityAttachFlag are combined and tested elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Assertions;

namespace Norribex
{
    public static class Extensions
    {
        [Pure]
        public static bool CanAssign([NotNull] this Type type, object value)
        {
            // A null value fits any type that is not a value type.
            if ( value == null )
                return !type.IsValueType;
            return type.IsInstanceOfType(value);
        }

        [Pure]
        public static bool IsInheritOf(this Type source, Type target)
        {
            Assert.IsNotNull(source);
            Assert.IsNotNull(target);

            // Only the type itself or class inheritance counts; IsSubclassOf does not report
            // implemented interfaces.
            return (source == target) || source.IsSubclassOf(target);
        }

        [Pure]
        public static bool IsConcreteInheritOf(this Type source, Type target)
        {
            Assert.IsNotNull(source);
            Assert.IsNotNull(target);

            // Same test as IsInheritOf, but abstract classes and interfaces are rejected, so the
            // result names a type that can be created.
            return !source.IsAbstract && !source.IsInterface && ((source == target) || source.IsSubclassOf(target));
        }

        [Pure]
        public static Type[] ExtractGenericArgument(this Type type, Type generic_type)
        {
            // For example List<int> with typeof(List<>) returns [int], while the open definition
            // itself, a non-generic type or null returns null.
            if ( (type == null) || (type == generic_type) || !type.IsGenericType )
                return (null);
            if ( type.GetGenericTypeDefinition() != generic_type )
                return (null);
            return (type.GetGenericArguments());
        }

        [Pure]
        public static bool IsNull(object value)
        {
            return (value == null);
        }

        [Pure]
        public static bool IsNull<T>(T value) where T : struct
        {
            // Overload resolution picks this version for value-type arguments, which can never be
            // null.
            return (false);
        }

        #region Collection Extensions

        public static readonly Rect EmptyRect = new Rect(0f, 0f, 0f, 0f);

        [Pure]
        public static IEnumerable<T> Reverse<T>(this T[] array)
        {
            // Yields lazily from the last element to the first; a null array gives an empty
            // sequence.
            if ( array == null ) yield break;
            for ( var i = array.Length - 1; i >= 0; --i ) yield return array[i];
        }

        [Pure]
        public static bool OutOfRange([NotNull] this ICollection value, int index)
        {
            // This is the exact opposite of InBounds: true for negative indexes and for any index
            // at or past Count.
            return ((index < 0) || (index >= value.Count));
        }

        [Pure]
        public static bool InBounds<T>(this IList<T> list, int i)
        {
            return ((i >= 0) && (i < list.Count));
        }
        #endregion

        #region Flags Extensions
        [Pure]
        public static bool AnyFlags<T>(this T flags, T compare) where T : IConvertible, IComparable
        {
            var flags_value   = flags.GetHashCode();
            var compare_value = compare.GetHashCode();
            // True when any bit of compare is set, so flags 0b0101 against 0b0110 returns true,
            // while AllFlags on the same pair returns false.
            return ((flags_value & compare_value) != 0);
        }

        [Pure]
        public static bool AllFlags<T>(this T flags, T compare) where T : IConvertible, IComparable
        {
            var flags_value   = flags.GetHashCode();
            var compare_value = compare.GetHashCode();
            return ((flags_value & compare_value) == compare_value);
        }

        [Pure]
        public static T SetFlags<T>(this T flags, T compare) where T : IConvertible, IComparable
        {
            var flags_value     = flags.GetHashCode();
            var compare_value   = compare.GetHashCode();
            var new_value       = flags_value | compare_value;
            // Enum.ToObject rebuilds the result as T, so these builder methods need an enum type
            // and throw for other IConvertible types.
            return (T) Enum.ToObject(typeof(T), new_value);
        }

        [Pure]
        public static T ClearFlags<T>(this T flags, T compare) where T : IConvertible, IComparable
        {
            var flags_value     = flags.GetHashCode();
            var compare_value   = compare.GetHashCode();
            // Removes only the bits in compare: 0b0111 cleared by 0b0010 gives 0b0101.
            var new_value       = flags_value & ~compare_value;
            return (T) Enum.ToObject(typeof(T), new_value);
        }

        [Pure]
        public static T FilterFlags<T>(this T flags, T compare) where T : IConvertible, IComparable
        {
            var flags_value     = flags.GetHashCode();
            var compare_value   = compare.GetHashCode();
            var new_value       = flags_value & compare_value;
            return (T) Enum.ToObject(typeof(T), new_value);
        }
        #endregion
        public static bool IsEmpty(this Rect rect)
        {
            // A zero or negative width or height counts as empty, so EmptyRect is empty.
            return (rect.width <= 0f || rect.height <= 0f);
        }
        public static SerializedDictionary<TKey, TValue> ToSerializedDictionary<TKey, TValue>(this IDictionary<TKey, TValue> d)
        {
            // Keys and values are passed as two separate lists, so the pairing depends on both
            // collections enumerating in the same order.
            return new SerializedDictionary<TKey, TValue>(d.Keys.ToList(), d.Values.ToList());
        }
    }
}
