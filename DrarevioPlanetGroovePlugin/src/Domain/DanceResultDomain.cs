namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// DanceResult Outgoing Plugin Domain
	/// </summary>
	public class DanceResultDomain
		: ServerDomain
	{
		/// <summary>
		/// The player's balances after (un)locking a dance.
		/// </summary>
		public PlayerBalanceDomain playerBalance
		{
			get;
			set;
		}
		
		/// <summary>
		/// The resulting recipe list.
		/// </summary>
		public RecipeDomain[] recipeList
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's fame after finishing a dance.
		/// </summary>
		public Int32 currentFame
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new DanceResult Domain.
		/// </summary>
		public DanceResultDomain()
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
			// Equality covers the whole payload: balances, recipe list and fame. The list and the
			// balance are compared through the ServerDomain helper rather than through their own
			// Equals.
			if (obj == null || !(obj is DanceResultDomain))
			{
				return false;
			}
			
			DanceResultDomain instance = (DanceResultDomain) obj;
			
			// Same-reference check after the type test lets an instance equal itself without
			// comparing members.
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			return base.Equals(this.playerBalance, instance.playerBalance)
				&& base.Equals(this.recipeList, instance.recipeList)
				&& this.currentFame == instance.currentFame
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The type name seeds the sum so that unrelated domains with equal members tend to
			// hash apart. Each member term is added, and Int32 addition wraps silently on
			// overflow.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.playerBalance)
				+ base.GetHashCode(this.recipeList)
				+ this.currentFame.GetHashCode()
				;
		}
		#endregion
	}
}
