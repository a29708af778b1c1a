/*
 * Lists the message codes as one enum whose members run from 0 to 110 with no gaps, grouped under
 * comment headings by area. Each member has an explicit integer value and a StringValue attribute
 * from Drarevio.Domain.Common giving its text form. For every member except UNKNOWN, that text is
 * the member name in PascalCase. Because every value is written out, the order of lines and the
 * headings do not affect any number; only the explicit assignments do.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Plugin.Constant
{
	/// <summary>
	/// The underlying type is the default int. A cast from any int outside 0 to 110, such as
	/// (DomainServerMessageCode)111, still succeeds and yields an unnamed value, so code that casts
	/// incoming integers cannot rely on getting a named member.
	/// </summary>
	public enum DomainServerMessageCode
	{
		/// <summary>
		/// Zero is what default(DomainServerMessageCode) and any unassigned field of this type
		/// hold, so a code that was never set reads as UNKNOWN rather than as one of the error
		/// members.
		/// </summary>
		[StringValue("")]					UNKNOWN = 0,

		// General
		[StringValue("FatalError")]					FATAL_ERROR = 1,
		/// <summary>
		/// The general codes take the lowest values, 1 to 4, right after UNKNOWN. No member is set
		/// to a value already used elsewhere, so each number names exactly one member.
		/// </summary>
		[StringValue("DataConversionError")]		DATA_CONVERSION_ERROR = 2,
		[StringValue("SessionUnknown")]				SESSION_UNKNOWN = 3,
		[StringValue("SessionInvalid")]				SESSION_INVALID = 4,

		// Player
		[StringValue("PlayerLoginUnknown")]						PLAYER_LOGIN_UNKNOWN = 5,	
		[StringValue("PlayerLoginInvalid")]						PLAYER_LOGIN_INVALID = 6,	
		[StringValue("PlayerLoginUnknownAccess")]				PLAYER_LOGIN_UNKNOWN_ACCESS = 7,
		[StringValue("PlayerLoginInvalidAccess")]				PLAYER_LOGIN_INVALID_ACCESS = 8,
		[StringValue("PlayerLoginFail")]						PLAYER_LOGIN_FAIL = 9,
		[StringValue("PlayerRegistrationFail")]					PLAYER_REGISTRATION_FAIL = 10,
		[StringValue("PlayerUnknown")]							PLAYER_UNKNOWN = 11,
		[StringValue("PlayerInvalid")]							PLAYER_INVALID = 12,
		[StringValue("PlayerCountryInvalid")]					PLAYER_COUNTRY_INVALID = 13,
		[StringValue("PlayerCountryAlreadySetup")]				PLAYER_COUNTRY_ALREADY_SETUP = 14,
		[StringValue("PlayerLocaleInvalid")]					PLAYER_LOCALE_INVALID = 15,

		// Player Avatar
		[StringValue("PlayerGenderInvalid")]					PLAYER_GENDER_INVALID = 16,
		[StringValue("PlayerSkinColorInvalid")]					PLAYER_SKIN_COLOR_INVALID = 17,
		[StringValue("PlayerAvatarAlreadySetup")]				PLAYER_AVATAR_ALREADY_SETUP = 18,
		[StringValue("PlayerAvatarInvalid")]					PLAYER_AVATAR_INVALID = 19,
		[StringValue("PlayerAvatarInvalidGender")]				PLAYER_AVATAR_INVALID_GENDER = 20,
		[StringValue("PlayerAvatarUnknownSkinColor")]			PLAYER_AVATAR_UNKNOWN_SKIN_COLOR = 21,
		[StringValue("PlayerAvatarUnknownAppearance")]			PLAYER_AVATAR_UNKNOWN_APPEARANCE = 22,
		[StringValue("PlayerAvatarIncompleteAppearance")]		PLAYER_AVATAR_INCOMPLETE_APPEARANCE = 23,
		[StringValue("PlayerAppearanceUnknown")]				PLAYER_APPEARANCE_UNKNOWN = 24,
		[StringValue("PlayerAppearanceInvalid")]				PLAYER_APPEARANCE_INVALID = 25,
		[StringValue("PlayerAppearanceIncomplete")]				PLAYER_APPEARANCE_INCOMPLETE = 26,
		[StringValue("PlayerAppearanceLocked")]					PLAYER_APPEARANCE_LOCKED = 27,

		// Player Inventory
		[StringValue("PlayerInventoryUnknown")]					PLAYER_INVENTORY_UNKNOWN = 28,
		[StringValue("PlayerInventoryInvalid")]					PLAYER_INVENTORY_INVALID = 29,

		// Player Creation
		[StringValue("PlayerRecipeUnknown")]					PLAYER_RECIPE_UNKNOWN = 30,
		[StringValue("PlayerRecipeInvalid")]					PLAYER_RECIPE_INVALID = 31,
		[StringValue("PlayerRecipeInactive")]					PLAYER_RECIPE_INACTIVE = 32,
		[StringValue("PlayerRecipeIncomplete")]					PLAYER_RECIPE_INCOMPLETE = 33,
		[StringValue("PlayerRecipeAlreadyClaimed")]				PLAYER_RECIPE_ALREADY_CLAIMED = 34,
		/// <summary>
		/// These two task reward modifier codes sit under the Player Creation heading. The heading
		/// only groups lines visually; their values, 35 and 36, follow straight on from the recipe
		/// codes.
		/// </summary>
		[StringValue("PlayerTaskUnknownRewardModifier")]		PLAYER_TASK_UNKNOWN_REWARD_MODIFIER = 35,
		[StringValue("PlayerTaskInvalidRewardModifier")]		PLAYER_TASK_INVALID_REWARD_MODIFIER = 36,

		// Player Studio
		[StringValue("PlayerStudioSetupInvalid")]				PLAYER_STUDIO_SETUP_INVALID = 37,
		[StringValue("PlayerStudioSetupFail")]					PLAYER_STUDIO_SETUP_FAIL = 38,
		[StringValue("PlayerStudioUnknown")]					PLAYER_STUDIO_UNKNOWN = 39,
		[StringValue("PlayerStudioInvalid")]					PLAYER_STUDIO_INVALID = 40,
		[StringValue("PlayerStudioNotActive")]					PLAYER_STUDIO_NOT_ACTIVE = 41,
		[StringValue("PlayerStudioActivateFail")]				PLAYER_STUDIO_ACTIVATE_FAIL = 42,
		[StringValue("PlayerStudioLevelRequired")]				PLAYER_STUDIO_LEVEL_REQUIRED = 43,
		[StringValue("PlayerStudioInvalidSize")]				PLAYER_STUDIO_INVALID_SIZE = 44,
		[StringValue("PlayerStudioInvalidScore")]				PLAYER_STUDIO_INVALID_SCORE = 45,
		[StringValue("PlayerStudioExpansionUnknown")]			PLAYER_STUDIO_EXPANSION_UNKNOWN = 46,
		[StringValue("PlayerStudioExpansionInvalid")]			PLAYER_STUDIO_EXPANSION_INVALID = 47,

		// Player Studio Surface
		[StringValue("PlayerSurfaceUnknown")]					PLAYER_SURFACE_UNKNOWN = 48,
		[StringValue("PlayerSurfaceInvalid")]					PLAYER_SURFACE_INVALID = 49,
		[StringValue("PlayerStudioSurfaceUnknown")]				PLAYER_STUDIO_SURFACE_UNKNOWN = 50,
		[StringValue("PlayerStudioSurfaceInvalid")]				PLAYER_STUDIO_SURFACE_INVALID = 51,
		[StringValue("PlayerStudioSurfaceInvalidPlacement")]	PLAYER_STUDIO_SURFACE_INVALID_PLACEMENT = 52,
		/// <summary>
		/// PLAYER_MUSIC_TRACK_UNKNOWN (75) and PLAYER_DANCE_UNKNOWN_MUSIC_TRACK (77) both mention
		/// an unknown music track but are distinct members, so comparing against one will not match
		/// the other.
		/// </summary>
		[StringValue("PlayerStudioSurfaceLocked")]				PLAYER_STUDIO_SURFACE_LOCKED = 53,

		// Player Studio Item
		[StringValue("PlayerStudioItemUnknown")]				PLAYER_STUDIO_ITEM_UNKNOWN = 54,
		[StringValue("PlayerStudioItemInvalid")]				PLAYER_STUDIO_ITEM_INVALID = 55,
		[StringValue("PlayerStudioItemUnknownPlacement")]		PLAYER_STUDIO_ITEM_UNKNOWN_PLACEMENT = 56,
		[StringValue("PlayerStudioItemInvalidPlacement")]		PLAYER_STUDIO_ITEM_INVALID_PLACEMENT = 57,
		[StringValue("PlayerStudioItemInventoryFail")]			PLAYER_STUDIO_ITEM_INVENTORY_FAIL = 58,

		// Player Studio Contract
		[StringValue("PlayerStudioContractUnknown")]			PLAYER_STUDIO_CONTRACT_UNKNOWN = 59,
		[StringValue("PlayerStudioContractInvalidOrigin")]		PLAYER_STUDIO_CONTRACT_INVALID_ORIGIN = 60,
		[StringValue("PlayerStudioContractInvalidDuration")]	PLAYER_STUDIO_CONTRACT_INVALID_DURATION = 61,
		[StringValue("PlayerStudioContractUnknownStaff")]		PLAYER_STUDIO_CONTRACT_UNKNOWN_STAFF = 62,
		[StringValue("PlayerStudioContractInvalidStaff")]		PLAYER_STUDIO_CONTRACT_INVALID_STAFF = 63,
		[StringValue("PlayerStudioContractUnknownFee")]			PLAYER_STUDIO_CONTRACT_UNKNOWN_FEE = 64,
		[StringValue("PlayerStudioContractInvalidFee")]			PLAYER_STUDIO_CONTRACT_INVALID_FEE = 65,
		[StringValue("PlayerStudioContractUnknownPlacement")]	PLAYER_STUDIO_CONTRACT_UNKNOWN_PLACEMENT = 66,
		[StringValue("PlayerStudioContractInvalidPlacement")]	PLAYER_STUDIO_CONTRACT_INVALID_PLACEMENT = 67,
		/// <summary>
		/// The attribute and member are longer than their neighbours, but the StringValue text
		/// still matches the member name in PascalCase.
		/// </summary>
		[StringValue("PlayerStudioContractInsufficientBalance")] PLAYER_STUDIO_CONTRACT_INSUFFICIENT_BALANCE = 68,
		[StringValue("PlayerStudioContractAlreadyExist")]		PLAYER_STUDIO_CONTRACT_ALREADY_EXIST = 69,
		[StringValue("PlayerStudioContractFail")]				PLAYER_STUDIO_CONTRACT_FAIL = 70,
		[StringValue("PlayerStudioContractUnknownPayout")]		PLAYER_STUDIO_CONTRACT_UNKNOWN_PAYOUT = 71,
		[StringValue("PlayerStudioContractInvalidPayout")]		PLAYER_STUDIO_CONTRACT_INVALID_PAYOUT = 72,
		/// <summary>
		/// PAYMENT_PLAYER_PURCHASE_FAIL (99) and PAYMENT_PURCHASE_FAIL (107) differ only by the
		/// word Player. They are separate values, so a check for one does not catch the other.
		/// </summary>
		[StringValue("PlayerStudioContractMissing")]			PLAYER_STUDIO_CONTRACT_MISSING = 73,
		[StringValue("PlayerStudioContractOngoing")]			PLAYER_STUDIO_CONTRACT_ONGOING = 74,

		// Player Dance
		[StringValue("PlayerMusicTrackUnknown")]				PLAYER_MUSIC_TRACK_UNKNOWN = 75,
		[StringValue("PlayerDanceInvalidStudioStage")]			PLAYER_DANCE_INVALID_STUDIO_STAGE = 76,
		[StringValue("PlayerDanceUnknownMusicTrack")]			PLAYER_DANCE_UNKNOWN_MUSIC_TRACK = 77,
		[StringValue("PlayerDanceInvalidMusicTrack")]			PLAYER_DANCE_INVALID_MUSIC_TRACK = 78,
		[StringValue("PlayerDanceInvalidMode")]					PLAYER_DANCE_INVALID_MODE = 79,
		[StringValue("PlayerDanceInsufficientBalance")]			PLAYER_DANCE_INSUFFICIENT_BALANCE = 80,
		[StringValue("PlayerDanceUnknownScore")]				PLAYER_DANCE_UNKNOWN_SCORE = 81,
		[StringValue("PlayerDanceInvalidScore")]				PLAYER_DANCE_INVALID_SCORE = 82,
		[StringValue("PlayerDanceUnknownFameMaximum")]			PLAYER_DANCE_UNKNOWN_FAME_MAXIMUM = 83,

		// Player Friend
		[StringValue("PlayerFriendUnknown")]					PLAYER_FRIEND_UNKNOWN = 84,
		[StringValue("PlayerFriendInvalid")]					PLAYER_FRIEND_INVALID = 85,
		[StringValue("PlayerFriendInvalidCratesFound")]			PLAYER_FRIEND_INVALID_CRATES_FOUND = 86,

		// Leaderboard
		[StringValue("LeaderboardInvalidType")]					LEADERBOARD_INVALID_TYPE = 87,

		// Purchase
		[StringValue("PurchaseUnknownProduct")]					PURCHASE_UNKNOWN_PRODUCT = 88,
		[StringValue("PurchaseInvalidProduct")]					PURCHASE_INVALID_PRODUCT = 89,
		[StringValue("PurchaseNothing")]						PURCHASE_NOTHING = 90,
		[StringValue("PurchaseInvalidCurrency")]				PURCHASE_INVALID_CURRENCY = 91,
		[StringValue("PurchaseInsufficientBalance")]			PURCHASE_INSUFFICIENT_BALANCE = 92,
		[StringValue("PurchaseFail")]							PURCHASE_FAIL = 93,

		// Product Sale
		[StringValue("ProductSaleUnknown")]						PRODUCT_SALE_UNKNOWN = 94,
		[StringValue("ProductSaleInvalid")]						PRODUCT_SALE_INVALID = 95,

		// Payment
		[StringValue("PaymentPlayerInvalidPlatform")]			PAYMENT_PLAYER_INVALID_PLATFORM = 96,
		[StringValue("PaymentPlayerInvalidCurrency")]			PAYMENT_PLAYER_INVALID_CURRENCY = 97,
		[StringValue("PaymentPlayerInvalidPremiumProduct")]		PAYMENT_PLAYER_INVALID_PREMIUM_PRODUCT = 98,
		[StringValue("PaymentPlayerPurchaseFail")]				PAYMENT_PLAYER_PURCHASE_FAIL = 99,
		[StringValue("PaymentReceiptInvalid")]					PAYMENT_RECEIPT_INVALID = 100,
		[StringValue("PaymentPayloadInvalid")]					PAYMENT_PAYLOAD_INVALID = 101,
		[StringValue("PaymentUnknownPurchase")]					PAYMENT_UNKNOWN_PURCHASE = 102,
		[StringValue("PaymentInvalidPurchase")]					PAYMENT_INVALID_PURCHASE = 103,
		[StringValue("PaymentMismatchPurchase")]				PAYMENT_MISMATCH_PURCHASE = 104,
		[StringValue("PaymentInvalidPurchaseProduct")]			PAYMENT_INVALID_PURCHASE_PRODUCT = 105,
		[StringValue("PaymentMismatchPurchaseProduct")]			PAYMENT_MISMATCH_PURCHASE_PRODUCT = 106,
		[StringValue("PaymentPurchaseFail")]					PAYMENT_PURCHASE_FAIL = 107,
		[StringValue("PaymentExecuteInvalidStatus")]			PAYMENT_EXECUTE_INVALID_STATUS = 108,
		[StringValue("PaymentExecuteFailPurchase")]				PAYMENT_EXECUTE_FAIL_PURCHASE = 109,
		/// <summary>
		/// This is the highest value and the last member, written without a trailing comma. A
		/// member added after it needs a comma on this line, and giving it 111 keeps the values
		/// contiguous from 0.
		/// </summary>
		[StringValue("PaymentExecuteFailPlayer")]				PAYMENT_EXECUTE_FAIL_PLAYER = 110
	}
}
