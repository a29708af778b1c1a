/*
 * Carries the result of an operation on the active studio's items. LIST_ACTIVE, PLACE_ACTIVE,
 * SAVE_ACTIVE_USAGE and SAVE_ACTIVE_MESS each have a constructor that fixes the action and its
 * payload. Other actions come from the action-only constructor, which every other constructor
 * chains to for its reset.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class StudioItemEventArgs : EventArgs
{
  public enum Actions
  {
    LIST_ACTIVE, PLACE_ACTIVE, STORE_ACTIVE, CLEAR_ACTIVE, SAVE_ACTIVE_USAGE,
    SAVE_ACTIVE_MESS
  }

  public Actions action {get; private set;}
  public IList<StudioItemDomain> itemList {get; private set;}
  public StudioItemChangeDomain itemChange {get; private set;}
  public StudioMessChangeDomain messChange {get; private set;}
  public PlayerBalanceDomain usageBalance {get; private set;}
  public bool purchase {get; private set;}

  public StudioItemEventArgs(Actions action)
  {
    this.action = action;
    this.itemList = null;
    this.itemChange = null;
    this.messChange = null;
    this.usageBalance = null;
    this.purchase = false;
  }

  public StudioItemEventArgs(IList<StudioItemDomain> itemList) : this(Actions.LIST_ACTIVE)
  {
    this.itemList = itemList;
  }

  /// <summary>
  /// Only a placement sets purchase from the caller; every other event leaves it false.
  /// </summary>
  public StudioItemEventArgs(StudioItemChangeDomain itemChange, bool purchase) :
    this(Actions.PLACE_ACTIVE)
  {
    this.itemChange = itemChange;
    this.purchase = purchase;
  }

  /// <summary>
  /// This balance is stored in usageBalance, not under a shared playerBalance name.
  /// </summary>
  public StudioItemEventArgs(PlayerBalanceDomain usageBalance) :
    this(Actions.SAVE_ACTIVE_USAGE)
  {
    this.usageBalance = usageBalance;
  }

  public StudioItemEventArgs(StudioMessChangeDomain messChange) :
    this(Actions.SAVE_ACTIVE_MESS)
  {
    this.messChange = messChange;
  }
}

}
