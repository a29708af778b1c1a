namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// MusicTrackAnimation Outgoing Plugin Domain
	/// </summary>
	public class MusicTrackAnimationDomain
		: ServerDomain
	{
		/// <summary>
		/// The beat to play the animation at.
		/// </summary>
		public Single beat
		{
			get;
			set;
		}
		
		/// <summary>
		/// The name of the animation to play.
		/// </summary>
		public String animation
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new MusicTrackAnimation Domain.
		/// </summary>
		public MusicTrackAnimationDomain()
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
			// Animations are identified only by beat. Two cues on the same beat with different
			// animation names are equal.
			if (obj == null || !(obj is MusicTrackAnimationDomain))
			{
				return false;
			}
			
			MusicTrackAnimationDomain instance = (MusicTrackAnimationDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// beat is a Single compared exactly, so 1.5f and 1.5000001f are different cues.
			return this.beat == instance.beat
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses beat alone, matching Equals. The animation name is left out, like in
			// Equals.
			return this.GetType().Name.GetHashCode()
				+ this.beat.GetHashCode()
				;
		}
		#endregion
	}
}
