/*
 * Describes a body part and the asset string used for it; identity is the pair, so both Equals and
 * GetHashCode depend on bodyPart and asset together.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class AvatarAppearanceDomain : ServerDomain
	{
		public BodyPart bodyPart {
			get;
			set;
		}

		public string asset {
			get;
			set;
		}

		public AvatarAppearanceDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is AvatarAppearanceDomain)) {
				return(false);
			}
			AvatarAppearanceDomain other = (AvatarAppearanceDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// String == compares contents, so two instances built separately with the same body
			// part and asset text are equal.
			return(bodyPart == other.bodyPart
			  && asset == other.asset
			);
		}

		public override Int32 GetHashCode()
		{
			// bodyPart is an enum and is hashed directly, while asset goes through the base
			// helper.
			return(GetType().Name.GetHashCode()
			  + bodyPart.GetHashCode()
			  + GetHashCode(asset)
			);
		}
	}
}
