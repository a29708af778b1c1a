namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// MusicTrackBeat Outgoing Plugin Domain
	/// </summary>
	public class MusicTrackBeatDomain
		: ServerDomain
	{
		/// <summary>
		/// The beat of the note.
		/// </summary>
		public Single beat
		{
			get;
			set;
		}
		
		/// <summary>
		/// The type of the note.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Common.Constant.BeatInputKey"/>
		public BeatInputKey inputKey
		{
			get;
			set;
		}
		
		/// <summary>
		/// The camera that the note is recorded with.
		/// </summary>
		public Int16 camera
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new MusicTrackBeat Domain.
		/// </summary>
		public MusicTrackBeatDomain()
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
			// Notes are identified only by beat. inputKey and camera are ignored, so two notes on
			// the same beat with different keys are equal and collapse in a set.
			if (obj == null || !(obj is MusicTrackBeatDomain))
			{
				return false;
			}
			
			MusicTrackBeatDomain instance = (MusicTrackBeatDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Exact Single comparison: beats must match bit for bit apart from 0 and -0, which
			// compare equal.
			return this.beat == instance.beat
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash mirrors Equals by using only beat.
			return this.GetType().Name.GetHashCode()
				+ this.beat.GetHashCode()
				;
		}
		#endregion
	}
}
