/*
 * Carries the result of a studio surface operation. LIST_ACTIVE holds the surface list and UNLOCK
 * holds the unlocked surface id with a player balance, while other actions such as PLACE_ACTIVE
 * come from the action-only constructor.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class StudioSurfaceEventArgs : EventArgs
{
  public enum Actions {LIST_ACTIVE, PLACE_ACTIVE, UNLOCK}

  public Actions action {get; private set;}
  public IList<StudioSurfaceDomain> surfaceList {get; private set;}
  public long surfaceId {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}

  public StudioSurfaceEventArgs(Actions action)
  {
    this.action = action;
    this.surfaceList = null;
    // surfaceId stays zero unless the unlock constructor sets it.
    this.surfaceId = 0;
    this.playerBalance = null;
  }

  public StudioSurfaceEventArgs(IList<StudioSurfaceDomain> surfaceList) :
    this(Actions.LIST_ACTIVE)
  {
    this.surfaceList = surfaceList;
  }

  public StudioSurfaceEventArgs(long surfaceId, PlayerBalanceDomain playerBalance) :
  this(Actions.UNLOCK)
  {
    this.surfaceId = surfaceId;
    this.playerBalance = playerBalance;
  }
}

}
