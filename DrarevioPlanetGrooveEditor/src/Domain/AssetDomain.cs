using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Editor.Domain {
    /// <summary>
    /// The domain for asset.
    /// </summary>
    public class AssetDomain : ServerDomain {
        /// <summary>
        /// The asset name.
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// The asset size.
        /// </summary>
        public long size { get; set; }

        /// <summary>
        /// Create the asset domain.
        /// </summary>
        public AssetDomain() {
        }

        #region override
        /// <summary>
        /// Check for the content for equal comparison.
        /// </summary>
        /// <returns>Return true for equal; false for others.</returns>
        public override bool Equals(object obj) {
            // Subclasses count as AssetDomain here, so a subclass can compare equal to a base
            // instance.
            if(obj == null || !(obj is AssetDomain)) {
                return false;
            }
            AssetDomain temp = (AssetDomain)obj;

            // Reference equality comes first to skip the field comparison.
            if(this == temp) {
                return true;
            }
            // Two assets are equal when both name and size match.
            return ((name == temp.name) && (size == temp.size));
        }

        /// <summary>
        /// Create the hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            // Throws when name is null, even though Equals accepts two null names as equal.
            return (GetType().Name.GetHashCode()
                    + name.GetHashCode()
                    + size.GetHashCode());
        }
        #endregion override
    }
}
