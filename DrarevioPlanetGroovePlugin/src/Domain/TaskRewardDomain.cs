namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// TaskReward Outgoing Plugin Domain
	/// </summary>
	public class TaskRewardDomain
		: ServerDomain
	{
		/// <summary>
		/// The ID of the Task.
		/// </summary>
		public Int64 task
		{
			get;
			set;
		}
		
		/// <summary>
		/// The index of the TaskReward.
		/// </summary>
		public Int16 reward
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reward kind; it tells which of product, studioItem or quantity applies.
		/// </summary>
		public TaskRewardType type
		{
			get;
			set;
		}
		
		public ProductDomain product
		{
			get;
			set;
		}
		
		public StudioItemDomain studioItem
		{
			get;
			set;
		}
		
		/// <summary>
		/// The amount of the reward for the currency or experience types.
		/// </summary>
		public Int64 quantity
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new TaskReward Domain.
		/// </summary>
		public TaskRewardDomain()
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
			// Rewards are identified by their task id plus their index within that task.
			if (obj == null || !(obj is TaskRewardDomain))
			{
				return false;
			}
			
			TaskRewardDomain instance = (TaskRewardDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Int64 comparison of the task id and Int16 comparison of the reward index.
			return this.task == instance.task
				&& this.reward == instance.reward
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses the task id and the reward index, consistent with Equals.
			return this.GetType().Name.GetHashCode()
				+ this.task.GetHashCode()
				+ this.reward.GetHashCode()
				;
		}
		#endregion
	}
}
