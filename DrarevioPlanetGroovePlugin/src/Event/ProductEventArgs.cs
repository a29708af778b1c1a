/*
 * Carries the result of a product catalogue lookup: skin colors, products by body part or by type,
 * or premium products. Each public constructor fixes its own action, and the private one resets
 * every field first.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class ProductEventArgs : EventArgs
{
  public enum Actions {LIST_SKIN_COLOR, LIST_BODY_PART, LIST_TYPE, LIST_PREMIUM}

  public Actions action {get; private set;}
  public IList<SkinColorDomain> skinColorList {get; private set;}
  public ProductType type {get; private set;}
  public BodyPart bodyPart {get; private set;}
  public IList<ProductDomain> productList {get; private set;}
  public IList<PremiumProductDomain> premiumProductList {get; private set;}

  public ProductEventArgs(IList<SkinColorDomain> skinColorList) : this(Actions.LIST_SKIN_COLOR)
  {
    this.skinColorList = skinColorList;
  }

  /// <summary>
  /// A body part list is always marked APPEARANCE, so listeners filtering on type still receive it.
  /// </summary>
  public ProductEventArgs(BodyPart bodyPart, IList<ProductDomain> productList) :
    this(Actions.LIST_BODY_PART)
  {
    this.type = ProductType.APPEARANCE;
    this.bodyPart = bodyPart;
    this.productList = productList;
  }

  /// <summary>
  /// Unlike the body part constructor, this one keeps the caller's type, and bodyPart stays at the
  /// enum's zero value.
  /// </summary>
  public ProductEventArgs(ProductType type, IList<ProductDomain> productList) :
    this(Actions.LIST_TYPE)
  {
    this.type = type;
    this.productList = productList;
  }

  /// <summary>
  /// Premium products use their own list field, so productList stays null here.
  /// </summary>
  public ProductEventArgs(IList<PremiumProductDomain> premiumProductList) :
    this(Actions.LIST_PREMIUM)
  {
    this.premiumProductList = premiumProductList;
  }

  private ProductEventArgs(Actions action)
  {
    this.action = action;
    this.skinColorList = null;
    // Both enums start at their zero value, which only matters for the list actions that set them.
    this.type = 0;
    this.bodyPart = 0;
    this.productList = null;
    this.premiumProductList = null;
  }
}

}
