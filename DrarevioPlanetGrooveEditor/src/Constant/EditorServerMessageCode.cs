using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Editor.Constant {
	/// <summary>
	/// The enumeration of editor server message code.
	/// </summary>
	public enum EditorServerMessageCode {
		/// <summary>
		/// Unknown.
		/// </summary>
        [StringValue("")]
        UNKNOWN,

		/// <summary>
		/// Fatal Error.
		/// </summary>
		[StringValue("FatalError")]
		FATAL_ERROR,

		/// <summary>
		/// Data Conversion Error.
		/// </summary>
		[StringValue("DataConversionError")]
		DATA_CONVERSION_ERROR,

		/// <summary>
		/// Session Unknown.
		/// </summary>
		[StringValue("SessionUnknown")]
		SESSION_UNKNOWN,

		/// <summary>
		/// Session Invalid.
		/// </summary>
		[StringValue("SessionInvalid")]
		SESSION_INVALID,

		/// <summary>
		/// Asset Invalid Bucket.
		/// </summary>
		[StringValue("AssetInvalidBucket")]
		ASSET_INVALID_BUCKET,

		/// <summary>
		/// Asset Appearance Invalid Gender.
		/// </summary>
		[StringValue("AssetAppearanceInvalidGender")]
		ASSET_APPEARANCE_INVALID_GENDER,

		/// <summary>
		/// Asset Appearance Invalid BodyPart.
		/// </summary>
		[StringValue("AssetAppearanceInvalidBodyPart")]
		ASSET_APPEARANCE_INVALID_BODY_PART,

		/// <summary>
		/// Asset StudioItem Invalid Type.
		/// </summary>
		[StringValue("AssetStudioItemInvalidType")]
		ASSET_STUDIO_ITEM_INVALID_TYPE,
	}
}
