/*
 * Carries one leaderboard list together with its leaderboard type, so a single event class serves
 * every leaderboard kind without an action enum.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class LeaderboardEventArgs : EventArgs
{
  public LeaderboardType type {get; private set;}
  public IList<LeaderboardDomain> leaderboardList {get; private set;}

  public LeaderboardEventArgs(LeaderboardType type, IList<LeaderboardDomain> leaderboardList)
  {
    this.type = type;
    this.leaderboardList = leaderboardList;
  }
}

}
