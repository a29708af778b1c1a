/*
 * Carries the result of a studio operation. The action-only and action-with-studio constructors
 * let the caller name the action, while EXPAND_ACTIVE and UNLOCK have constructors that fix it.
 * All of them chain to the first, which zeroes the studio number and nulls the rest.
 */
using System;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class StudioEventArgs : EventArgs
{
  public enum Actions
  {
    SETUP, GET_ACTIVE, SET_ACTIVE, CHANGE_ACTIVE_NAME, SAVE_ACTIVE_HAPPINESS, EXPAND_ACTIVE,
    UNLOCK
  }

  public Actions action {get; private set;}
  public int studio {get; private set;}
  public StudioDomain activeStudio {get; private set;}
  public StudioChangeDomain studioChange {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}

  public StudioEventArgs(Actions action)
  {
    this.action = action;
    this.studio = 0;
    this.activeStudio = null;
    this.studioChange = null;
    this.playerBalance = null;
  }

  public StudioEventArgs(Actions action, StudioDomain activeStudio) : this(action)
  {
    this.activeStudio = activeStudio;
  }

  public StudioEventArgs(StudioChangeDomain studioChange) : this(Actions.EXPAND_ACTIVE)
  {
    this.studioChange = studioChange;
  }

  /// <summary>
  /// The studio number is only set for UNLOCK, paired with a player balance.
  /// </summary>
  public StudioEventArgs(int studio, PlayerBalanceDomain playerBalance) :
    this(Actions.UNLOCK)
  {
    this.studio = studio;
    this.playerBalance = playerBalance;
  }
}

}
