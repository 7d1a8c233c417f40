/*
 * Static extension helpers over IEnumerable and IEnumerator. They test for null or empty, build
 * empty and single-item sequences, join a few leading items with a sequence, and drain a sequence
 * with optional per-element callbacks. Others search, build sets, list enum values, compare
 * sequences while tolerating null, and add indexes or pair two sequences by position. Most
 * builders are C# iterator blocks, so their code runs only when the caller enumerates the result,
 * and many overloads treat a null source as empty. The methods keep no shared state;
 * SequenceEqualNullable reuses IsNullOrEmpty.
 */
using System;
using JetBrains.Annotations;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.Assertions;

namespace Norribex
{
    /// <summary>
    /// 集合相关工具函数
    /// </summary>
    public static class Enumerably
    {
        /// <summary>
        /// 判断集合是否为null或空
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>([CanBeNull]this IEnumerable<T> @this)
        {
            // Any() advances a new enumerator at most once, so a deferred or infinite source is
            // not run in full, though its first step does execute.
            return (@this == null || !@this.Any());
        }
        
        /// <summary>
        /// 创建一个空的可枚举对象
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public static IEnumerator EmptyEnumerator()
        {
            // The yield break turns this into an iterator, so each call returns a new non-null
            // enumerator whose first MoveNext returns false.
            yield break;
        }
        
        /// <summary>
        /// 创建一个空的可枚举对象
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public static IEnumerator<T> EmptyEnumerator<T>()
        {
            yield break;
        }
        
        /// <summary>
        /// 创建一个空的可枚举对象
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable EmptyEnumerable()
        {
            yield break;
        }
        
        /// <summary>
        /// 创建一个空的可枚举对象
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> EmptyEnumerable<T>()
        {
            // Being an iterator method, each call allocates a new object, unlike the
            // Enumerable.Empty instance used by EmptyIfNull.
            yield break;
        }
        
        /// <summary>
        /// 转换为空集合，如果集合为null的话
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> EmptyIfNull<T>([CanBeNull]this IEnumerable<T> @this)
        {
            // Only null is replaced; an empty non-null sequence is returned as the same reference.
            return @this ?? Enumerable.Empty<T>();
        }

        
        /// <summary>
        /// 将任意类型对象转换为一个只有当前实例的可迭代类型
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> ToEnumerable<T>([CanBeNull]this T @this)
        {
            // A null argument still yields one element whose value is null, so the result is never
            // empty.
            yield return @this;
        }
        
        /// <summary>
        /// 创建一个序列
        /// </summary>
        /// <param name="items"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> Make<T>(params T[] items)
        {
            // The params array is returned as is, so Make(1, 2) hands back the int[] {1, 2} that
            // the compiler built for the call.
            return items;
        }
        
        /// <summary>
        /// 创建一个序列
        /// </summary>
        /// <param name="one"></param>
        /// <param name="enumerable"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> Make<T>(T one, IEnumerable<T> enumerable)
        {
            // Nothing here runs until enumeration starts; Make(0, new[] {1, 2}) yields 0, 1, 2,
            // and a null tail yields just 0.
            yield return one;
            if (enumerable == null)
            {
                yield break;
            }

            // The using declaration disposes the tail enumerator when iteration finishes, and also
            // when the consumer stops early and disposes this iterator.
            using var e = enumerable.GetEnumerator();
            while (e.MoveNext())
            {
                yield return e.Current;
            }
        }
        
        /// <summary>
        /// 创建一个序列
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <param name="enumerable"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> Make<T>(T one, T two, IEnumerable<T> enumerable)
        {
            // Same shape as the single-item overload with two leading items; Make(1, 2, null)
            // yields 1, 2.
            yield return one;
            yield return two;
            if (enumerable == null)
            {
                yield break;
            }

            using var e = enumerable.GetEnumerator();
            while (e.MoveNext())
            {
                yield return e.Current;
            }
        }
        
        /// <summary>
        /// 创建一个序列
        /// </summary>
        /// <param name="one"></param>
        /// <param name="two"></param>
        /// <param name="three"></param>
        /// <param name="enumerable"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> Make<T>(T one, T two, T three, IEnumerable<T> enumerable)
        {
            yield return one;
            yield return two;
            yield return three;
            if (enumerable == null)
            {
                yield break;
            }

            using var e = enumerable.GetEnumerator();
            while (e.MoveNext())
            {
                yield return e.Current;
            }
        }
        
