namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// MusicTrack Outgoing Plugin Domain
	/// </summary>
	public class MusicTrackDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID of the Music Track.
		/// </summary>
		public Int64 id
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the Music Track.
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The asset bundle name of the Music Track.
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The length of the Music Track in beats.
		/// </summary>
		public Int16 length
		{
			get;
			set;
		}
		
		/// <summary>
		/// The tempo of the Music Track.
		/// </summary>
		public Int16 tempo
		{
			get;
			set;
		}
		
		/// <summary>
		/// The genre ID of the Music Track.
		/// </summary>
		public Int32 genre
		{
			get;
			set;
		}
		
		/// <summary>
		/// Display name for the genre id above.
		/// </summary>
		public String genreName
		{
			get;
			set;
		}
		
		/// <summary>
		/// The artist ID of the Music Track.
		/// </summary>
		public Int64 artist
		{
			get;
			set;
		}
		
		/// <summary>
		/// Display name for the artist id above.
		/// </summary>
		public String artistName
		{
			get;
			set;
		}
		
		/// <summary>
		/// The album ID of the Music Track.
		/// </summary>
		public String album
		{
			get;
			set;
		}
		
		/// <summary>
		/// Display name for the album id above.
		/// </summary>
		public String albumName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Asset bundle name of the album artwork.
		/// </summary>
		public String albumAsset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The label of the Music Track.
		/// </summary>
		public String label
		{
			get;
			set;
		}
		
		/// <summary>
		/// The year that the Music Track was released.
		/// </summary>
		public Int16 year
		{
			get;
			set;
		}
		
		/// <summary>
		/// Determines if this Music Track is Featured.
		/// </summary>
		public Boolean featured
		{
			get;
			set;
		}
		
		/// <summary>
		/// The relative difficulty level of the Music Track.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.MusicTrackDifficulty"/>
		public MusicTrackDifficulty difficulty
		{
			get;
			set;
		}
		
		/// <summary>
		/// Determines if the player owns this Music Track.
		/// </summary>
		public Boolean owned
		{
			get;
			set;
		}
		
		/// <summary>
		/// The currency unit of the cost.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.Currency"/>
		public Currency currency
		{
			get;
			set;
		}
		
		/// <summary>
		/// The cost of the Music Track.
		/// </summary>
		public Int64 cost
		{
			get;
			set;
		}
		
		/// <summary>
		/// The current discount amount of the Music Track.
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
		
		/// <summary>
		/// Determines if the Music Track is currently active and able to be purchased or played.
		/// </summary>
		public Boolean active
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new MusicTrack Domain.
		/// </summary>
		public MusicTrackDomain()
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
			// A track's identity is its numeric id only. Ownership, price, discount and active
			// state do not affect equality, so an updated copy of a track replaces the old one in
			// id-keyed collections.
			if (obj == null || !(obj is MusicTrackDomain))
			{
				return false;
			}
			
			MusicTrackDomain instance = (MusicTrackDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Int64 comparison; no null handling is needed for the key.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses id only, consistent with Equals.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
