/*
 * Carries a task change for either a CHECK or a SAVE_PROGRESS action. The caller names the action,
 * and the private constructor nulls the change before it is set.
 */
using System;

using Drarevio.PlanetGroove.Plugin.Domain;

namespace Drarevio.PlanetGroove.Plugin.Event {

public class TaskEventArgs : EventArgs
{
  public enum Actions {CHECK, SAVE_PROGRESS}

  public Actions action {get; private set;}
  public TaskChangeDomain taskChange {get; private set;}

  public TaskEventArgs(Actions action, TaskChangeDomain taskChange) : this(action)
  {
    this.taskChange = taskChange;
  }

  private TaskEventArgs(Actions action)
  {
    this.action = action;
    this.taskChange = null;
  }
}

}
