/*
 * Carries the result of a recipe operation: LIST carries the recipe list, while other actions such
 * as CLAIM are built from the action alone with a null list.
 */
using System;
using System.Collections.Generic;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class RecipeEventArgs : EventArgs
{
  public enum Actions {LIST, CLAIM}

  public Actions action {get; private set;}
  public IList<RecipeDomain> recipeList {get; private set;}

  public RecipeEventArgs(Actions action)
  {
    this.action = action;
    this.recipeList = null;
  }

  public RecipeEventArgs(IList<RecipeDomain> recipeList) : this(Actions.LIST)
  {
    this.recipeList = recipeList;
  }
}

}
