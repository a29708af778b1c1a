/*
 * Carries the result of an inventory operation: LIST carries the studio item list and SELL carries
 * a player balance.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class InventoryEventArgs : EventArgs
{
  public enum Actions {LIST, SELL}

  public Actions action {get; private set;}
  public IList<StudioItemDomain> inventoryList {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}

  public InventoryEventArgs(IList<StudioItemDomain> inventoryList) : this(Actions.LIST)
  {
    this.inventoryList = inventoryList;
  }

  public InventoryEventArgs(PlayerBalanceDomain playerBalance) : this(Actions.SELL)
  {
    this.playerBalance = playerBalance;
  }

  /// <summary>
  /// Private, so both actions can only be created with their payload; the other field stays null.
  /// </summary>
  private InventoryEventArgs(Actions action)
  {
    this.action = action;
    this.inventoryList = null;
    this.playerBalance = null;
  }
}

}
