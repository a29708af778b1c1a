namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioSurface Outgoing Plugin Domain
	/// </summary>
	public class StudioSurfaceDomain
		: ServerDomain
	{
		/// <summary>
		/// The X position of the Surface.
		/// </summary>
		public Int32 positionX
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Y position of the Surface.
		/// </summary>
		public Int32 positionY
		{
			get;
			set;
		}
		
		/// <summary>
		/// The surface type ID for the Surface.
		/// </summary>
		public Int64 surface
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the Surface.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new StudioSurface Domain.
		/// </summary>
		public StudioSurfaceDomain()
		{
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Determines whether the specified System.Object is equal to the current System.Object.
		/// </summary>
		/// <param name="obj">The System.Object to compare with the current System.Object.</param>
		/// <returns>true if the specified System.Object is equal to the current System.Object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// A surface tile is identified by grid position alone. Replacing the surface type at
			// the same X and Y keeps it equal.
			if (obj == null || !(obj is StudioSurfaceDomain))
			{
				return false;
			}
			
			StudioSurfaceDomain instance = (StudioSurfaceDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Both coordinates must match. For example, (2,3) differs from (3,2).
			return this.positionX == instance.positionX
				&& this.positionY == instance.positionY
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash sums X and Y, so (2,3) and (3,2) collide but stay unequal through Equals.
			return this.GetType().Name.GetHashCode()
				+ this.positionX.GetHashCode()
				+ this.positionY.GetHashCode()
				;
		}
		#endregion
	}
}
