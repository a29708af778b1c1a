namespace System
{
	/// <summary>
	/// Marks an enum member for EnumExtensions.GetDescriptor and GetAllDescriptor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class Descriptor : Attribute
	{
	}
}
