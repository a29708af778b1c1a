/*
 * Carries the result of a friend operation. A LIST result holds the friend list and a VISIT result
 * holds the visited friend and the visitation, while other actions such as FAVORITE carry only the
 * action.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class FriendEventArgs : EventArgs
{
  public enum Actions {LIST, FAVORITE, VISIT}

  public Actions action {get; private set;}
  public IList<FriendDomain> friendList {get; private set;}
  public FriendVisitationDomain visitation {get; private set;}
  public FriendData visitedFriend {get; private set;}

  /// <summary>
  /// Leaves every payload null; the other constructors chain here first and then set their own
  /// fields.
  /// </summary>
  public FriendEventArgs(Actions action)
  {
    this.action = action;
    this.friendList = null;
    this.visitation = null;
    this.visitedFriend = null;
  }

  public FriendEventArgs(IList<FriendDomain> friendList) : this(Actions.LIST)
  {
    this.friendList = friendList;
  }
  
  public FriendEventArgs(FriendData visitedFriend, FriendVisitationDomain visitation) :
    this(Actions.VISIT)
  {
    this.visitedFriend = visitedFriend;
    this.visitation = visitation;
  }
}

}
