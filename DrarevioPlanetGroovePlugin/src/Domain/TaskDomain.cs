namespace Drarevio.PlanetGroove.Plugin.Domain
{
	using System;
	using Drarevio.PlanetGroove.Common.Constant;
	using Drarevio.PlanetGroove.Common.Domain;
	
	
	/// <summary>
	/// Task Outgoing Plugin Domain
	/// </summary>
	public class TaskDomain
		: ServerDomain
	{
		/// <summary>
		/// Task id; together with log it forms the task's identity.
		/// </summary>
		public Int64 id
		{
			get;
			set;
		}
		
		public String name
		{
			get;
			set;
		}
		
		public String description
		{
			get;
			set;
		}
		
		public TaskObjective objective
		{
			get;
			set;
		}
		
		/// <summary>
		/// Time limit of the task. The unit is set by the server.
		/// </summary>
		public Int16 timeLimit
		{
			get;
			set;
		}
		
		public DateTime? startAt
		{
			get;
			set;
		}
		
		public DateTime? endAt
		{
			get;
			set;
		}
		
		public Boolean daily
		{
			get;
			set;
		}
		
		public Int64 targetAmount
		{
			get;
			set;
		}
		
		public ProductType targetType
		{
			get;
			set;
		}
		
		public String target
		{
			get;
			set;
		}
		
		public String targetName
		{
			get;
			set;
		}
		
		public String targetAsset
		{
			get;
			set;
		}
		
		public BodyPart targetBodyPart
		{
			get;
			set;
		}
		
		public Int32 targetSizeX
		{
			get;
			set;
		}
		
		public Int32 targetSizeY
		{
			get;
			set;
		}
		
		public String targetArtistName
		{
			get;
			set;
		}
		
		public String targetAlbumName
		{
			get;
			set;
		}
		
		/// <summary>
		/// Together with id, log distinguishes task instances in equality.
		/// </summary>
		public String log
		{
			get;
			set;
		}
		
		public Int64 value
		{
			get;
			set;
		}
		
		public TaskStatus status
		{
			get;
			set;
		}
		
		/// <summary>
		/// Not nullable: an unset value is DateTime.MinValue.
		/// </summary>
		public DateTime acceptedAt
		{
			get;
			set;
		}
		
		#region Delegates
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a new Task Domain.
		/// </summary>
		public TaskDomain()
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
			// A task is identified by id plus log. Progress value and status are not compared, so
			// progress updates keep the same identity.
			if (obj == null || !(obj is TaskDomain))
			{
				return false;
			}
			
			TaskDomain instance = (TaskDomain) obj;
			
			if (Object.ReferenceEquals(this, instance))
			{
				return true;
			}
			
			// log is compared by string value; two null logs are equal.
			return this.id == instance.id
				&& this.log == instance.log
				;
		}
		
		/// <summary>
		/// Returns a hash code for the current System.Object. 
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override Int32 GetHashCode()
		{
			// Hash terms for id and log mirror Equals; a null log contributes 0.
			return this.GetType().Name.GetHashCode()
				+ this.id.GetHashCode()
				+ base.GetHashCode(this.log)
				;
		}
		#endregion
	}
}
