/*
 * Builds one comparer from a chain of comparison functions tried in the order they were added: the
 * first non-zero result decides, and ties fall through to the next. With (by level, by id), two
 * items of equal level are ordered by id; if every function ties, or none were added, Compare
 * returns 0.
 */
using System;
using System.Collections.Generic;

//比较函数集合
namespace Framework
{
    public class CompareHander<T> : Comparer<T>
    {
        public CompareHander()
        {
        }

        public CompareHander(params Func<T, T, int>[] func)
        {
            for (int i = 0; i < func.Length; ++i)
            {
                addCompare(func[i]);
            }
        }

        public void addCompare(Func<T, T, int> func)
        {
            _compares = _compares ?? new List<Func<T, T, int>>();
            _compares.Add(func);
        }

        public override int Compare(T x, T y)
        {
            int count = _compares != null ? _compares.Count : 0;
            int return_v = 0;
            for (int i = 0; i < count; ++i)
            {
                Func<T, T, int> func = _compares[i];
                return_v = func(x, y);
                if (return_v != 0)
                    return return_v;
            }
            return return_v;
        }

        List<Func<T, T, int>> _compares;
    }
}
