/*
 * Carries the result of a music track operation: a track list for LIST_JUKEBOX or LIST_DANCE, or
 * the unlocked track id and a player balance for UNLOCK.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class MusicTrackEventArgs : EventArgs
{
  public enum Actions {LIST_JUKEBOX, LIST_DANCE, UNLOCK}

  public Actions action {get; private set;}
  public IList<MusicTrackDomain> musicTrackList {get; private set;}
  public long musicTrackId {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}

  /// <summary>
  /// The caller supplies the action, which tells listeners whether the list is for the jukebox or
  /// for dancing; musicTrackId stays zero.
  /// </summary>
  public MusicTrackEventArgs(Actions action, IList<MusicTrackDomain> musicTrackList) : this(action)
  {
    this.musicTrackList = musicTrackList;
  }

  public MusicTrackEventArgs(long musicTrackId, PlayerBalanceDomain playerBalance) : this(Actions.UNLOCK)
  {
    this.musicTrackId = musicTrackId;
    this.playerBalance = playerBalance;
  }

  private MusicTrackEventArgs(Actions action)
  {
    this.action = action;
    this.musicTrackList = null;
    this.musicTrackId = 0;
    this.playerBalance = null;
  }
}

}
