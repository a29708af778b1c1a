using System;

namespace Drarevio.Library.Pattern
{
	/// <summary>
	/// An interface kept by ConventionalInterface under its GUID.
	/// </summary>
	public interface IUnnamedInterface
	{
		Guid UnnamedGuid { get; }
	}

	/// <summary>
	/// Marks an IUnnamedInterface that provides its own GUID.
	/// </summary>
	public interface IUnnamedIdentifer
	{
	}
}
