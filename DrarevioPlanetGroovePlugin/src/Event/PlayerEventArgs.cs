/*
 * Carries the result of a player operation. The action-only constructor serves actions without a
 * payload, and the action-and-player constructor attaches a player for whatever action the caller
 * names. LOGIN, GET_PLAYER_BALANCE and DECAY_FAME have constructors that fix the action. Every
 * constructor chains to the first, which resets all fields to false or null.
 */
using System;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class PlayerEventArgs : EventArgs
{
  public enum Actions
  {
    LOGIN, LOGOUT, SETUP_PLAYER, GET_PLAYER, GET_PLAYER_BALANCE, SETUP_AVATAR, COMPLETE_TUTORIAL,
    CHANGE_SKIN_COLOR, DECAY_FAME
  }

  public Actions action {get; private set;}
  public bool playable {get; private set;}
  public string session {get; private set;}
  public PlayerDomain player {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}
  public PlayerFameDomain playerFame {get; private set;}

  public PlayerEventArgs(Actions action)
  {
    this.action = action;
    this.playable = false;
    this.session = null;
    this.player = null;
    this.playerBalance = null;
    this.playerFame = null;
  }

  public PlayerEventArgs(Actions action, PlayerDomain player) : this(action)
  {
    this.player = player;
  }

  /// <summary>
  /// Login reports whether the player can play, plus the session string; player stays null for this
  /// event.
  /// </summary>
  public PlayerEventArgs(bool playable, string session) : this(Actions.LOGIN)
  {
    this.playable = playable;
    this.session = session;
  }

  public PlayerEventArgs(PlayerBalanceDomain playerBalance) : this(Actions.GET_PLAYER_BALANCE)
  {
    this.playerBalance = playerBalance;
  }

  public PlayerEventArgs(PlayerFameDomain playerFame) : this(Actions.DECAY_FAME)
  {
    this.playerFame = playerFame;
  }
}

}
