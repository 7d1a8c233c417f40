/*
 * String and char extension helpers: null or empty checks, repetition, ASCII identifier tests,
 * path separator tests, and parsing into Guid, primitive and enum values. A few StringBuilder
 * extensions append tab indentation and formatted lines.
 */
namespace Norribex
{
	using System;
	using System.IO;
	using System.Text;
	using JetBrains.Annotations;

	public static class StringUtil
	{
		[Pure]
		public static bool IsNullOrEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}

		[Pure]
		public static string EmptyIfNullString(this string value)
		{
			return value ?? string.Empty;
		}

		[Pure]
		public static bool HasValue(this string value)
		{
			return !string.IsNullOrEmpty(value);
		}

		/// <summary>
		/// Builds by repeated concatenation; a count of zero or less returns an empty string.
		/// </summary>
		public static string Repeat(this char c, int count)
		{
			string result = string.Empty;
			for (int i = 0; i < count; ++i)
				result += c.ToString();
			return result;
		}
		public static string Repeat(this string c, int count)
		{
			string result = string.Empty;
			for (int i = 0; i < count; ++i)
				result += c;
			return result;
		}

		[Pure]
		public static bool IsWhiteSpace(this char value)
		{
			return char.IsWhiteSpace(value);
		}

		/// <summary>
		/// Accepts only ASCII letters, digits and underscore, with no digit first: "_a1" passes,
		/// "1a" and non-ASCII letters fail.
		/// </summary>
		[Pure]
		public static bool IsIdentity(this string value)
		{
			if (string.IsNullOrEmpty(value))
				return false;

			char c = value[0];
			if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && c != '_')
				return false;

			for (int i = 1; i < value.Length; ++i)
			{
				c = value[i];
				if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && (c < '0' || c > '9') && c != '_')
					return false;
			}

			return true;
		}
		[Pure]
		public static bool IsFirstIdentity(this char value)
		{
			return ((value >= 'a' && value <= 'z') || (value >= 'A' && value <= 'Z')) || value == '_';
		}
		[Pure]
		public static bool IsIdentity(this char value)
		{
			return ((value >= 'a' && value <= 'z') || (value >= 'A' && value <= 'Z') || (value >= '0' && value <= '9')) || value == '_';
		}

		[Pure]
		public static bool IsPathSeperator(this char value)
		{
			return value == Path.AltDirectorySeparatorChar || value == Path.DirectorySeparatorChar;
		}
		
		/// <summary>
		/// Null or empty maps to Guid.Empty; any other malformed text makes the Guid constructor
		/// throw FormatException.
		/// </summary>
		[Pure]
		public static Guid ToGuid(this string value)
		{
			if (string.IsNullOrEmpty(value))
				return Guid.Empty;
			return new Guid(value);
		}

		/// <summary>
		/// Convert.ChangeType parses with the current culture, so decimal separators follow the
		/// machine's locale.
		/// </summary>
		public static T ParsePrimary<T>([NotNull] this string text)
		{
			return (T)Convert.ChangeType(text, typeof(T));
		}

		/// <summary>
		/// Enum.Parse is case-sensitive, also accepts numeric strings, and throws ArgumentException
		/// for unknown names.
		/// </summary>
		public static T ParseEnum<T>([NotNull] this string text) where T : IConvertible, IComparable
		{
			return (T)Enum.Parse(typeof(T), text);
		}

		public static StringBuilder Indent([NotNull] this StringBuilder text, int indent)
		{
			return text.Append('\t', indent);
		}

		public static StringBuilder FormatLine([NotNull] this StringBuilder text, [NotNull] string format, params object[] args)
		{
			return text.AppendLine(string.Format(format, args));
		}
	}
}
