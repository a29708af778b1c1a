/*
 * A country given as a code and a display name, with the JSON wrapper prefix the server uses for
 * it.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class CountryDomain : ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"CountryWrapper\":";

		public string code {
			get;
			set;
		}

		public string name {
			get;
			set;
		}

		public CountryDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is CountryDomain)) {
				return(false);
			}
			CountryDomain other = (CountryDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Compares code only, so two entries with the same code but different names are equal,
			// and the hash agrees because it also draws on code alone.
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
