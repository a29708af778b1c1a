/*
 * Holds a message code with optional typed arguments and hands the arguments out only as plain
 * values.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;
using Drarevio.PlanetGroove.Plugin.Constant;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public sealed class DomainServerMessage
	{
		public DomainServerMessageCode code {
			get;
			set;
		}

		public ServerMessageArgument[] argumentList {
			// The getter is private, so outside code can set the arguments but can only read them
			// through GetArguments.
			private get;
			set;
		}

		public DomainServerMessage()
		{
		}

		public DomainServerMessage(DomainServerMessageCode code, params ServerMessageArgument[] argumentList)
		{
			this.code = code;
			this.argumentList = argumentList;
		}

		/// <summary>
		/// Returns null when no argument array was set, as after the parameterless constructor.
		/// Calling the params constructor with no arguments gives an empty array instead. Otherwise
		/// each entry is that argument's GetValue result, in the same order.
		/// </summary>
		public Object[] GetArguments()
		{
			Object[] arguments = null;
			if(argumentList != null) {
				arguments = new Object[argumentList.Length];
				for(Int32 index = 0; index < arguments.Length; ++index) {
					arguments[index] = argumentList[index].GetValue();
				}
			}
			return(arguments);
		}
	}
}
