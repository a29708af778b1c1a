namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioChange Outgoing Plugin Domain
	/// </summary>
	public class StudioChangeDomain
		: ServerDomain
	{
		/// <summary>
		/// The player's studio.
		/// </summary>
		public StudioDomain studio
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
		/// Constructs a new StudioChange Domain.
		/// </summary>
		public StudioChangeDomain()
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
			// A change has no key, so both the studio and the balance take part, compared through
			// the ServerDomain helper.
			if (obj == null || !(obj is StudioChangeDomain))
			{
				return false;
			}
			
			StudioChangeDomain instance = (StudioChangeDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// StudioDomain's own equality looks only at id. Whether the helper relies on that is
			// decided in ServerDomain.
			return base.Equals(this.studio, instance.studio)
				&& base.Equals(this.playerBalance, instance.playerBalance)
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// Both member hashes go through the helper, matching Equals.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.studio)
				+ base.GetHashCode(this.playerBalance)
				;
		}
		#endregion
	}
}
