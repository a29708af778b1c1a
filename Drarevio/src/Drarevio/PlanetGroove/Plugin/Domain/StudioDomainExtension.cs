/*
 * Adds a Clone extension to StudioDomain that builds a new instance and copies each listed field
 * from the source.
 */
namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public static class StudioDomainExtension
    {
        public static StudioDomain Clone(this StudioDomain studio)
        {
            // Member-by-member assignment makes a shallow copy: any reference-typed field ends up
            // shared between the original and the copy.
            return new StudioDomain()
            {
                asset                = studio.asset,
                city                 = studio.city,
                expansionScore       = studio.expansionScore,
                id                   = studio.id,
                lastMessAt           = studio.lastMessAt,
                maximumMesses        = studio.maximumMesses,
                messes               = studio.messes,
                sizeX                = studio.sizeX,
                sizeY                = studio.sizeY,
                totalScore           = studio.totalScore,
            };
        }
    }
}
