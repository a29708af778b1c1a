namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Appearance Outgoing Plugin Domain
	/// </summary>
	public class AppearanceDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID of the Appearance.
		/// </summary>
		public Int64 id
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the Appearance.
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the Appearance.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gender the appearance is made for.
		/// </summary>
		public Gender gender
		{
			get;
			set;
		}
		
		/// <summary>
		/// The BodyPart that the Appearance is associated with.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.BodyPart"/>
		public BodyPart bodyPart
		{
			get;
			set;
		}
		
		/// <summary>
		/// The level required to access the Appearance.
		/// </summary>
		public Int16 level
		{
			get;
			set;
		}
		
		/// <summary>
		/// Determines if the player is wearing this Appearance.
		/// </summary>
		public Boolean worn
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Appearance Domain.
		/// </summary>
		public AppearanceDomain()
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
			// Appearances are identified by id alone. worn and level do not take part, so toggling
			// worn keeps the same identity.
			if (obj == null || !(obj is AppearanceDomain))
			{
				return false;
			}
			
			AppearanceDomain instance = (AppearanceDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Numeric id comparison, so equality needs no null handling.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash covers only id, matching Equals; Int64.GetHashCode folds the 64-bit id to
			// 32 bits.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
