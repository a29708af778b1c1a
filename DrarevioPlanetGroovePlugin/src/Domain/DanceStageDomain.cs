namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// DanceStage Outgoing Plugin Domain
	/// </summary>
	public class DanceStageDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID of the Stage
		/// </summary>
		public String id
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Name of the Stage
		/// </summary>
		public String name
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Asset of the Stage
		/// </summary>
		public String asset
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Fee for the Stage
		/// </summary>
		public Int16 fee
		{
			get;
			set;
		}
		
		/// <summary>
		/// List of Tokens and their counts
		/// </summary>
		public TokenDomain[] tokenList
		{
			get;
			set;
		}
		
		/// <summary>
		/// The Unlock date of the Stage
		/// </summary>
		public DateTime? unlockAt
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new DanceStage Domain.
		/// </summary>
		public DanceStageDomain()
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
			// A stage's identity is its id alone. Name, asset, fee, tokens and unlock date do not
			// affect equality or hashing.
			if (obj == null || !(obj is DanceStageDomain))
			{
				return false;
			}
			
			DanceStageDomain instance = (DanceStageDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// String == compares by value, so two stages with the same id text are equal even when
			// they are separate instances.
			return this.id == instance.id;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses only id, matching Equals, so stages can be keyed in dictionaries and
			// sets by id.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				;
		}
		#endregion
	}
}
