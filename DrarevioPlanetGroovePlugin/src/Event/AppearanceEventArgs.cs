namespace Drarevio.PlanetGroove.Plugin.Event
{
		 
	using System;
	using System.Collections.Generic;
	using Drarevio.PlanetGroove.Plugin.Domain;
	
	/// <summary>
	/// PlanetGroove Plugin Appearance Application Event Message
	/// </summary>
	public class AppearanceEventArgs
		: EventArgs
	{
		/// <summary>
		/// Available actions for this Event Message.
		/// </summary>
		public enum Actions
		{
			/// <summary>
			/// Creation and worn actions carry appearanceList; SAVE carries appearanceChange.
			/// </summary>
			LIST_CREATION,
			LIST_WORN,
			SAVE,
		}
		
		/// <summary>
		/// Set only through the constructors; read-only to handlers.
		/// </summary>
		public Actions action
		{
			get;
			private set;
		}
		
		/// <summary>
		/// The list of Appearance domains to list or set as worn.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Plugin.Domain.AppearanceDomain"/>
		public IList<AppearanceDomain> appearanceList
		{
			get;
			private set;
		}
		
		/// <summary>
		/// The Incoming Appearance Change domain.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Plugin.Domain.AppearanceChangeDomain"/>
		public AppearanceChangeDomain appearanceChange
		{
			get;
			private set;
		}

		/// <summary>
		/// Constructs an AppearanceEventArgs instance for a creation and a worn event.
		/// </summary>
		/// <seealso cref="Drarevio.PlanetGroove.Plugin.Domain.AppearanceDomain"/>
		public AppearanceEventArgs(Actions action, IList<AppearanceDomain> appearanceList)
			: this(action)
		{
			this.appearanceList = appearanceList;
		}
		
		/// <summary>
		/// Constructs an AppearanceEventArgs instance for a save event.
		/// </summary>
		public AppearanceEventArgs(AppearanceChangeDomain appearanceChange)
			: this(Actions.SAVE)
		{
			this.appearanceChange = appearanceChange;
		}
		
		/// <summary>
		/// Shared constructor; it clears both payloads so only the one set by the public
		/// constructor is non-null.
		/// </summary>
		private AppearanceEventArgs(Actions action)
		{
			this.action = action;
			this.appearanceList = null;
			this.appearanceChange = null;
		}
	}
}
