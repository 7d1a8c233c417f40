/*
 * Two empty PropertyAttribute markers with no fields or logic; they only tag serialized fields for
 * inspector code.
 */
using UnityEngine;

namespace BranoZo
{
    public class ToggleLeftAttribute : PropertyAttribute
    {
        public ToggleLeftAttribute()
        {
        }
    }


    public class ToggleEndAttribute : PropertyAttribute
    {
        public ToggleEndAttribute()
        {
        }
    }
}
