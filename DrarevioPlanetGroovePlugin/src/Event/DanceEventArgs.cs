/*
 * Carries the result of one dance operation to listeners. Each public constructor matches one
 * action and fills only the fields that action needs. The private constructor first resets every
 * field, so a listener should read only the fields of the reported action and treat the rest as
 * null or zero.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class DanceEventArgs : EventArgs
{
  public enum Actions
  {
    /// <summary>
    /// Every member has its own public constructor, so the action is always implied by which
    /// payload was passed.
    /// </summary>
    LIST_STAGE, LIST_MUSIC_TRACK_ANIMATION, LIST_MUSIC_TRACK_BEAT, GET_WORLD_SCORE, CHARGE_DANCE_STAGE_FEE,
    SAVE_DANCE_SCORE
  }

  public Actions action {get; private set;}
  public IList<DanceStageDomain> stageList {get; private set;}
  /// <summary>
  /// Set by both music track list constructors, so it tells which track the animation or beat list
  /// belongs to; it is zero for other actions.
  /// </summary>
  public long musicTrackId {get; private set;}
  public BeatMode beatMode {get; private set;}
  public IList<MusicTrackAnimationDomain> animationList {get; private set;}
  public IList<MusicTrackBeatDomain> beatList {get; private set;}
  public LeaderboardDomain worldScore {get; private set;}
  public PlayerBalanceDomain playerBalance {get; private set;}
  public DanceScoreData danceScore {get; private set;}
  public ChallengeData challenge {get; private set;}
  public DanceResultDomain danceResult {get; private set;}

  public DanceEventArgs(IList<DanceStageDomain> stageList) : this(Actions.LIST_STAGE)
  {
    this.stageList = stageList;
  }
  
  public DanceEventArgs(long musicTrackId, IList<MusicTrackAnimationDomain> animationList) :
    this(Actions.LIST_MUSIC_TRACK_ANIMATION)
  {
    this.musicTrackId = musicTrackId;
    this.animationList = animationList;
  }

  public DanceEventArgs(long musicTrackId, BeatMode beatMode, IList<MusicTrackBeatDomain> beatList) :
    this(Actions.LIST_MUSIC_TRACK_BEAT)
  {
    this.musicTrackId = musicTrackId;
    this.beatMode = beatMode;
    this.beatList = beatList;
  }

  public DanceEventArgs(LeaderboardDomain worldScore) : this(Actions.GET_WORLD_SCORE)
  {
    this.worldScore = worldScore;
  }

  public DanceEventArgs(PlayerBalanceDomain playerBalance) :
    this(Actions.CHARGE_DANCE_STAGE_FEE)
  {
    this.playerBalance = playerBalance;
  }

  /// <summary>
  /// Saving a score bundles the submitted score data, the challenge data and the resulting dance
  /// result in one event.
  /// </summary>
  public DanceEventArgs(DanceScoreData danceScore, ChallengeData challenge, DanceResultDomain danceResult) :
    this(Actions.SAVE_DANCE_SCORE)
  {
    this.danceScore = danceScore;
    this.challenge = challenge;
    this.danceResult = danceResult;
  }

  private DanceEventArgs(Actions action)
  {
    this.action = action;
    this.stageList = null;
    this.musicTrackId = 0;
    // The enum's zero value, which is only meaningful when the action is LIST_MUSIC_TRACK_BEAT.
    this.beatMode = 0;
    this.animationList = null;
    this.beatList = null;
    this.worldScore = null;
    this.playerBalance = null;
    this.danceScore = null;
    this.challenge = null;
    this.danceResult = null;
  }
}

}
