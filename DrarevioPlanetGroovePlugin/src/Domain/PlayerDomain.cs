namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Player Outgoing Plugin Domain
	/// </summary>
	public class PlayerDomain
		: ServerDomain
	{
		/// <summary>
		/// The native ID of the Player.
		/// </summary>
		public String id
		{
			get;
			set;
		}
		
		/// <summary>
		/// This is the session key sent from the server to the client.
		/// </summary>
		public String session
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's country domain.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Plugin.Domain.CountryDomain"/>
		public CountryDomain country
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's Gender.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.Gender"/>
		public Gender gender
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's selected skin color domain.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Plugin.Domain.SkinColorDomain"/>
		public SkinColorDomain skinColor
		{
			get;
			set;
		}
		
		/// <summary>
		/// The client locale.
		/// </summary>
		public String locale
		{
			get;
			set;
		}
		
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
		
		/// <summary>
		/// The studio score of the player's studio.
		/// </summary>
		public Int64 studioScore
		{
			get;
			set;
		}
		
		/// <summary>
		/// The player's fame.
		/// </summary>
		public Int32 fame
		{
			get;
			set;
		}
		
		/// <summary>
		/// The expiry date of the player's fame.
		/// </summary>
		public DateTime? fameDecayAt
		{
			// Nullable: null means no decay time is set.
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Player Domain.
		/// </summary>
		public PlayerDomain()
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
			// A player's identity is id alone. Session, balances, fame and other state are
			// ignored, so refreshed copies of the same player are equal.
			if (obj == null || !(obj is PlayerDomain))
			{
				return false;
			}
			
			PlayerDomain instance = (PlayerDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// String == compares id by value, so two null ids are equal.
			return this.id == instance.id
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses only id, matching Equals; a null id contributes 0.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.id)
				;
		}
		#endregion
	}
}
