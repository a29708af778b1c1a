namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioContract Outgoing Plugin Domain
	/// </summary>
	public class StudioContractDomain
		: ServerDomain
	{
		/// <summary>
		/// Origin key of the staff.
		/// </summary>
		public StaffOrigin origin
		{
			get;
			set;
		}
		
		/// <summary>
		/// The ID of the staff member.
		/// </summary>
		public String staff
		{
			get;
			set;
		}
		
		/// <summary>
		/// The role of the staff member.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.StaffRole"/>
		public StaffRole role
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the staff member.
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the model.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The level of the staff member.
		/// </summary>
		public Int16 level
		{
			get;
			set;
		}
		
		/// <summary>
		/// The fee to hire this staff member.
		/// </summary>
		public Int16 fee
		{
			get;
			set;
		}
		
		/// <summary>
		/// The amount of standard cash earned by this staff member.
		/// </summary>
		public Int16 earnings
		{
			get;
			set;
		}
		
		/// <summary>
		/// Determines if you've hired this staff member.
		/// </summary>
		public Boolean hired
		{
			get;
			set;
		}
		
		/// <summary>
		/// The contract duration of this staff member.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.ContractDuration"/>
		public ContractDuration contractDuration
		{
			get;
			set;
		}
		
		/// <summary>
		/// End of the current contract. Null when no end time is set.
		/// </summary>
		public DateTime? contractEndAt
		{
			get;
			set;
		}
		
		/// <summary>
		/// The placement of the hired staff member.
		/// </summary>
		public String placement
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new StudioContract Domain.
		/// </summary>
		public StudioContractDomain()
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
			// A contract is identified by origin plus staff id. The same staff id under two
			// origins counts as two contracts, and hired state or placement does not change
			// identity.
			if (obj == null || !(obj is StudioContractDomain))
			{
				return false;
			}
			
			StudioContractDomain instance = (StudioContractDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// staff is compared by string value, so two null staff ids with the same origin are
			// equal.
			return this.origin == instance.origin
				&& this.staff == instance.staff
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// A null staff id contributes 0 so the hash never dereferences it.
			return this.GetType().Name.GetHashCode()
				+ this.origin.GetHashCode()
				+ (this.staff == null ? 0 : this.staff.GetHashCode())
				;
		}
		#endregion
	}
}
