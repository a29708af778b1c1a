/*
 * Comparer that orders tasks with daily ones first, then by acceptedAt, then by name.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public class TaskDomainAssistant : IComparer<TaskDomain>
    {
        public TaskDomainAssistant() { }

        int IComparer<TaskDomain>.Compare(TaskDomain me, TaskDomain other)
        {
            int diff = 1;
            if (other != null)
            {
                if (other is TaskDomain)
                {
                    // Bools compare with false before true, so negating daily puts daily tasks,
                    // whose !daily is false, ahead of non-daily ones.
                    diff = (!me.daily).CompareTo(!other.daily);
                    if (diff == 0)
                    {
                        diff = me.acceptedAt.CompareTo(other.acceptedAt);
                        if (diff == 0)
                        {
                            diff = me.name.CompareTo(other.name);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Unhandled Exception: Argument must be ProductDomain");
                }
            }
            return diff;
        }
    }
}
