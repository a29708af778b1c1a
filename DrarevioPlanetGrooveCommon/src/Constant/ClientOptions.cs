/*
 * Declares enums for beat input, difficulty, boosts, challenges, contract lengths, currency,
 * leaderboards, placement, purchases, products and tasks. Many members carry a CharValue or
 * StringValue attribute with one character or a short string; within each enum these values are
 * distinct, and the zero member (UNKNOWN or NONE) carries a space or an empty string. Enums
 * without explicit numbers take 0, 1, 2 and so on in declaration order. The first member is
 * therefore also the default of any unassigned field, and inserting a member renumbers every
 * member after it.
 */
using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Common.Constant
{
	/* ------------------------------------------------------------
   * BeatInputKey Enum
   * ------------------------------------------------------------ */
    public enum BeatInputKey
    {
        /// <summary>
        /// NONE is value 0 and so the default of an unassigned field; the four directions follow as
        /// 1 to 4.
        /// </summary>
        NONE,
        UP,
        DOWN,
        LEFT,
        RIGHT
    }

	/* ------------------------------------------------------------
   * BeatMode Enum
   * ------------------------------------------------------------ */
    public enum BeatMode
    {
        /// <summary>
        /// BeatMode and MusicTrackDifficulty list the same names in the same order, so EASY, NORMAL
        /// and HARD are 1, 2 and 3 in both; an int cast between them keeps the name only while both
        /// orders match.
        /// </summary>
        UNKNOWN,
        EASY,
        NORMAL,
        HARD
    }

	/* ------------------------------------------------------------
   * BoostRangeType Enum
   * ------------------------------------------------------------ */
    public enum BoostRangeType
    {
        /// <summary>
        /// 'A' here and 'A' for BoostType.ALL do not clash, because codes only need to be distinct
        /// within one enum.
        /// </summary>
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('A')]
        AREA,
        [CharValue('D')]
        DIRECTIONAL
    }


	/* ------------------------------------------------------------
   * BoostType Enum
   * ------------------------------------------------------------ */
    public enum BoostType
    {
        /// <summary>
        /// DANCE_FLOOR's 'D' repeats BoostRangeType.DIRECTIONAL's letter, which is allowed across
        /// enums but not within this one.
        /// </summary>
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('D')]
        DANCE_FLOOR,
        [CharValue('M')]
        MACHINE,
        [CharValue('A')]
        ALL
    }

	/* ------------------------------------------------------------
   * ChallengeStatus Enum
   * ------------------------------------------------------------ */
    public enum ChallengeStatus
    {
        UNKNOWN,
        CHALLENGED,
        ACCEPTED,
        DECLINED,
        EXPIRED
    }


	/* ------------------------------------------------------------
   * ContractDuration Enum
   * ------------------------------------------------------------ */
    public enum ContractDuration
    {
        /// <summary>
        /// Each value equals the length in minutes, e.g. FOUR_HOUR is 4 × 60 = 240 and
        /// TWENTY_FOUR_HOUR is 24 × 60 = 1440, so an int cast yields minutes; NONE is 0.
        /// </summary>
        NONE = 0,
        HALF_HOUR = 30,
        ONE_HOUR = 60,
        FOUR_HOUR = 240,
        SIX_HOUR = 360,
        TWELVE_HOUR = 720,
        TWENTY_FOUR_HOUR = 1440
    }


	/* ------------------------------------------------------------
   * Currency Enum
   * ------------------------------------------------------------ */
    public enum Currency
    {
        /// <summary>
        /// STANDARD 'S' and PREMIUM 'P' reappear as TaskRewardType's STANDARD_CASH and PREMIUM_CASH
        /// letters.
        /// </summary>
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('S')]
        STANDARD,
        [CharValue('P')]
        PREMIUM
    }


	/* ------------------------------------------------------------
   * LeaderboardType Enum
   * ------------------------------------------------------------ */
    public enum LeaderboardType
    {
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('S')]
        STUDIO,
        [CharValue('D')]
        DANCE,
        /// <summary>
        /// CHALLENGE carries 'H', not 'C', which belongs to CONSECUTIVE_CHALLENGE; any new member
        /// needs a letter not yet used in this enum.
        /// </summary>
        [CharValue('H')]
        CHALLENGE,
        [CharValue('C')]
        CONSECUTIVE_CHALLENGE
    }


	/* ------------------------------------------------------------
   * MusicTrackDifficulty Enum
   * ------------------------------------------------------------ */
    public enum MusicTrackDifficulty
    {
        UNKNOWN,
        EASY,
        NORMAL,
        HARD
    }

	/* ------------------------------------------------------------
   * MusicTrackVisibility Enum
   * ------------------------------------------------------------ */
    public enum MusicTrackVisibility
    {
        /// <summary>
        /// There is no Flags attribute, so JUKEBOX_DANCE is a member of its own; its value 3 equals
        /// JUKEBOX | DANCE (1 | 2) only because of the declaration order.
        /// </summary>
        NONE,
        JUKEBOX,
        DANCE,
        JUKEBOX_DANCE
    }

	/* ------------------------------------------------------------
   * PlacementType Enum
   * ------------------------------------------------------------ */
    public enum PlacementType
    {
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('F')]
        FLOOR,
        [CharValue('W')]
        WALL
    }

	/* ------------------------------------------------------------
   * PremiumPurchasePlatform Enum
   * ------------------------------------------------------------ */
    public enum PremiumPurchasePlatform
    {
        /// <summary>
        /// WEB carries a store name rather than its own name, so a member's string cannot be
        /// derived from the member name.
        /// </summary>
        [StringValue("")]
        NONE,
        [StringValue("Facebook")]
        WEB,
        [StringValue("Apple")]
        IOS,
        [StringValue("Google")]
        ANDROID
    }

	/* ------------------------------------------------------------
   * PremiumPurchaseStatus Enum
   * ------------------------------------------------------------ */
    public enum PremiumPurchaseStatus
    {
        /// <summary>
        /// Each string is the member name in lowercase, with STORE_REFUNDED dropping its underscore
        /// as "storerefunded"; UNKNOWN is empty.
        /// </summary>
        [StringValue("")]
        UNKNOWN,
        [StringValue("requested")]
        REQUESTED,
        [StringValue("ordered")]
        ORDERED,
        [StringValue("initiated")]
        INITIATED,
        [StringValue("completed")]
        COMPLETED,
        [StringValue("failed")]
        FAILED,
        [StringValue("disputed")]
        DISPUTED,
        [StringValue("refunded")]
        REFUNDED,
        [StringValue("storerefunded")]
        STORE_REFUNDED
    }

    /* ------------------------------------------------------------
   * ProductType Enum
   * ------------------------------------------------------------ */
    public enum ProductType
    {
        /// <summary>
        /// Every code except UNKNOWN's empty string is exactly five capital letters, all distinct;
        /// codes do not always spell the name, e.g. WALL is "SWALL" and DOOR is "SDOOR".
        /// </summary>
        [StringValue("")]
        UNKNOWN,
        [StringValue("APRAN")]
        APPEARANCE,
        [StringValue("SCITY")]
        STUDIO,
        [StringValue("EXPAN")]
        EXPANSION,
        [StringValue("FLOOR")]
        FLOOR,
        [StringValue("SWALL")]
        WALL,
        [StringValue("DECOR")]
        DECOR,
        [StringValue("SDOOR")]
        DOOR,
        [StringValue("CHAIR")]
        CHAIR,
        [StringValue("DANFL")]
        DANCE_FLOOR,
        [StringValue("MACHN")]
        MACHINE,
        [StringValue("BOOST")]
        BOOSTER,
        [StringValue("SMESS")]
        MESS,
        [StringValue("STAGE")]
        STUDIO_STAGE,
        [StringValue("ARTIS")]
        MUSIC_ARTIST,
        [StringValue("MUSIC")]
        MUSIC_TRACK,
        [StringValue("TOKEN")]
        RECIPE_TOKEN
    }

	/* ------------------------------------------------------------
   * TaskRewardType Enum
   * ------------------------------------------------------------ */
    public enum TaskRewardType
    {
        /// <summary>
        /// EXPERIENCE uses 'X', leaving 'S' and 'P' to the two cash rewards.
        /// </summary>
        [CharValue(' ')]
        UNKNOWN,
        [CharValue('X')]
        EXPERIENCE,
        [CharValue('S')]
        STANDARD_CASH,
        [CharValue('P')]
        PREMIUM_CASH,
        [CharValue('A')]
        APPEARANCE,
        [CharValue('F')]
        STUDIO_SURFACE,
        [CharValue('I')]
        STUDIO_ITEM,
        [CharValue('T')]
        RECIPE_TOKEN
    }

	/* ------------------------------------------------------------
   * TaskObjective Enum
   * ------------------------------------------------------------ */
    public enum TaskObjective
    {
        /// <summary>
        /// Every non-empty code is three capital letters, all distinct; SSC, STC and SCT name three
        /// different objectives, so swapped letters select another member.
        /// </summary>
        [StringValue("")]
        UNKNOWN,
        [StringValue("EXP")]    // Player Objective
        EARN_EXPERIENCE,
        [StringValue("LVL")]    // Player Objective
        ATTAIN_LEVEL,
        [StringValue("SSC")]    // Player Objective
        ATTAIN_STUDIO_SCORE,
        [StringValue("FAM")]    // Player Objective
        ATTAIN_FAME,
        [StringValue("STC")]    // Player Objective
        EARN_STANDARD_CASH,
        [StringValue("DTK")]    // Player Objective
        COMPLETE_DAILY_TASK,
        [StringValue("APP")]    // Player Objective
        OBTAIN_APPEARANCE,
        [StringValue("ABP")]    // Player Objective
        OBTAIN_BODY_PART,
        [StringValue("SCT")]    // Player Objective
        OBTAIN_STUDIO_CITY,
        [StringValue("STX")]    // Player Objective
        EXPAND_STUDIO,
        [StringValue("CMS")]    // Player Objective
        CLEAR_MESS,
        [StringValue("SIM")]    // Player Objective
        OBTAIN_STUDIO_ITEM,
        [StringValue("SIT")]    // Player Objective
        OBTAIN_STUDIO_ITEM_TYPE,
        [StringValue("LSS")]    // Player Objective
        COMPLETE_LESSON,
        [StringValue("LFR")]    // Player Objective
        COMPLETE_FRIEND_LESSON,
        [StringValue("CLS")]    // Player Objective
        COLLECT_LESSON,
        [StringValue("CMA")]    // Player Objective
        COLLECT_MACHINE,
        [StringValue("FCR")]    // Player Objective
        COLLECT_FRIEND_CRATE,
        [StringValue("DAN")]    // Player Objective
        DANCE,
        [StringValue("DSK")]    // Player Objective
        DANCE_STREAK,
        [StringValue("DAC")]    // Player Objective
        DANCE_ACCURACY,
        [StringValue("DSC")]    // Player Objective
        DANCE_SCORE,
        [StringValue("DSG")]    // Player Objective
        DANCE_STAGE,
        [StringValue("DAR")]    // Player Objective
        DANCE_MUSIC_ARTIST,
        [StringValue("DMT")]    // Player Objective
        DANCE_MUSIC_TRACK,
        [StringValue("CHW")]    // Player Objective
        CHALLENGE_WIN,
        [StringValue("CCW")]   // Player Objective
        CHALLENGE_CONSECUTIVE_WIN
    }

	/* ------------------------------------------------------------
   * TaskStatus Enum
   * ------------------------------------------------------------ */
    public enum TaskStatus
    {
        /// <summary>
        /// No attributes here, so only the int values 0 to 4 identify members, and UNKNOWN is the
        /// default.
        /// </summary>
        UNKNOWN,
        PROGRESS,
        COMPLETED,
        TIMED_OUT,
        FAILED
    };
}
