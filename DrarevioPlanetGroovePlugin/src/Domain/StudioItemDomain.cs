namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// StudioItem Outgoing Plugin Domain
	/// </summary>
	public class StudioItemDomain
		: ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"StudioItemWrapper\":";

		/// <summary>
		/// Placement unique ID.
		/// </summary>
		public String placement
		{
			get;
			set;
		}
		
		/// <summary>
		/// The catalog item ID if the studio item was purchased.
		/// </summary>
		public Int64 item
		{
			get;
			set;
		}
		
		/// <summary>
		/// The item type if the studio item was purchased.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.ProductType"/>
		public ProductType type
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the product if the studio item was purchased.
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the product if the studio item was purchased.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The resale value of the object.
		/// </summary>
		public Int64 resale
		{
			get;
			set;
		}
		
		/// <summary>
		/// The studio score of the placed object.
		/// </summary>
		public Int64 score
		{
			get;
			set;
		}
		
		/// <summary>
		/// The type of placement of the object.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.PlacementType"/>
		public PlacementType placementType
		{
			get;
			set;
		}
		
		/// <summary>
		/// The X size of the item.
		/// </summary>
		public Int32 sizeX
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Y size of the item.
		/// </summary>
		public Int32 sizeY
		{
			get;
			set;
		}
		
		/// <summary>
		/// The X position of the item.
		/// </summary>
		public Int32 positionX
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Y position of the item.
		/// </summary>
		public Int32 positionY
		{
			get;
			set;
		}
		
		/// <summary>
		/// The rotation of the item.
		/// </summary>
		public ItemRotation rotation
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
		/// The maximum standard cash which can be collected from this item's cashbox.
		/// </summary>
		public Int64 maximumCashbox
		{
			get;
			set;
		}
		
		/// <summary>
		/// Time the cashbox was saved.
		/// </summary>
		public DateTime? cashboxSavedAt
		{
			get;
			set;
		}
		
		/// <summary>
		/// Boost fields describe the effect the placed item applies around it.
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
		
		/// <summary>
		/// Standard cash earned from the item.
		/// </summary>
		public Int16 earnings
		{
			get;
			set;
		}
		
		/// <summary>
		/// The quantity of the item that's purchased.
		/// </summary>
		public Int16 quantity
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new StudioItem Domain.
		/// </summary>
		public StudioItemDomain()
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
			// A studio item's identity is its placement id. The same catalog item placed twice has
			// two placements, so the two are distinct.
			if (obj == null || !(obj is StudioItemDomain))
			{
				return false;
			}
			
			StudioItemDomain instance = (StudioItemDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// String value comparison; two items with null placement are equal.
			return this.placement == instance.placement
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// A null placement hashes to 0 so unplaced items can still be stored in hashed
			// collections.
			return this.GetType().Name.GetHashCode()
				+ (this.placement == null ? 0 : this.placement.GetHashCode())
				;
		}
		#endregion
	}
}
