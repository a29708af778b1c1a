/*
 * Comparer that orders task rewards by their type field alone.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public class TaskRewardDomainAssistant : IComparer<TaskRewardDomain>
    {
        public TaskRewardDomainAssistant() { }

        int IComparer<TaskRewardDomain>.Compare(TaskRewardDomain me, TaskRewardDomain other)
        {
            // Returns 1 for a null other, so that reward ranks after the null; equal types give 0.
            int diff = 1;
            if (other != null)
            {
                if (other is TaskRewardDomain)
                {
                    diff = me.type.CompareTo(other.type);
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
