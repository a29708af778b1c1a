namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// SkinColor Outgoing Plugin Domain
	/// </summary>
	public class SkinColorDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID number of the SkinColor.
		/// </summary>
		public Int32 id
		{
			get;
			set;
		}
		
		/// <summary>
		/// SkinColor, Red component
		/// </summary>
		public Int16 red
		{
			get;
			set;
		}
		
		/// <summary>
		/// SkinColor, Green component
		/// </summary>
		public Int16 green
		{
			get;
			set;
		}
		
		/// <summary>
		/// SkinColor, Blue component
		/// </summary>
		public Int16 blue
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new SkinColor Domain.
		/// </summary>
		public SkinColorDomain()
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
			// A skin color is identified by id. The RGB values do not take part in equality.
			if (obj == null || !(obj is SkinColorDomain))
			{
				return false;
			}
			
			SkinColorDomain instance = (SkinColorDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Int32 comparison.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses id alone, matching Equals.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
