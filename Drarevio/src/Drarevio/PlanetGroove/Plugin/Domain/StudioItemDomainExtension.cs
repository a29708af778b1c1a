/*
 * Adds a Clone extension to StudioItemDomain that creates a new item and assigns each listed field
 * from the source, including placement, size, position, boost, earnings and cashbox values.
 */
namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public static class StudioItemDomainExtension
    {
        public static StudioItemDomain Clone(this StudioItemDomain studioItem)
        {
            // Plain member assignment makes a shallow copy. Value fields are duplicated, while any
            // reference-typed member points at the same instance as in the source, so changing
            // that shared object through the clone also changes the original. Calling this on a
            // null item throws at the first member read.
            return new StudioItemDomain()
            {
                asset           = studioItem.asset           ,
                boostRate       = studioItem.boostRate       ,
                boostType       = studioItem.boostType       ,
                cashboxSavedAt  = studioItem.cashboxSavedAt  ,
                earnings        = studioItem.earnings        ,
                item            = studioItem.item            ,
                name            = studioItem.name            ,
                placement       = studioItem.placement       ,
                placementType   = studioItem.placementType   ,
                rangeSize       = studioItem.rangeSize       ,
                rangeType       = studioItem.rangeType       ,
                rotation        = studioItem.rotation        ,
                resale          = studioItem.resale          ,
                quantity        = studioItem.quantity        ,
                score           = studioItem.score           ,
                sizeX           = studioItem.sizeX           ,
                sizeY           = studioItem.sizeY           ,
                type            = studioItem.type            ,
                positionX       = studioItem.positionX       ,
                positionY       = studioItem.positionY       ,
                cashbox         = studioItem.cashbox         ,
                maximumCashbox  = studioItem.maximumCashbox
            };
        }
    }
}
