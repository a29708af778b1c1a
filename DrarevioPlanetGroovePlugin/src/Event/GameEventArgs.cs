/*
 * Carries the result of a game data lookup, such as the country or locale list, the global setting
 * or an avatar. Each public constructor picks its action from the payload type, so the action and
 * the filled field always match. The private constructor nulls every field first.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class GameEventArgs : EventArgs
{
  public enum Actions {LIST_COUNTRY, LIST_LOCALE, GET_GLOBAL_SETTING, GET_AVATAR}

  public Actions action {get; private set;}
  public IList<CountryDomain> countryList {get; private set;}
  public IList<LocaleDomain> localeList {get; private set;}
  public GlobalSettingDomain globalSetting {get; private set;}
  public AvatarDomain avatar {get; private set;}

  public GameEventArgs(IList<CountryDomain> countryList) : this(Actions.LIST_COUNTRY)
  {
    this.countryList = countryList;
  }

  public GameEventArgs(IList<LocaleDomain> localeList) : this(Actions.LIST_LOCALE)
  {
    this.localeList = localeList;
  }

  public GameEventArgs(GlobalSettingDomain globalSetting) : this(Actions.GET_GLOBAL_SETTING)
  {
    this.globalSetting = globalSetting;
  }

  public GameEventArgs(AvatarDomain avatar) : this(Actions.GET_AVATAR)
  {
    this.avatar = avatar;
  }

  /// <summary>
  /// Private, so no event can be built with an action but without its matching payload.
  /// </summary>
  private GameEventArgs(Actions action)
  {
    this.action = action;
    this.countryList = null;
    this.localeList = null;
    this.globalSetting = null;
    this.avatar = null;
  }
}

}
