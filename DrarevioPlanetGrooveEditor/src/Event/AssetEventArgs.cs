using System;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Editor.Domain;

namespace Drarevio.PlanetGroove.Editor.Event {
    /// <summary>
    /// The event data for asset operation.
    /// </summary>
    public class AssetEventArgs : EventArgs {
        /// <summary>
        /// The action enumeration.
        /// </summary>
        public enum Actions {
            /// <summary>
            /// List the appearance asset.
            /// </summary>
            LIST_APPEARANCE,

            /// <summary>
            /// List the studio item asset.
            /// </summary>
            LIST_STUDIO_ITEM,
        }

        /// <summary>
        /// Tells which of the constructor fields below have been set; the others stay UNKNOWN.
        /// </summary>
        public Actions action { get; private set; }
        public AssetGroupDomain assetGroup { get; private set; }
        public Gender gender { get; private set; }
        public BodyPart bodyPart { get; private set; }
        public ProductType type { get; private set; }

        /// <summary>
        /// Create the asset event argument.
        /// </summary>
        /// <param name="gender">The gender.</param>
        /// <param name="bodyPart">The body part.</param>
        /// <param name="assetGroup">The asset group.</param>
        public AssetEventArgs(Gender gender, BodyPart bodyPart, AssetGroupDomain assetGroup)
            : this(Actions.LIST_APPEARANCE, assetGroup) {
            // Only the appearance list sets gender and body part; type stays UNKNOWN.
            this.gender = gender;
            this.bodyPart = bodyPart;
        }

        /// <summary>
        /// Create the asset event argument.
        /// </summary>
        /// <param name="type">The product type.</param>
        /// <param name="assetGroup">The asset group.</param>
        public AssetEventArgs(ProductType type, AssetGroupDomain assetGroup)
            : this(Actions.LIST_STUDIO_ITEM, assetGroup) {
            // Only the studio item list sets type; gender and body part stay UNKNOWN.
            this.type = type;
        }

        /// <summary>
        /// Create the asset event argument.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="assetGroup">The asset group.</param>
        private AssetEventArgs(Actions action, AssetGroupDomain assetGroup) {
            // Each field starts at UNKNOWN so a listener reading the wrong field for the action
            // gets UNKNOWN, not a default enum value.
            this.action = action;
            this.gender = Gender.UNKNOWN;
            this.bodyPart = BodyPart.UNKNOWN;
            this.type = ProductType.UNKNOWN;
            this.assetGroup = assetGroup;
        }
    }
}
