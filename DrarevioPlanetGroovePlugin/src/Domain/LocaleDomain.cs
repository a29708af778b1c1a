/*
 * A locale given as a code and a display name, with the JSON wrapper prefix the server uses for
 * it.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class LocaleDomain : ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"LocaleWrapper\":";

		public string code {
			get;
			set;
		}

		public string name {
			get;
			set;
		}

		public LocaleDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is LocaleDomain)) {
				return(false);
			}
			LocaleDomain other = (LocaleDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Compares code only, so two locales with the same code but different names are equal,
			// and the hash agrees because it uses code alone.
			return(code == other.code);
		}

		public override Int32 GetHashCode()
		{
			return(GetType().Name.GetHashCode()
			  + code.GetHashCode()
			);
		}
	}
}
