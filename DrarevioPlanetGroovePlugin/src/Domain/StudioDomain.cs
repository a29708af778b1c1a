namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Studio Outgoing Plugin Domain
	/// </summary>
	public class StudioDomain
		: ServerDomain
	{
		/// <summary>
		/// The studio type ID.
		/// </summary>
		public Int32 id
		{
			get;
			set;
		}
		
		/// <summary>
		/// The city the studio is located in.
		/// </summary>
		public String city
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the Studio.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The X size of the studio's room.
		/// </summary>
		public Int32 sizeX
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Y size of the studio's room.
		/// </summary>
		public Int32 sizeY
		{
			get;
			set;
		}
		
		/// <summary>
		/// The additional score earned from expanding your studio.
		/// </summary>
		public Int64 expansionScore
		{
			get;
			set;
		}
		
		/// <summary>
		/// The sum of all studio scores of placed Products and StudioItems.
		/// </summary>
		public Int64 totalScore
		{
			// Sum of the scores of placed items, kept on the studio for display.
			get;
			set;
		}
		
		/// <summary>
		/// The number of messes in the studio.
		/// </summary>
		public Int16 messes
		{
			get;
			set;
		}
		
		/// <summary>
		/// The total capacity for messes any of the Studio's placed items.
		/// </summary>
		public Int16 maximumMesses
		{
			get;
			set;
		}
		
		/// <summary>
		/// Time of the last creation of a Mess object in the Studio.
		/// </summary>
		public DateTime? lastMessAt
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Studio Domain.
		/// </summary>
		public StudioDomain()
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
			// A studio is identified by its studio type id. Size, score and mess state do not
			// affect equality.
			if (obj == null || !(obj is StudioDomain))
			{
				return false;
			}
			
			StudioDomain instance = (StudioDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Int32 comparison.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses id alone, matching Equals.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
