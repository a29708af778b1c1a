namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// PremiumProduct Outgoing Plugin Domain
	/// </summary>
	public class PremiumProductDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID of the premium item.
		/// </summary>
		public Int32 id
		{
			get;
			set;
		}
		
		/// <summary>
		/// Asset bundle name of the product.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The numerical amount of the premium item.
		/// </summary>
		public Int64 amount
		{
			get;
			set;
		}
		
		/// <summary>
		/// The cost of the premium item.
		/// </summary>
		public Double price
		{
			get;
			set;
		}
		
		/// <summary>
		/// The current discount for this product.
		/// </summary>
		public Int16 discount
		{
			get;
			set;
		}
		
		/// <summary>
		/// When the discount period for this Product begins.
		/// </summary>
		public DateTime? discountStartAt
		{
			get;
			set;
		}
		
		/// <summary>
		/// When the discount period for this Product ends.
		/// </summary>
		public DateTime? discountEndAt
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new PremiumProduct Domain.
		/// </summary>
		public PremiumProductDomain()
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
			// Premium products are identified by id only. price, amount and discount are not
			// compared.
			if (obj == null || !(obj is PremiumProductDomain))
			{
				return false;
			}
			
			PremiumProductDomain instance = (PremiumProductDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Int32 comparison of the key.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses only id, consistent with Equals.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
