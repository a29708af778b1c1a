namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// TaskChange Outgoing Plugin Domain
	/// </summary>
	public class TaskChangeDomain
		: ServerDomain
	{
		/// <summary>
		/// List of active tasks.
		/// </summary>
		public TaskDomain[] taskList
		{
			get;
			set;
		}
		
		/// <summary>
		/// List of task rewards claimed.
		/// </summary>
		public TaskRewardDomain[] rewardList
		{
			get;
			set;
		}
		
		/// <summary>
		/// Number of timed out tasks
		/// </summary>
		public Int32 timedOutTasks
		{
			get;
			set;
		}
		
		/// <summary>
		/// Number of failed tasks
		/// </summary>
		public Int32 failedTasks
		{
			get;
			set;
		}
		
		/// <summary>
		/// Player balance after the task change.
		/// </summary>
		public PlayerBalanceDomain playerBalance
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new TaskChange Domain.
		/// </summary>
		public TaskChangeDomain()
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
			// Equality covers the active task list, both counters and the balance. rewardList is
			// not compared.
			if (obj == null || !(obj is TaskChangeDomain))
			{
				return false;
			}
			
			TaskChangeDomain instance = (TaskChangeDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// Lists and the balance are compared through the ServerDomain helper.
			return base.Equals(this.taskList, instance.taskList)
				&& this.timedOutTasks == instance.timedOutTasks
				&& this.failedTasks == instance.failedTasks
				&& base.Equals(this.playerBalance, instance.playerBalance)
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// The hash uses the same members as Equals and likewise leaves out rewardList.
			return this.GetType().Name.GetHashCode()
				+ base.GetHashCode(this.taskList)
				+ this.timedOutTasks.GetHashCode()
				+ this.failedTasks.GetHashCode()
				+ base.GetHashCode(this.playerBalance)
				;
		}
		#endregion
	}
}
