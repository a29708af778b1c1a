using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Editor.Domain {
    /// <summary>
    /// The domain for AssetGroup.
    /// </summary>
    public class AssetGroupDomain : ServerDomain {
        /// <summary>
        /// The asset path.
        /// </summary>
        public string assetPrefix { get; set; }

        /// <summary>
        /// The asset list.
        /// </summary>
        public AssetDomain[] assetList { get; set; }

        /// <summary>
        /// The icon path.
        /// </summary>
        public string iconPath { get; set; }

        /// <summary>
        /// Create the AssetGroup domain.
        /// </summary>
        public AssetGroupDomain() {
        }

        #region override
        /// <summary>
        /// Check for the content for equal comparison.
        /// </summary>
        /// <returns>Return true for equal; false for others.</returns>
        public override bool Equals(object obj) {
            // Subclasses count as AssetGroupDomain here too.
            if(obj == null || !(obj is AssetGroupDomain)) {
                return false;
            }
            AssetGroupDomain temp = (AssetGroupDomain)obj;

            if(this == temp) {
                return true;
            }
            // The asset list goes through an Equals(object, object) call rather than ==, so the
            // result depends on how that call compares arrays.
            return ((assetPrefix == temp.assetPrefix)
                    && Equals(assetList, temp.assetList)
                    && (iconPath == temp.iconPath));
        }

        /// <summary>
        /// Create the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            // Throws when assetPrefix or iconPath is null. The type name is in the sum, so groups
            // of different types tend to hash apart.
            return (GetType().Name.GetHashCode()
                    + assetPrefix.GetHashCode()
                    + GetHashCode(assetList)
                    + iconPath.GetHashCode());
        }
        #endregion override
    }
}
