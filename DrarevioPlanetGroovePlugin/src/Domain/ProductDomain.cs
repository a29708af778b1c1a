namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Product Outgoing Plugin Domain
	/// </summary>
	public class ProductDomain
		: ServerDomain
	{
		/// <summary>
		/// The type of product.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.ProductType"/>
		public ProductType type
		{
			get;
			set;
		}
		
		/// <summary>
		/// The key of the product.
		/// </summary>
		public String item
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the product.
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the product.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The type of currency of the cost.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.Currency"/>
		public Currency currency
		{
			get;
			set;
		}
		
		/// <summary>
		/// The cost of the product.
		/// </summary>
		public Int64 cost
		{
			get;
			set;
		}
		
		/// <summary>
		/// The score of the product.
		/// </summary>
		public Int64 score
		{
			get;
			set;
		}
		
		/// <summary>
		/// The discount of the product.
		/// </summary>
		public Int16 discount
		{
			get;
			set;
		}
		
		/// <summary>
		/// When the discount starts.
		/// </summary>
		public DateTime? discountStartAt
		{
			get;
			set;
		}
		
		/// <summary>
		/// When the discount ends.
		/// </summary>
		public DateTime? discountEndAt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Gender the product is meant for.
		/// </summary>
		public Gender gender
		{
			get;
			set;
		}
		
		/// <summary>
		/// Body part the product applies to.
		/// </summary>
		public BodyPart bodyPart
		{
			get;
			set;
		}
		
		/// <summary>
		/// The target total score to unlock the appearance piece. (Initial unlock only, does not apply repeatedly when stock clears)
		/// </summary>
		public Int64 totalScore
		{
			get;
			set;
		}
		
		/// <summary>
		/// The required room x size to unlock the appearance piece. (Initial unlock only, does not apply repeatedly when stock clears)
		/// </summary>
		public Int32 requiredX
		{
			get;
			set;
		}
		
		/// <summary>
		/// The required room y size to unlock the appearance piece. (Initial unlock only, does not apply repeatedly when stock clears)
		/// </summary>
		public Int32 requiredY
		{
			get;
			set;
		}
		
		/// <summary>
		/// The amount of standard cash which accrues and can be collected by the player with this item placed.
		/// </summary>
		public Int64 cashbox
		{
			get;
			set;
		}
		
		/// <summary>
		/// Boost fields describe the effect a placed item has within its range.
		/// </summary>
		public BoostRangeType rangeType
		{
			get;
			set;
		}
		
		public Int16 rangeSize
		{
			get;
			set;
		}
		
		public BoostType boostType
		{
			get;
			set;
		}
		
		public Int16 boostRate
		{
			get;
			set;
		}
		
		public Int16 level
		{
			get;
			set;
		}
		
		/// <summary>
		/// Whether the player already owns this product.
		/// </summary>
		public Boolean owned
		{
			get;
			set;
		}
		
		/// <summary>
		/// Placement and size fields describe how the item occupies the studio grid.
		/// </summary>
		public PlacementType placementType
		{
			get;
			set;
		}
		
		public Int32 sizeX
		{
			get;
			set;
		}
		
		public Int32 sizeY
		{
			get;
			set;
		}
		
		/// <summary>
		/// Standard cash earned from the item.
		/// </summary>
		public Int16 earnings
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Product Domain.
		/// </summary>
		public ProductDomain()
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
			// A product's identity is the pair of type and item key. The same key under two
			// product types counts as two products.
			if (obj == null || !(obj is ProductDomain))
			{
				return false;
			}
			
			ProductDomain instance = (ProductDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// item is compared by string value.
			return this.type == instance.type
				&& this.item == instance.item
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash sums the type and item hashes to match the two-field Equals; a null item
			// contributes 0.
			return this.GetType().Name.GetHashCode()
				+ this.type.GetHashCode()
				+ base.GetHashCode(this.item)
				;
		}
		#endregion
	}
}