        /// <summary>
        /// 创建一个序列
        /// </summary>
        /// <param name="items"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        [NotNull]
        public static IEnumerable<T> Make<T>([CanBeNull]this IEnumerable<T> @this, params T[] items)
        {
            // The source comes first and the items follow: new[] {1}.Make(2, 3) yields 1, 2, 3,
            // and a null source contributes nothing.
            if (@this != null)
            {
                foreach (var i in @this)
                {
                    yield return i;
                }
            }

            // items is null only when a null array is passed explicitly, because params otherwise
            // builds an array, even an empty one.
            if (items == null)
            {
                yield break;
            }
            
            foreach (var i in items)
            {
                yield return i;
            }
        }
        
        /// <summary>
        /// 等同于调用ToList,但无需导入System.Linq
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerable<T> @this)
        {
            // The source is run for its side effects and each element is discarded, so nothing is
            // stored as ToList would.
            if (@this == null)
                return;
            
            var enumerator = @this.GetEnumerator();
            while (enumerator.MoveNext())
            {
            }
        }
        
        /// <summary>
        /// 等同于while(Next())
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerator<T> @this)
        {
            // Draining starts from the enumerator's current position, so one that was partly
            // advanced runs only its remaining elements, and one already at its end returns at
            // once.
            if (@this == null)
                return;
            while (@this.MoveNext())
            {
            }
        }
        
        /// <summary>
        /// 对可枚举类型进行遍历
        /// </summary>
        /// <param name="this"></param>
        /// <param name="action"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerable<T> @this, Action<T> action)
        {
            if (@this == null)
                return;

            // A null action falls back to plain draining, so the source still runs to its end.
            if (action == null)
            {
                var enumerator = @this.GetEnumerator();
                while (enumerator.MoveNext())
                {
                }
            }
            else
            {
                // foreach disposes the enumerator after the loop, including when action throws.
                foreach (var element in @this)
                {
                    action(element);
                }
            }

        }
        
        /// <summary>
        /// 对迭代器进行遍历
        /// </summary>
        /// <param name="this"></param>
        /// <param name="action"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerator<T> @this, Action<T> action)
        {
            if (@this == null)
                return;
            
            // The enumerator belongs to the caller and is left undisposed at its end, so the
            // caller must dispose it if needed.
            if (action == null)
            {
                while (@this.MoveNext())
                {
                }
            }
            else
            {
                while (@this.MoveNext())
                {
                    action(@this.Current);
                }
            }
            
        }

        /// <summary>
        /// 对可枚举类型进行遍历，返回遍历时的索引值
        /// </summary>
        /// <param name="this"></param>
        /// <param name="action"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerable<T> @this, Action<T, int> action)
        {
            if (@this == null)
                return;

            if (action == null)
            {
                var enumerator = @this.GetEnumerator();
                while (enumerator.MoveNext())
                {
                }
            }
            else
            {
                // The index counts delivered elements from 0: for {a, b, c} the calls are (a, 0),
                // (b, 1), (c, 2).
                var i = 0;
                foreach (var element in @this)
                {
                    action(element, i++);
                }
            }
        }
        
        /// <summary>
        /// 对迭代器进行遍历，返回遍历时的索引值
        /// </summary>
        /// <param name="this"></param>
        /// <param name="action"></param>
        /// <typeparam name="T"></typeparam>
        public static void Execute<T>([CanBeNull]this IEnumerator<T> @this, Action<T, int> action)
        {
            if (@this == null)
                return;
            
            if (action == null)
            {
                while (@this.MoveNext())
                {
                }
            }
            else
            {
                // Counting starts at 0 from wherever the enumerator stands now, not from the start
                // of the underlying sequence.
                var i = 0;
                while (@this.MoveNext())
                {
                    action(@this.Current, i++);
                }
            }
            
        }

        /// <summary>
        /// 返回符合条件的第一个索引，索引如果不存在返回负数
        /// </summary>
        /// <param name="this"></param>
        /// <param name="match"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static int IndexOfFirst<T>([NotNull]this IEnumerable<T> @this, [NotNull]Predicate<T> match)
        {
            // The scan stops at the first match and returns its zero-based position: for {5, 8, 8}
            // with x == 8 the result is 1; no match or an empty source gives -1.
            var i = 0;
            foreach (var e in @this)
            {
                if (match(e))
                {
                    return i;
                }

                i++;
            }

            return -1;
        }
        
        /// <summary>
        /// Returns the first matching element, or default(T) when none match, which cannot be told
        /// apart from a matching element that equals default, such as 0 or null.
        /// </summary>
        public static T Find<T>([NotNull]this IEnumerable<T> @this, [NotNull]Predicate<T> match)
        {
            foreach (var e in @this)
            {
                if (match(e))
                {
                    return e;
                }

            }

            return default;
        }

        /// <summary>
        /// 指定索引移除
        /// </summary>
        /// <param name="this"></param>
        /// <param name="remove_index"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<T> RemoveAt<T>([NotNull]this IEnumerable<T> @this, int remove_index)
        {
            // The source is unchanged; a new deferred sequence skips one position, so {a, b,
            // c}.RemoveAt(1) yields a, c, and an index that is negative or past the end yields
            // every element.
            return @this.Where((item, index) => index != remove_index);
        }

        /// <summary>
        /// 添加一系列
        /// </summary>
        /// <param name="this"></param>
        /// <param name="items"></param>
        /// <typeparam name="T"></typeparam>
        public static void AddRange<T>([NotNull]this HashSet<T> @this, IEnumerable<T> items)     
        {
            // A null items argument leaves the set unchanged; items already present are skipped
            // because HashSet.Add returns false for them.
            if (items == null) return;
            foreach (var item in items) @this.Add(item);
        }

        /// <summary>
        /// 集合转Hash集
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static HashSet<T> ToSet<T>([NotNull]this IEnumerable<T> @this)
        {
            // The set uses the default equality comparer, so duplicates collapse: {1, 2, 2}
            // becomes {1, 2}.
            var set = new HashSet<T>();
            foreach (var item in @this) set.Add(item);
            return set;
        }
        
        /// <summary>
        /// Enum转集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<T> EnumValues<T>() 
        where T : IConvertible, IComparable => Enum.GetValues(typeof(T)).Cast<T>();

        /// <summary>
        /// 集合比较
        /// </summary>
        /// <param name="this"></param>
        /// <param name="right"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static bool SequenceEqualNullable<T>([CanBeNull]this IEnumerable<T> @this, IEnumerable<T> right)
        {
            // Null and empty count as equal on either side: (null, null), (null, {}) and ({},
            // null) all return true, while (null, {1}) returns false.
            if (@this == null)
            {
                return right.IsNullOrEmpty();
            }

            if (right == null)
            {
                return !@this.Any();
            }
            
            // Two non-null sequences are compared element by element in order with the default
            // comparer, so {1, 2} and {2, 1} differ.
            return @this.SequenceEqual(right);
        }

        /// <summary>
        /// Pairs an element with its zero-based position; WithIndex produces these.
        /// </summary>
        public struct IndexValue<T>
        {
            public int Index;
            public T Value;
        }
        
        /// <summary>
        /// linq扩展方法的常用功能之给集合加上遍历的索引
        /// </summary>
        /// <param name="this"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<IndexValue<T>> WithIndex<T>([NotNull] this IEnumerable<T> @this)
        {
            // Deferred like any Select: {x, y} yields {Index 0, Value x} and {Index 1, Value y}.
            return @this.Select((value, index) => new IndexValue<T> {Index = index, Value = value});
        }

        /// <summary>
        /// Plain mutable struct that holds one element from each of two sequences; MakePair
        /// produces these.
        /// </summary>
        public struct Pair<TFirst, TSecond>
        {
            public TFirst First;
            public TSecond Second;
        }

        /// <summary>
        /// 两个集合互相组合出一个有两个属性的集合
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <returns></returns>
        public static IEnumerable<Pair<T1, T2>> MakePair<T1, T2>([NotNull] IEnumerable<T1> first,
            [NotNull] IEnumerable<T2> second)
        {
            var e1 = first.GetEnumerator();
            var e2 = second.GetEnumerator();
            // Pairing stops at the shorter sequence: {1, 2, 3} with {a, b} yields (1, a), (2, b).
            // Because e1 moves first, it takes one extra step when the second sequence runs out
            // first.
            while (e1.MoveNext() && e2.MoveNext())
            {
                yield return new Pair<T1, T2>
                {
                    First = e1.Current, Second = e2.Current
                };
            }
        }
        
        /// <summary>
        /// Builds the dictionary at once, taking keys from first and values from second by position
        /// and stopping at the shorter sequence; a repeated key makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<T1, T2> MakeDictionary<T1, T2>([NotNull] IEnumerable<T1> first,
            [NotNull] IEnumerable<T2> second)
        {
            var e1 = first.GetEnumerator();
            var e2 = second.GetEnumerator();
            var ret = new Dictionary<T1, T2>();
            while (e1.MoveNext() && e2.MoveNext())
            {
                // Both the Unity assertion and Debug.Assert are compiled only under their build
                // symbols; without them a null key reaches Dictionary.Add, which throws
                // ArgumentNullException.
                Assert.IsFalse(e1.Current == null);
                System.Diagnostics.Debug.Assert(e1.Current != null);
                ret.Add(e1.Current, e2.Current);
            }

            return ret;
        }
    }
}
