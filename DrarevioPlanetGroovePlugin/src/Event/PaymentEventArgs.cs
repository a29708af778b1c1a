/*
 * Carries the result of a payment step. PURCHASE_PREMIUM pairs the chosen premium product with its
 * payment order, and EXECUTE carries the payment. The private constructor nulls all three payload
 * fields before the public one sets its own.
 */
using System;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class PaymentEventArgs : EventArgs
{
  public enum Actions {PURCHASE_PREMIUM, EXECUTE}

  public Actions action {get; private set;}
  public PremiumProductDomain premiumProduct {get; private set;}
  public PaymentOrderDomain paymentOrder {get; private set;}
  public PaymentDomain payment {get; private set;}

  public PaymentEventArgs(PremiumProductDomain premiumProduct, PaymentOrderDomain paymentOrder) :
    this(Actions.PURCHASE_PREMIUM)
  {
    this.premiumProduct = premiumProduct;
    this.paymentOrder = paymentOrder;
  }

  public PaymentEventArgs(PaymentDomain payment) : this(Actions.EXECUTE)
  {
    this.payment = payment;
  }

  private PaymentEventArgs(Actions action)
  {
    this.action = action;
    this.premiumProduct = null;
    this.paymentOrder = null;
    this.payment = null;
  }
}

}
