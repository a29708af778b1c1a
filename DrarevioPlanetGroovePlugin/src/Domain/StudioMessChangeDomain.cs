namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioMessChange Outgoing Plugin Domain
	/// </summary>
	public class StudioMessChangeDomain
		: ServerDomain
	{
		/// <summary>
		/// Time of the last mess creation after the change. Null means none is recorded.
		/// </summary>
		public DateTime? lastMessAt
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
		/// Constructs a new StudioMessChange Domain.
		/// </summary>
		public StudioMessChangeDomain()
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
			// Both the mess time and the balance take part. The nullable time goes through the
			// ServerDomain helper.
			if (obj == null || !(obj is StudioMessChangeDomain))
			{
				return false;
			}
			
			StudioMessChangeDomain instance = (StudioMessChangeDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			return base.Equals(this.lastMessAt, instance.lastMessAt)
				&& base.Equals(this.playerBalance, instance.playerBalance)
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// Hash terms come from the helper to match Equals.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.lastMessAt)
				+ base.GetHashCode(this.playerBalance)
				;
		}
		#endregion
	}
}
