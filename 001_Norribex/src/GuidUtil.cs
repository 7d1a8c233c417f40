/*
 * Guid helpers: the standard hyphenated string and byte lengths, and a test for the all-zero
 * value.
 */
using System;
using JetBrains.Annotations;

namespace Norribex
{
    public static class GuidUtil
    {
        public const int GUID_STRING_LENGTH = 36;
        public const int GUID_BYTE_LENGTH   = 16;

        public static bool IsEmpty(this Guid guid)
        {
                return (guid == Guid.Empty);
        }
    }

}
