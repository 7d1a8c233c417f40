/*
 * Marks a field or property for serialization; Name stays null unless a name is given.
 */
namespace Norribex
{
	using System;
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class SerializeMemberAttribute : Attribute
	{
		public SerializeMemberAttribute()
		{
			Name = null;
		}
		public SerializeMemberAttribute(string name)
		{
			Name = name;
		}
		public string Name { get; set; }
	}
}
