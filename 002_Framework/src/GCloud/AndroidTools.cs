/*
 * Looks up an Android resource ID by name and type through the native gcloud library. Only six
 * type names are accepted.
 */
using System.Runtime.InteropServices;

namespace GCloud
{
    internal class AndroidResourceType
    {
        public const string ID = "id";
        public const string Layout = "layout";
        public const string Drawable = "drawable";
        public const string Menu = "menu";
        public const string String = "string";
        public const string Style = "style";
        public static bool Valied(string typeName)
        {
            if (typeName == ID ||
                typeName == Layout ||
                typeName == Drawable ||
                typeName == Menu ||
                typeName == String ||
                typeName == Style)
            {
                return true;
            }
            return false;
        }
    }

    public class AndroidResourceTools
    {
        /// <summary>
        /// Both strings are marshalled as null-terminated ANSI strings using the Cdecl calling
        /// convention.
        /// </summary>
        [DllImport("gcloud", CallingConvention = CallingConvention.Cdecl)]
        private static extern int gcloud_utils_get_res_id(
            [MarshalAs(UnmanagedType.LPStr)]string resName, [MarshalAs(UnmanagedType.LPStr)]string typeName);

        /// <summary>
        /// A type outside the six accepted names, such as "color", returns 0 without calling the
        /// native library.
        /// </summary>
        public static int GetResourceID(string resName, string typeName)
        {
            if (!AndroidResourceType.Valied(typeName))
            {
                return 0;
            }
            return gcloud_utils_get_res_id(resName, typeName);
        }
    }

}
