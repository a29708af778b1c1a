using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	/// <summary>
	/// Holds an order string and a token string. Equality needs both to match, so each one is part
	/// of the identity.
	/// </summary>
	public class PaymentOrderDomain : ServerDomain
	{
		public string order {
			get;
			set;
		}

		public string token {
			get;
			set;
		}

		public PaymentOrderDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is PaymentOrderDomain)) {
				return(false);
			}
			PaymentOrderDomain other = (PaymentOrderDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			return(order == other.order
			  && token == other.token
			);
		}

		/// <summary>
		/// Each string adds 0 when null, so an order whose token is not yet set can still be
		/// hashed; for example, order "A" with no token hashes as the type name plus the hash of
		/// "A".
		/// </summary>
		public override Int32 GetHashCode()
		{
			return(GetType().Name.GetHashCode()
			  + (order == null ? 0 : order.GetHashCode())
			  + (token == null ? 0 : token.GetHashCode())
			);
		}
	}
}
