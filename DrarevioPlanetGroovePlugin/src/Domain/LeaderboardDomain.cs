namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Leaderboard Outgoing Plugin Domain
	/// </summary>
	public class LeaderboardDomain
		: ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"LeaderboardWrapper\":";

		/// <summary>
		/// The type of the leaderboard.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.LeaderboardType"/>
		public LeaderboardType type
		{
			get;
			set;
		}
		
		/// <summary>
		/// The session key or display name of the player.
		/// </summary>
		public String player
		{
			get;
			set;
		}
		
		/// <summary>
		/// The score of the player for this leaderboard.
		/// </summary>
		public Int64 score
		{
			get;
			set;
		}
		
		/// <summary>
		/// The rank of the player for this leaderboard.
		/// </summary>
		public Int64 rank
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Leaderboard Domain.
		/// </summary>
		public LeaderboardDomain()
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
			// A leaderboard entry is identified by board type plus player. Score and rank are left
			// out, so the same player's entry stays equal as their numbers change.
			if (obj == null || !(obj is LeaderboardDomain))
			{
				return false;
			}
			
			LeaderboardDomain instance = (LeaderboardDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// player is compared by string value. Two entries with a null player on the same board
			// are equal.
			return this.type == instance.type
				&& this.player == instance.player
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// A null player contributes 0, so entries with no player still hash without throwing.
			return this.GetType().Name.GetHashCode()
				+ this.type.GetHashCode()
				+ (this.player == null ? 0 : this.player.GetHashCode())
				;
		}
		#endregion
	}
}
