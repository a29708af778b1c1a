/*
 * Carries the outcome of a challenge operation to listeners. The action says which operation ran,
 * and only a LIST result carries the challenge list; every other action leaves it null.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class ChallengeEventArgs : EventArgs
{
  public enum Actions {LIST, DECLINE, ACKNOWLEGE}

  public Actions action {get; private set;}
  public IList<ChallengeDomain> challengeList {get; private set;}

  public ChallengeEventArgs(Actions action)
  {
    this.action = action;
    this.challengeList = null;
  }

  public ChallengeEventArgs(IList<ChallengeDomain> challengeList) :
    this(Actions.LIST)
  {
    this.challengeList = challengeList;
  }
}

}
