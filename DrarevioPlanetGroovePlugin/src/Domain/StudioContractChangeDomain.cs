namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioContractChange Outgoing Plugin Domain
	/// </summary>
	public class StudioContractChangeDomain
		: ServerDomain
	{
		/// <summary>
		/// The studio contract that was hired.
		/// </summary>
		public StudioContractDomain studioContract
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
		/// Constructs a new StudioContractChange Domain.
		/// </summary>
		public StudioContractChangeDomain()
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
			// Both the contract and the balance take part, through the ServerDomain helper.
			if (obj == null || !(obj is StudioContractChangeDomain))
			{
				return false;
			}
			
			StudioContractChangeDomain instance = (StudioContractChangeDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// StudioContractDomain's own identity is origin plus staff id.
			return base.Equals(this.studioContract, instance.studioContract)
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
				+ base.GetHashCode(this.studioContract)
				+ base.GetHashCode(this.playerBalance)
				;
		}
		#endregion
	}
}
