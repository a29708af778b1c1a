/*
 * Reports a premium purchase status and a payment string together with a player balance.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class PaymentDomain : ServerDomain
	{
		public PremiumPurchaseStatus status {
			get;
			set;
		}

		public string payment {
			get;
			set;
		}

		public PlayerBalanceDomain playerBalance {
			get;
			set;
		}

		public PaymentDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is PaymentDomain)) {
				return(false);
			}
			PaymentDomain other = (PaymentDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// All three members must match. A null payment equals only another null, because
			// string == treats two nulls as equal.
			return(status == other.status
			  && payment == other.payment
			  && Equals(playerBalance, other.playerBalance)
			);
		}

		public override Int32 GetHashCode()
		{
			// payment is checked for null so an unset string adds 0 to the hash instead of
			// throwing; the balance goes through the base helper.
			return(GetType().Name.GetHashCode()
			  + status.GetHashCode()
			  + (payment == null ? 0 : payment.GetHashCode())
			  + GetHashCode(playerBalance)
			);
		}
	}
}
