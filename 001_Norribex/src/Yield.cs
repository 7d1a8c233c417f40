/*
 * Flattens nested coroutines: whenever the enumerator yields another IEnumerator, that one's items
 * are yielded in its place, recursively, giving one flat sequence.
 */
using System.Collections;

public static class Yield
{
    public static IEnumerator ExpandYield( IEnumerator parent_i)
    {
        while (parent_i.MoveNext())
        {
            var child_i
                = parent_i.Current as IEnumerator;
            if (child_i == null)
                yield return parent_i.Current;
            else
            {
                var expanded_i
                    = ExpandYield(child_i);
                while (expanded_i.MoveNext())
                    yield return expanded_i.Current;
            }
        }
    }
}
