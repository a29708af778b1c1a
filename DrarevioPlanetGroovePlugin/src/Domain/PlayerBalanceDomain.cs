namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// PlayerBalance Outgoing Plugin Domain
	/// </summary>
	public class PlayerBalanceDomain
		: ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"PlayerBalanceWrapper\":";

		/// <summary>
		/// The player's standard cash balance.
		/// </summary>
		public Int64 standardCash
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's premium cash balance.
		/// </summary>
		public Int64 premiumCash
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's experience.
		/// </summary>
		public Int64 experience
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's level.
		/// </summary>
		public Int16 level
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new PlayerBalance Domain.
		/// </summary>
		public PlayerBalanceDomain()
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
			// A balance has no key, so all four values take part. Any change in cash, experience
			// or level makes two balances unequal.
			if (obj == null || !(obj is PlayerBalanceDomain))
			{
				return false;
			}
			
			PlayerBalanceDomain instance = (PlayerBalanceDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Every member is numeric, so equality involves no null cases.
			return this.standardCash == instance.standardCash
				&& this.premiumCash == instance.premiumCash
				&& this.experience == instance.experience
				&& this.level == instance.level
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The sum of member hashes keeps the hash consistent with Equals. Balances with
			// swapped values, such as standard 5 and premium 7 versus 7 and 5, collide but stay
			// unequal.
			return this.GetType().Name.GetHashCode()
				+ this.standardCash.GetHashCode()
				+ this.premiumCash.GetHashCode()
				+ this.experience.GetHashCode()
				+ this.level.GetHashCode()
				;
		}
		#endregion
	}
}
