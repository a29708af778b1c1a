namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioItemChange Outgoing Plugin Domain
	/// </summary>
	public class StudioItemChangeDomain
		: ServerDomain
	{
		/// <summary>
		/// The list of  studio item domains.
		/// </summary>
		public StudioItemDomain[] studioItemList
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's balance.
		/// </summary>
		public PlayerBalanceDomain playerBalance
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new StudioItemChange Domain.
		/// </summary>
		public StudioItemChangeDomain()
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
			// Both the item list and the balance take part, through the ServerDomain helper.
			if (obj == null || !(obj is StudioItemChangeDomain))
			{
				return false;
			}
			
			StudioItemChangeDomain instance = (StudioItemChangeDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Element comparison inside the list uses StudioItemDomain identity rules only where
			// the helper delegates to Equals.
			return base.Equals(this.studioItemList, instance.studioItemList)
				&& base.Equals(this.playerBalance, instance.playerBalance)
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// Member hashes come from the helper, consistent with Equals.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.studioItemList)
				+ base.GetHashCode(this.playerBalance)
				;
		}
		#endregion
	}
}
