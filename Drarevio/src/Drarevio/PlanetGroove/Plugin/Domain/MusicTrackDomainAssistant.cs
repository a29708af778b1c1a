/*
 * Comparer that orders music tracks by a selectable primary key, with artist and then name as
 * tie-breakers.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public class MusicTrackDomainAssistant : IComparer<MusicTrackDomain>
    {
        public MusicTrackDomainAssistant( ) { }

        int IComparer<MusicTrackDomain>.Compare(MusicTrackDomain me, MusicTrackDomain other)
        {
            int diff = 0;
            if (other != null)
            {
                if (other is MusicTrackDomain)
                {
                    // The result is negated, so tracks with the larger featured value sort first.
                    if (SortType == AssistantSortTypes.Featured)
                    {
                        diff = me.featured.CompareTo(other.featured);
                        diff = -diff;
                    }
                    else if (SortType == AssistantSortTypes.Genre)
                    {
                        diff = me.genre.CompareTo(other.genre);
                    }

                    // None and Artist set no primary key and sort purely by artist, then name;
                    // Featured and Genre reach this point only on a tie.
                    if (diff == 0)
                    {
                        diff = me.artist.CompareTo(other.artist);
                        if (diff == 0)
                        {
                            diff = me.name.CompareTo(other.name);
                        }    
                    }
                }
                else
                {
                    throw new ArgumentException("Unhandled Exception: Argument must be MusicTrackDomain");
                }
            }
            else
            {
                // A null other returns 1, so me ranks after it.
                diff = 1;
            }
            return diff;
        }


        /// <summary>
        /// Set this before sorting; the default None gives artist-then-name order.
        /// </summary>
        public AssistantSortTypes SortType { get; set; }
        public enum AssistantSortTypes { None = 0, Featured=1, Genre=2, Artist=3 }
    }
}
