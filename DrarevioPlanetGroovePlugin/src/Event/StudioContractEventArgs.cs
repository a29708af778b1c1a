/*
 * Carries the result of a studio contract operation: the active contract list, a contract change
 * from hiring, or a claim that names the staff origin and staff with a player balance. Each public
 * constructor fixes its action, and the private one clears every field first.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class StudioContractEventArgs : EventArgs
{
  public enum Actions {LIST_ACTIVE, HIRE_ACTIVE, CLAIM_ACTIVE}

  public Actions action {get; private set;}
  public StaffOrigin origin {get; private set;}
  public string staff {get; private set;}
  public IList<StudioContractDomain> contractList {get; private set;}
  public StudioContractChangeDomain contractChange {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}

  public StudioContractEventArgs(IList<StudioContractDomain> contractList) :
    this(Actions.LIST_ACTIVE)
  {
    this.contractList = contractList;
  }

  public StudioContractEventArgs(StudioContractChangeDomain contractChange) :
    this(Actions.HIRE_ACTIVE)
  {
    this.contractChange = contractChange;
  }

  /// <summary>
  /// Only CLAIM_ACTIVE sets origin and staff; for the other actions staff is null and origin holds
  /// the enum's zero value.
  /// </summary>
  public StudioContractEventArgs(StaffOrigin origin, string staff, PlayerBalanceDomain playerBalance) :
    this(Actions.CLAIM_ACTIVE)
  {
    this.origin = origin;
    this.staff = staff;
    this.playerBalance = playerBalance;
  }

  private StudioContractEventArgs(Actions action)
  {
    this.action = action;
    this.origin = 0;
    this.staff = null;
    this.contractList = null;
    this.contractChange = null;
    this.playerBalance = null;
  }
}

}
