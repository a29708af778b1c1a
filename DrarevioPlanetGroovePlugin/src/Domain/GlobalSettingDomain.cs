namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// GlobalSetting Outgoing Plugin Domain
	/// </summary>
	public class GlobalSettingDomain
		: ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"GlobalSettingWrapper\":";

		/// <summary>
		/// The current date and time of the server.
		/// </summary>
		public DateTime serverDateTime
		{
			get;
			set;
		}
		
		/// <summary>
		/// The maximum amount of experience a player can gain from a single event.
		/// </summary>
		public Int64 experienceCap
		{
			get;
			set;
		}
		
		/// <summary>
		/// The ISO currency code of the currency that in-game prices are displayed and managed in.
		/// </summary>
		public String paymentCurrency
		{
			get;
			set;
		}
		
		/// <summary>
		/// The modifier on the Experience earned during lessons.
		/// </summary>
		public Single experienceModifierLesson
		{
			get;
			set;
		}
		
		/// <summary>
		/// The modifier on the Experience earned during task completion.
		/// </summary>
		public Single experienceModifierTask
		{
			get;
			set;
		}
		
		/// <summary>
		/// The modifier on the Experience earned during a Dance.
		/// </summary>
		public Single experienceModifierDance
		{
			get;
			set;
		}
		
		/// <summary>
		/// The amount of fame decayed per day.
		/// </summary>
		public Int16 fameDecay
		{
			get;
			set;
		}
		
		/// <summary>
		/// The maximum amount of fame a player can accumulate.
		/// </summary>
		public Int32 fameMaximum
		{
			get;
			set;
		}
		
		/// <summary>
		/// The fame bonus calculation divider.
		/// </summary>
		public Int16 fameBonus
		{
			get;
			set;
		}
		
		/// <summary>
		/// The studio score required to buy the player's access to a lesson.
		/// </summary>
		public Int16 lessonPlayerFee
		{
			get;
			set;
		}
		
		/// <summary>
		/// The number of standard cash the player earns from a lesson.
		/// </summary>
		public Int16 lessonPlayerEarnings
		{
			get;
			set;
		}
		
		/// <summary>
		/// The studio score required of the teacher to unlock their studio for lessons.
		/// </summary>
		public Int16 lessonFriendFee
		{
			get;
			set;
		}
		
		/// <summary>
		/// The number of standard cash the teacher earns from a lesson.
		/// </summary>
		public Int16 lessonFriendEarnings
		{
			get;
			set;
		}
		
		/// <summary>
		/// The minimum score required to go in a cool crate.
		/// </summary>
		public Int16 danceThreshold
		{
			get;
			set;
		}
		
		/// <summary>
		/// The number of crate score acquired from opening a chest.
		/// </summary>
		public Int16 crateMaximum
		{
			get;
			set;
		}
		
		/// <summary>
		/// The number of standard cash acquired from a chest.
		/// </summary>
		public Int16 crateEarnings
		{
			get;
			set;
		}
		
		/// <summary>
		/// The amount of experience from opening a chest.
		/// </summary>
		public Int16 crateExperience
		{
			get;
			set;
		}
		
		/// <summary>
		/// The mess list.
		/// </summary>
		public StudioItemDomain[] messList
		{
			get;
			set;
		}
		
		/// <summary>
		/// The list of Fame per Studio Score Range
		/// </summary>
		public FameScoreDomain[] fameScoreList
		{
			get;
			set;
		}
		
		/// <summary>
		/// List of Tokens and their counts
		/// </summary>
		public TokenDomain[] crateTokenList
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new GlobalSetting Domain.
		/// </summary>
		public GlobalSettingDomain()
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
			// Settings have no key, so every member takes part in equality. A change to any single
			// value makes two snapshots unequal.
			if (obj == null || !(obj is GlobalSettingDomain))
			{
				return false;
			}
			
			GlobalSettingDomain instance = (GlobalSettingDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// serverDateTime goes through the ServerDomain helper. Because it is part of equality,
			// two otherwise identical snapshots taken at different server times are unequal.
			return base.Equals(this.serverDateTime, instance.serverDateTime)
				&& this.experienceCap == instance.experienceCap
				&& this.paymentCurrency == instance.paymentCurrency
				&& this.experienceModifierLesson == instance.experienceModifierLesson
				&& this.experienceModifierTask == instance.experienceModifierTask
				&& this.experienceModifierDance == instance.experienceModifierDance
				&& this.fameDecay == instance.fameDecay
				&& this.fameMaximum == instance.fameMaximum
				&& this.fameBonus == instance.fameBonus
				&& this.lessonPlayerFee == instance.lessonPlayerFee
				&& this.lessonPlayerEarnings == instance.lessonPlayerEarnings
				&& this.lessonFriendFee == instance.lessonFriendFee
				&& this.lessonFriendEarnings == instance.lessonFriendEarnings
				&& this.danceThreshold == instance.danceThreshold
				&& this.crateMaximum == instance.crateMaximum
				&& this.crateEarnings == instance.crateEarnings
				&& this.crateExperience == instance.crateExperience
				&& base.Equals(this.messList, instance.messList)
				&& base.Equals(this.fameScoreList, instance.fameScoreList)
				&& base.Equals(this.crateTokenList, instance.crateTokenList)
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash sums every member compared in Equals, keeping the two consistent whenever
			// Equals returns true. Any added setting needs a term in both places.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.serverDateTime)
				+ this.experienceCap.GetHashCode()
				+ this.paymentCurrency.GetHashCode()
				+ this.experienceModifierLesson.GetHashCode()
				+ this.experienceModifierTask.GetHashCode()
				+ this.experienceModifierDance.GetHashCode()
				+ this.fameDecay.GetHashCode()
				+ this.fameMaximum.GetHashCode()
				+ this.fameBonus.GetHashCode()
				+ this.lessonPlayerFee.GetHashCode()
				+ this.lessonPlayerEarnings.GetHashCode()
				+ this.lessonFriendFee.GetHashCode()
				+ this.lessonFriendEarnings.GetHashCode()
				+ this.danceThreshold.GetHashCode()
				+ this.crateMaximum.GetHashCode()
				+ this.crateEarnings.GetHashCode()
				+ this.crateExperience.GetHashCode()
				+ base.GetHashCode(this.messList)
				+ base.GetHashCode(this.fameScoreList)
				+ base.GetHashCode(this.crateTokenList)
				;
		}
		#endregion
	}
}
