/*
 * Exercises the plugin's server classes by sending each request against a canned reply for one
 * path and checking both sides of the exchange. Call takes the server, the request path, the reply
 * text and the server call, and returns the event args that the call raised. Field then reads one
 * named field of the request that was just sent, so each Field check sits right after the call it
 * belongs to. Replies are JSON whose top-level key names the wrapper type, and many enum fields
 * travel as short codes that must map back to named members. The last three facts cover a MESSAGE
 * reply, unusable replies, and data that cannot be converted before sending.
 */
using System;
using System.Collections.Generic;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Api;
using Drarevio.PlanetGroove.Plugin.Constant;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using Xunit;
using static Drarevio.Tests.StandIn;

namespace Drarevio.Tests
{
    /// <summary>
    /// Each fact gets its servers from Factory and uses session "s1" for every call, so any session
    /// value seen in a request or a log is "s1".
    /// </summary>
    public class GameServiceTests
    {
        [Fact]
        public void GameServerReadsGameData()
        {
            GameServer game = Factory.GetGameServer();
            // The country reply is a one-element array under CountryWrapper, so index 0 is the
            // only decoded country.
            var countries = Call<GameEventArgs>(game, "/PlanetGroove/Game/listcountries",
                "{\"CountryWrapper\":[{\"code\":\"SG\",\"name\":\"Singapore\"}]}", game.ListCountry("s1"));
            Assert.Equal("Singapore", countries.countryList[0].name);
            // The session argument of ListCountry goes out as the request field named session.
            Assert.Equal("s1", Field("session"));

            var locales = Call<GameEventArgs>(game, "/PlanetGroove/Game/listlocales",
                "{\"LocaleWrapper\":[{\"code\":\"en\",\"name\":\"English\"}]}", game.ListLocale("s1"));
            Assert.Equal("en", locales.localeList[0].code);

            // The setting reply nests wrapped objects inside lists: each fame score sits under
            // FameScoreWrapper and each crate token under TokenWrapper, and each layer has to be
            // unwrapped before its fields can be read.
            var settings = Call<GameEventArgs>(game, "/PlanetGroove/Game/getglobalsetting",
                "{\"GlobalSettingWrapper\":{\"serverDateTime\":\"2026-12-14T03:00:00Z\",\"experienceModifierDance\":1.5,"
                + "\"fameScoreList\":[{\"FameScoreWrapper\":{\"beatMode\":\"HARD\",\"score\":3}}],\"crateTokenList\":[{\"TokenWrapper\":{\"id\":\"t1\"}}]}}",
                game.GetGlobalSettings("s1"));
            Assert.Equal(GameEventArgs.Actions.GET_GLOBAL_SETTING, settings.action);
            // 1.5 is exact as a float, so the decoded modifier can be compared with 1.5f directly.
            Assert.Equal(1.5f, settings.globalSetting.experienceModifierDance);
            // The beat mode arrives as its member name "HARD", whereas the body part below arrives
            // as the short code "hd".
            Assert.Equal(BeatMode.HARD, settings.globalSetting.fameScoreList[0].beatMode);
            Assert.Equal("t1", settings.globalSetting.crateTokenList[0].id);

            var avatar = Call<GameEventArgs>(game, "/PlanetGroove/Game/getavatar",
                "{\"AvatarWrapper\":{\"player\":\"p2\",\"gender\":\"F\",\"skinColor\":{\"SkinColorWrapper\":{\"id\":2}},"
                + "\"appearanceList\":[{\"AvatarAppearanceWrapper\":{\"bodyPart\":\"hd\",\"asset\":\"hat\"}}]}}",
                game.GetAvatar("s1", "p2"));
            Assert.Equal(2, avatar.avatar.skinColor.id);
            // The code "hd" in the appearance list decodes to BodyPart.HEAD.
            Assert.Equal(BodyPart.HEAD, avatar.avatar.appearanceList[0].bodyPart);
            // The player argument of GetAvatar goes out in a field named avatar, not player.
            Assert.Equal("p2", Field("avatar"));
        }

        [Fact]
        public void PlayerServerRunsThePlayerAccount()
        {
            PlayerServer player = Factory.GetPlayerServer();
            // The login reply is the bare text true, which decodes into the playable flag, and the
            // first argument goes out as the field id.
            var login = Call<PlayerEventArgs>(player, "/PlanetGroove/Player/login", "true", player.Login("me@example.com", "s1"));
            Assert.True(login.playable);
            Assert.Equal("me@example.com", Field("id"));

            // Logout counts as a success with an empty reply, while the leaderboard list in the
            // failure test treats an empty reply as an error.
            Assert.Equal(PlayerEventArgs.Actions.LOGOUT,
                Call<PlayerEventArgs>(player, "/PlanetGroove/Player/logout", "", player.Logout("s1")).action);

            // This one player reply serves setup, getplayer and completetutorial, so only the path
            // decides which action the event reports.
            const string PLAYER = "{\"PlayerWrapper\":{\"id\":\"p1\",\"gender\":\"M\",\"country\":{\"CountryWrapper\":{\"code\":\"SG\"}},"
                + "\"skinColor\":{\"SkinColorWrapper\":{\"id\":3}},\"fame\":40}}";
            // SetupPlayer sends its locale argument as the field locale, which is checked below.
            var setup = Call<PlayerEventArgs>(player, "/PlanetGroove/Player/setup", PLAYER, player.SetupPlayer("s1", "SG", "en"));
            Assert.Equal(PlayerEventArgs.Actions.SETUP_PLAYER, setup.action);
            Assert.Equal("SG", setup.player.country.code);
            Assert.Equal(3, setup.player.skinColor.id);
            Assert.Equal("en", Field("locale"));

            Assert.Equal(40, Call<PlayerEventArgs>(player, "/PlanetGroove/Player/getplayer", PLAYER, player.GetPlayer("s1")).player.fame);
            Assert.Equal(PlayerEventArgs.Actions.COMPLETE_TUTORIAL,
                Call<PlayerEventArgs>(player, "/PlanetGroove/Player/completetutorial", PLAYER, player.CompleteTutorial("s1")).action);
            // BALANCE is shared by many replies. Across these tests it decodes to standardCash
            // 500, premiumCash 20, level 4 and experience 900.
            Assert.Equal(500, Call<PlayerEventArgs>(player, "/PlanetGroove/Player/getplayerbalance", BALANCE,
                player.GetPlayerBalance("s1")).playerBalance.standardCash);

            var fame = Call<PlayerEventArgs>(player, "/PlanetGroove/Player/decayfame",
                "{\"PlayerFameWrapper\":{\"fame\":35,\"fameDecayAt\":\"2026-12-15T00:00:00Z\"}}", player.DecayFame("s1"));
            Assert.Equal(35, fame.playerFame.fame);
            // DateTime equality compares ticks and ignores Kind, so this only passes if the
            // decoded value holds the same UTC instant that the reply gives.
            Assert.Equal(new DateTime(2026, 12, 15, 0, 0, 0, DateTimeKind.Utc), fame.playerFame.fameDecayAt);
        }

        [Fact]
        public void PlayerServerSetsUpTheAvatarAndAppearance()
        {
            PlayerServer player = Factory.GetPlayerServer();
            // This appearance list serves both the creation list and the worn list. In it, "U" is
            // the gender code and "hd" the body part code.
            const string APPEARANCES = "{\"AppearanceWrapper\":[{\"id\":11,\"name\":\"Cap\",\"gender\":\"U\",\"bodyPart\":\"hd\",\"worn\":true}]}";
            var creation = Call<AppearanceEventArgs>(player, "/PlanetGroove/Player/listcreationappearance", APPEARANCES,
                player.ListCreationAppearance("s1"));
            Assert.Equal(AppearanceEventArgs.Actions.LIST_CREATION, creation.action);
            Assert.Equal(BodyPart.HEAD, creation.appearanceList[0].bodyPart);
            Assert.Equal(AppearanceEventArgs.Actions.LIST_WORN, Call<AppearanceEventArgs>(player,
                "/PlanetGroove/Player/listwornappearance", APPEARANCES, player.ListWornAppearance("s1")).action);

            const string PLAYER = "{\"PlayerWrapper\":{\"id\":\"p1\",\"skinColor\":{\"SkinColorWrapper\":{\"id\":5}}}}";
            // purchase is left unset, yet it still shows up as false in the serialized list
            // checked below.
            var appearance = new AppearanceData { appearance = 11, wearNow = true };
            var avatar = Call<PlayerEventArgs>(player, "/PlanetGroove/Player/setupavatar", PLAYER,
                player.SetupAvatar("s1", Gender.MALE, 5, new List<AppearanceData> { appearance }));
            Assert.Equal(PlayerEventArgs.Actions.SETUP_AVATAR, avatar.action);
            // Gender.MALE goes out as "M" and the skin color number 5 goes out as the text "5".
            Assert.Equal("M", Field("gender"));
            Assert.Equal("5", Field("skinColor"));
            // A list argument is serialized as a JSON array under its type name, with every field
            // written, including the unset purchase.
            Assert.Equal("{\"AppearanceData\":[{\"appearance\":11,\"purchase\":false,\"wearNow\":true}]}", Field("appearanceDataList"));

            Assert.Equal(5, Call<PlayerEventArgs>(player, "/PlanetGroove/Player/changeskincolor", PLAYER,
                player.ChangeSkinColor("s1", 5)).player.skinColor.id);

            var saved = Call<AppearanceEventArgs>(player, "/PlanetGroove/Player/saveappearance",
                "{\"AppearanceChangeWrapper\":{\"appearanceList\":[{\"AppearanceWrapper\":{\"id\":11}}],\"playerBalance\":" + BALANCE + "}}",
                player.SaveAppearance("s1", appearance));
            Assert.Equal(11, saved.appearanceChange.appearanceList[0].id);
            // level decodes as a short, so the expected 4 is cast to short for the two sides to
            // match.
            Assert.Equal((short)4, saved.appearanceChange.playerBalance.level);
            // A single AppearanceData is written as an object under the same type key, not as a
            // one-element array as in the list above.
            Assert.Equal("{\"AppearanceData\":{\"appearance\":11,\"purchase\":false,\"wearNow\":true}}", Field("appearanceData"));
        }

        [Fact]
        public void InventoryServerListsAndSells()
        {
            InventoryServer inventory = Factory.GetInventoryServer();
            var list = Call<InventoryEventArgs>(inventory, "/PlanetGroove/Player/Inventory/list",
                "{\"StudioItemWrapper\":[{\"placement\":\"p1\",\"item\":7,\"type\":\"CHAIR\",\"placementType\":\"F\",\"quantity\":2}]}",
                inventory.List("s1"));
            // The product type arrives as its member name "CHAIR", but the placement type arrives
            // as the code "F", which maps to FLOOR.
            Assert.Equal(ProductType.CHAIR, list.inventoryList[0].type);
            Assert.Equal(PlacementType.FLOOR, list.inventoryList[0].placementType);

            // The sell reply is the balance alone, and the data argument goes out in the field
            // inventoryData.
            var sold = Call<InventoryEventArgs>(inventory, "/PlanetGroove/Player/Inventory/sell", BALANCE,
                inventory.Sell("s1", new InventoryData { type = ProductType.APPEARANCE, product = 7, quantity = 2 }));
            Assert.Equal(20, sold.playerBalance.premiumCash);
            // ProductType.APPEARANCE is written as "APRAN", the same code that the product list
            // reply uses later in this class.
            Assert.Equal("{\"InventoryData\":{\"type\":\"APRAN\",\"product\":7,\"quantity\":2}}", Field("inventoryData"));
        }

        [Fact]
        public void RecipeServerListsAndClaims()
        {
            RecipeServer recipe = Factory.GetRecipeServer();
            // Each recipe nests a wrapped product and a list of wrapped tokens, and each token
            // quantity decodes as a short.
            var list = Call<RecipeEventArgs>(recipe, "/PlanetGroove/Player/Recipe/list",
                "{\"RecipeWrapper\":[{\"id\":4,\"name\":\"Disco\",\"product\":{\"ProductWrapper\":{\"type\":\"DECOR\",\"item\":\"d1\"}},"
                + "\"tokenList\":[{\"TokenWrapper\":{\"id\":\"t1\",\"quantity\":3}}]}]}", recipe.List("s1"));
            Assert.Equal(ProductType.DECOR, list.recipeList[0].product.type);
            Assert.Equal((short)3, list.recipeList[0].tokenList[0].quantity);

            // Claim succeeds with an empty reply and sends the recipe id 4 as the text "4".
            Assert.Equal(RecipeEventArgs.Actions.CLAIM, Call<RecipeEventArgs>(recipe, "/PlanetGroove/Player/Recipe/claim", "", recipe.Claim("s1", 4)).action);
            Assert.Equal("4", Field("recipe"));
        }

        [Fact]
        public void TaskServerChecksAndSavesProgress()
        {
            TaskServer task = Factory.GetTaskServer();
            // The two rewards point at tasks 9 and 8. "DAN" maps to TaskObjective.DANCE and "S" to
            // STANDARD_CASH, and timedOutTasks is a plain number.
            const string CHANGE = "{\"TaskChangeWrapper\":{\"taskList\":[{\"TaskWrapper\":{\"id\":9,\"objective\":\"DAN\",\"status\":\"PROGRESS\"}}],"
                + "\"rewardList\":[{\"TaskRewardWrapper\":{\"task\":9,\"type\":\"S\",\"quantity\":100}},{\"TaskRewardWrapper\":{\"task\":8,\"type\":\"S\",\"quantity\":50}}],\"timedOutTasks\":1,\"playerBalance\":" + BALANCE + "}}";
            var check = Call<TaskEventArgs>(task, "/PlanetGroove/Player/Task/check", CHANGE, task.Check("s1"));
            Assert.Equal(TaskObjective.DANCE, check.taskChange.taskList[0].objective);
            Assert.Equal(TaskRewardType.STANDARD_CASH, check.taskChange.rewardList[0].type);
            Assert.Equal(1, check.taskChange.timedOutTasks);
            // Putting the decoded objects into HashSets runs their GetHashCode and Equals. The one
            // task gives one entry, and the two rewards, which differ in task 9 versus 8, stay two
            // entries.
            Assert.Single(new HashSet<TaskDomain>(check.taskChange.taskList));
            Assert.Equal(2, new HashSet<TaskRewardDomain>(check.taskChange.rewardList).Count);

            var saved = Call<TaskEventArgs>(task, "/PlanetGroove/Player/Task/saveprogress", CHANGE,
                task.SaveProgress("s1", new List<TaskData> { new TaskData { taskLog = "l1", value = 3, status = TaskStatus.COMPLETED } }));
            Assert.Equal(TaskEventArgs.Actions.SAVE_PROGRESS, saved.action);
            Assert.Equal("{\"TaskData\":[{\"taskLog\":\"l1\",\"value\":3,\"status\":\"COMPLETED\"}]}", Field("taskDataList"));
        }

        [Fact]
        public void FriendServerListsFavoritesAndVisits()
        {
            FriendServer friends = Factory.GetFriendServer();
            // A null crateResetAt must decode without error. The friend id list goes out as a
            // string array wrapped under the key String.
            var list = Call<FriendEventArgs>(friends, "/PlanetGroove/Player/Friend/list",
                "{\"FriendWrapper\":[{\"friend\":\"f1\",\"gender\":\"F\",\"favorite\":true,\"crateResetAt\":null}]}",
                friends.List("s1", new List<string> { "f1", "f2" }));
            Assert.True(list.friendList[0].favorite);
            Assert.Equal("{\"String\":[\"f1\",\"f2\"]}", Field("friendList"));

            // The friend carries a nested token array, which is serialized as an array of objects
            // wrapped under TokenData.
            var friend = new FriendData { friend = "f1", favorite = true, tokenList = new[] { new TokenData { recipeToken = "t1", quantity = 1 } } };
            Assert.Equal(FriendEventArgs.Actions.FAVORITE, Call<FriendEventArgs>(friends, "/PlanetGroove/Player/Friend/favorite", "",
                friends.Favorite("s1", new List<FriendData> { friend })).action);
            // Contains is used because other FriendData fields sit between the start of the field
            // and its token list.
            Assert.Contains("\"tokenList\":[{\"TokenData\":{\"recipeToken\":\"t1\",\"quantity\":1}}]", Field("friendDataList"));

            // Unlike the other replies, the visit reply's top key is FriendVisitationDomain, with
            // no Wrapper suffix.
            var visit = Call<FriendEventArgs>(friends, "/PlanetGroove/Player/Friend/visit",
                "{\"FriendVisitationDomain\":{\"playerBalance\":" + BALANCE + ",\"recipeList\":[{\"RecipeWrapper\":{\"id\":4}}]}}",
                friends.Visit("s1", friend));
            // The event keeps the very FriendData instance passed to Visit, not a decoded copy,
            // and Assert.Same checks exactly that.
            Assert.Same(friend, visit.visitedFriend);
            Assert.Equal(4, visit.visitation.recipeList[0].id);
            Assert.StartsWith("{\"FriendData\":{\"friend\":\"f1\",\"favorite\":true", Field("friendData"));
        }

        [Fact]
        public void LeaderboardServerListsOneType()
        {
            LeaderboardServer leaderboard = Factory.GetLeaderboardServer();
            var list = Call<LeaderboardEventArgs>(leaderboard, "/PlanetGroove/Leaderboard/list",
                "{\"LeaderboardWrapper\":[{\"type\":\"D\",\"player\":\"p1\",\"score\":900,\"rank\":1}]}",
                leaderboard.List("s1", LeaderboardType.DANCE));
            Assert.Equal(LeaderboardType.DANCE, list.type);
            Assert.Equal(900, list.leaderboardList[0].score);
            Assert.Equal("D", Field("type"));
        }

        [Fact]
        public void StudioServerRunsTheStudio()
        {
            StudioServer studio = Factory.GetStudioServer();
            // One studio reply serves setup, getactive and setactive, and it is also nested inside
            // the expand reply below.
            const string STUDIO = "{\"StudioWrapper\":{\"id\":2,\"city\":\"Tokyo\",\"sizeX\":8,\"lastMessAt\":\"2026-12-14T01:00:00Z\"}}";
            Assert.Equal("Tokyo", Call<StudioEventArgs>(studio, "/PlanetGroove/Player/Studio/setup", STUDIO, studio.Setup("s1")).activeStudio.city);
            Assert.Equal(StudioEventArgs.Actions.GET_ACTIVE, Call<StudioEventArgs>(studio, "/PlanetGroove/Player/Studio/getactive", STUDIO, studio.GetActive("s1")).action);
            // SetActive sends the studio number 2 as the text "2" in the field studio.
            Assert.Equal(StudioEventArgs.Actions.SET_ACTIVE, Call<StudioEventArgs>(studio, "/PlanetGroove/Player/Studio/setactive", STUDIO, studio.SetActive("s1", 2)).action);
            Assert.Equal("2", Field("studio"));

            // The studio score 5000000000 is larger than int.MaxValue, which is 2147483647. The
            // field text shows every digit, so the value goes out as a long without being cut
            // short.
            var expanded = Call<StudioEventArgs>(studio, "/PlanetGroove/Player/Studio/expandactive",
                "{\"StudioChangeWrapper\":{\"studio\":" + STUDIO + ",\"playerBalance\":" + BALANCE + "}}", studio.ExpandActive("s1", 3, 5000000000L));
            Assert.Equal(8, expanded.studioChange.studio.sizeX);
            Assert.Equal("5000000000", Field("studioScore"));

            // The unlock reply is the balance alone, so the studio value 2 checked here matches
            // the argument given to Unlock.
            var unlocked = Call<StudioEventArgs>(studio, "/PlanetGroove/Player/Studio/unlock", BALANCE, studio.Unlock("s1", 2));
            Assert.Equal(2, unlocked.studio);
            Assert.Equal(900, unlocked.playerBalance.experience);
        }

        [Fact]
        public void StudioSurfaceServerListsPlacesAndUnlocks()
        {
            StudioSurfaceServer surface = Factory.GetStudioSurfaceServer();
            var list = Call<StudioSurfaceEventArgs>(surface, "/PlanetGroove/Player/Studio/Surface/listactive",
                "{\"StudioSurfaceWrapper\":[{\"positionX\":1,\"positionY\":2,\"surface\":30,\"asset\":\"tile\"}]}", surface.ListActive("s1"));
            Assert.Equal(30, list.surfaceList[0].surface);

            // Only surface and sizeX are set here. The serialized field below writes the unset
            // positions and sizeY as 0.
            Assert.Equal(StudioSurfaceEventArgs.Actions.PLACE_ACTIVE, Call<StudioSurfaceEventArgs>(surface, "/PlanetGroove/Player/Studio/Surface/placeactive", "",
                surface.PlaceActive("s1", new List<StudioSurfaceData> { new StudioSurfaceData { surface = 30, sizeX = 2 } })).action);
            Assert.Equal("{\"StudioSurfaceData\":[{\"surface\":30,\"positionX\":0,\"positionY\":0,\"sizeX\":2,\"sizeY\":0}]}", Field("surfaceDataList"));

            // The surface unlock reply is the balance alone, and surfaceId matches the 30 passed
            // to Unlock.
            Assert.Equal(30, Call<StudioSurfaceEventArgs>(surface, "/PlanetGroove/Player/Studio/Surface/unlock", BALANCE, surface.Unlock("s1", 30)).surfaceId);
        }

        [Fact]
        public void StudioItemServerPlacesStoresAndSaves()
        {
            StudioItemServer items = Factory.GetStudioItemServer();
            // The rotation arrives by name, while boostType "D" maps to DANCE_FLOOR. Codes belong
            // to each enum, since "D" means DANCE for the leaderboard type above.
            var list = Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/listactive",
                "{\"StudioItemWrapper\":[{\"placement\":\"p1\",\"rotation\":\"WEST\",\"boostType\":\"D\",\"rangeType\":\"A\"}]}", items.ListActive("s1"));
            Assert.Equal(ItemRotation.WEST, list.itemList[0].rotation);
            Assert.Equal(BoostType.DANCE_FLOOR, list.itemList[0].boostType);

            // purchase is true on the item, and the placed event reports that flag back.
            var item = new StudioItemData { item = 7, placement = "p1", positionX = 3, rotation = ItemRotation.NORTH, purchase = true };
            var placed = Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/placeactive",
                "{\"StudioItemChangeWrapper\":{\"studioItemList\":[{\"StudioItemWrapper\":{\"placement\":\"p1\"}}],\"playerBalance\":" + BALANCE + "}}",
                items.PlaceActive("s1", item, 120));
            Assert.True(placed.purchase);
            Assert.Equal("p1", placed.itemChange.studioItemList[0].placement);
            Assert.Equal("{\"StudioItemData\":{\"item\":7,\"placement\":\"p1\",\"positionX\":3,\"positionY\":0,\"rotation\":\"NORTH\",\"purchase\":true}}", Field("itemData"));
            // The studio score 120 goes out as the text "120" in a field of its own, apart from
            // itemData.
            Assert.Equal("120", Field("studioScore"));

            // Store and clear succeed with empty replies.
            Assert.Equal(StudioItemEventArgs.Actions.STORE_ACTIVE, Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/storeactive", "", items.StoreActive("s1", item, 100)).action);
            Assert.Equal(StudioItemEventArgs.Actions.CLEAR_ACTIVE, Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/clearactive", "", items.ClearActive("s1", 90)).action);

            var payout = new StudioPayoutData { earnings = 40, experience = 5 };
            var usage = Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/saveactiveusage", BALANCE,
                items.SaveActiveUsage("s1", new List<StudioItemUsageData> { new StudioItemUsageData { placement = "p1", cashbox = 12 } }, payout));
            Assert.Equal(500, usage.usageBalance.standardCash);
            // The payout object goes out in the field payoutData.
            Assert.Equal("{\"StudioPayoutData\":{\"earnings\":40,\"experience\":5}}", Field("payoutData"));

            // SaveActiveMess is given a null payout here.
            var mess = Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/saveactivemess",
                "{\"StudioMessChangeWrapper\":{\"lastMessAt\":\"2026-12-14T02:00:00Z\",\"playerBalance\":" + BALANCE + "}}",
                items.SaveActiveMess("s1", new List<StudioItemData> { item }, null));
            Assert.Equal(new DateTime(2026, 12, 14, 2, 0, 0, DateTimeKind.Utc), mess.messChange.lastMessAt);
            // A null payout leaves the payoutData field out of the request entirely, instead of
            // sending it as null.
            Assert.False(Last.Fields.ContainsKey("payoutData"));

            // The reply is an empty StudioMessChangeWrapper object, and it must still decode
            // without failing.
            Call<StudioItemEventArgs>(items, "/PlanetGroove/Player/Studio/Item/saveactivemess",
                "{\"StudioMessChangeWrapper\":{}}", items.SaveActiveMess("s1", null, payout));
            // With a null item list, the request holds exactly two fields in this order: session,
            // then payoutData. A null list is left out just like the null payout above, and
            // Assert.Equal compares the key sequence in order.
            Assert.Equal(new[] { "session", "payoutData" }, Last.Fields.Keys);
        }

        [Fact]
        public void StudioContractServerListsHiresAndClaims()
        {
            StudioContractServer contracts = Factory.GetStudioContractServer();
            var list = Call<StudioContractEventArgs>(contracts, "/PlanetGroove/Player/Studio/Contract/listactive",
                "{\"StudioContractWrapper\":[{\"origin\":\"S\",\"staff\":\"st1\",\"role\":\"D\",\"contractDuration\":\"FOUR_HOUR\",\"hired\":true}]}",
                contracts.ListActive("s1"));
            // The origin code "S" maps to StaffOrigin.STUDIO, while contractDuration arrives by
            // member name.
            Assert.Equal(StaffOrigin.STUDIO, list.contractList[0].origin);
            Assert.Equal(ContractDuration.FOUR_HOUR, list.contractList[0].contractDuration);

            var hired = Call<StudioContractEventArgs>(contracts, "/PlanetGroove/Player/Studio/Contract/hireactive",
                "{\"StudioContractChangeWrapper\":{\"studioContract\":{\"StudioContractWrapper\":{\"staff\":\"st1\"}},\"playerBalance\":" + BALANCE + "}}",
                contracts.HireActive("s1", new StudioContractData { origin = StaffOrigin.PLAYER, staff = "st1", duration = ContractDuration.HALF_HOUR }));
            Assert.Equal("st1", hired.contractChange.studioContract.staff);
            // PLAYER goes out as "P", and the unset placement is written as an explicit null
            // inside contractData, unlike the fields left out by SaveActiveMess.
            Assert.Equal("{\"StudioContractData\":{\"origin\":\"P\",\"staff\":\"st1\",\"duration\":\"HALF_HOUR\",\"placement\":null}}", Field("contractData"));

            // ClaimActive sends the origin as its code in the field origin, and the event reports
            // back the staff argument "st2".
            var claimed = Call<StudioContractEventArgs>(contracts, "/PlanetGroove/Player/Studio/Contract/claimactive", BALANCE,
                contracts.ClaimActive("s1", StaffOrigin.FRIEND, "st2", new StudioPayoutData { earnings = 9 }));
            Assert.Equal("st2", claimed.staff);
            Assert.Equal("F", Field("origin"));
        }

        [Fact]
        public void MusicTrackServerListsAndUnlocks()
        {
            MusicTrackServer tracks = Factory.GetMusicTrackServer();
            // The currency code "P" maps to Currency.PREMIUM, and a null discountEndAt must decode
            // without error.
            const string TRACKS = "{\"MusicTrackWrapper\":[{\"id\":42,\"name\":\"Groove\",\"difficulty\":\"HARD\",\"currency\":\"P\",\"discountEndAt\":null}]}";
            var jukebox = Call<MusicTrackEventArgs>(tracks, "/PlanetGroove/Player/MusicTrack/listjukebox", TRACKS, tracks.ListJukebox("s1"));
            Assert.Equal(MusicTrackEventArgs.Actions.LIST_JUKEBOX, jukebox.action);
            Assert.Equal(Currency.PREMIUM, jukebox.musicTrackList[0].currency);
            // The same track list decoded on the listdance path yields the LIST_DANCE action.
            Assert.Equal(MusicTrackEventArgs.Actions.LIST_DANCE, Call<MusicTrackEventArgs>(tracks, "/PlanetGroove/Player/MusicTrack/listdance", TRACKS, tracks.ListDance("s1")).action);

            // The unlock reply is the balance alone, so musicTrackId matches the argument 42,
            // which is also sent as the text "42".
            var unlocked = Call<MusicTrackEventArgs>(tracks, "/PlanetGroove/Player/MusicTrack/unlock", BALANCE, tracks.Unlock("s1", 42));
            Assert.Equal(42, unlocked.musicTrackId);
            Assert.Equal("42", Field("musicTrack"));
        }

        [Fact]
        public void DanceServerRunsADance()
        {
            DanceServer dance = Factory.GetDanceServer();
            // The stage fee decodes as a short, and the stage nests a list of wrapped tokens.
            var stages = Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/liststage",
                "{\"DanceStageWrapper\":[{\"id\":\"st\",\"fee\":15,\"tokenList\":[{\"TokenWrapper\":{\"id\":\"t1\"}}],\"unlockAt\":\"2026-12-20T00:00:00Z\"}]}",
                dance.ListStage("s1"));
            Assert.Equal((short)15, stages.stageList[0].fee);
            Assert.Equal("t1", stages.stageList[0].tokenList[0].id);

            var animations = Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/listmusictrackanimation",
                "{\"MusicTrackAnimationWrapper\":[{\"beat\":0.5,\"animation\":\"spin\"}]}", dance.ListMusicTrackAnimation("s1", 42));
            Assert.Equal("spin", animations.animationList[0].animation);

            // Each beat is wrapped under MusicTrackBeatWrapper inside the array of
            // MusicTrackBeatListWrapper, and the input key maps by name to BeatInputKey.UP.
            var beats = Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/listmusictrackbeat",
                "{\"MusicTrackBeatListWrapper\":[{\"MusicTrackBeatWrapper\":{\"beat\":1.5,\"inputKey\":\"UP\",\"camera\":2}}]}",
                dance.ListMusicTrackBeat("s1", 42, BeatMode.NORMAL));
            Assert.Equal(BeatInputKey.UP, beats.beatList[0].inputKey);
            // BeatMode.NORMAL goes out by member name in the field mode.
            Assert.Equal("NORMAL", Field("mode"));

            // The world score reply is a single LeaderboardWrapper object, not an array.
            Assert.Equal(1, Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/getworldscore",
                "{\"LeaderboardWrapper\":{\"type\":\"D\",\"player\":\"p1\",\"rank\":1}}", dance.GetWorldScore("s1")).worldScore.rank);
            Assert.Equal(DanceEventArgs.Actions.CHARGE_DANCE_STAGE_FEE, Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/chargedancestagefee",
                BALANCE, dance.ChargeDanceStageFee("s1", "st")).action);

            // The score carries a token array. The challenge is sent alongside it and is expected
            // back in the event unchanged.
            var score = new DanceScoreData { danceStage = "st", musicTrack = 42, beatMode = BeatMode.EASY, score = 900, tokenList = new[] { new TokenData { recipeToken = "t1", quantity = 1 } } };
            var challenge = new ChallengeData { id = "c1", target = "p2", status = ChallengeStatus.ACCEPTED };
            var saved = Call<DanceEventArgs>(dance, "/PlanetGroove/Player/Dance/savedancescore",
                "{\"DanceResultWrapper\":{\"playerBalance\":" + BALANCE + ",\"recipeList\":[{\"RecipeWrapper\":{\"id\":4,\"product\":{\"ProductWrapper\":{\"item\":\"d1\"}}}}],\"currentFame\":55}}",
                dance.SaveDanceScore("s1", score, challenge));
            Assert.Equal(55, saved.danceResult.currentFame);
            Assert.Equal("d1", saved.danceResult.recipeList[0].product.item);
            // The event holds the same ChallengeData instance that was passed in.
            Assert.Same(challenge, saved.challenge);
            // EndsWith shows that tokenList is the last field written in scoreData.
            Assert.EndsWith("\"tokenList\":[{\"TokenData\":{\"recipeToken\":\"t1\",\"quantity\":1}}]}}", Field("scoreData"));
            Assert.Equal("{\"ChallengeData\":{\"id\":\"c1\",\"target\":\"p2\",\"status\":\"ACCEPTED\"}}", Field("challengeData"));
        }

        [Fact]
        public void ChallengeServerListsDeclinesAndAcknowledges()
        {
            ChallengeServer challenges = Factory.GetChallengeServer();
            // A challenge nests a full wrapped dance stage, with its own token list, and a wrapped
            // music track. Its status arrives by member name.
            var list = Call<ChallengeEventArgs>(challenges, "/PlanetGroove/Player/Challenge/list",
                "{\"ChallengeWrapper\":[{\"id\":\"c1\",\"danceStage\":{\"DanceStageWrapper\":{\"id\":\"st\",\"tokenList\":[{\"TokenWrapper\":{\"id\":\"t1\"}}]}},"
                + "\"musicTrack\":{\"MusicTrackWrapper\":{\"id\":42}},\"beatMode\":\"HARD\",\"source\":\"p1\",\"target\":\"p2\",\"status\":\"CHALLENGED\","
                + "\"challengedAt\":\"2026-12-14T03:00:00Z\",\"expiredAt\":\"2026-12-15T03:00:00Z\"}]}", challenges.List("s1"));
            ChallengeDomain challenge = list.challengeList[0];
            Assert.Equal(ChallengeEventArgs.Actions.LIST, list.action);
            Assert.Equal("t1", challenge.danceStage.tokenList[0].id);
            Assert.Equal(42, challenge.musicTrack.id);
            Assert.Equal(ChallengeStatus.CHALLENGED, challenge.status);

            // Decline succeeds with an empty reply and sends the challenge id "c1" in the field
            // challenge.
            Assert.Equal(ChallengeEventArgs.Actions.DECLINE, Call<ChallengeEventArgs>(challenges, "/PlanetGroove/Player/Challenge/decline", "",
                challenges.Decline("s1", challenge.id)).action);
            Assert.Equal("c1", Field("challenge"));
            Assert.Equal(ChallengeEventArgs.Actions.ACKNOWLEGE, Call<ChallengeEventArgs>(challenges, "/PlanetGroove/Player/Challenge/acknowledge", "",
                challenges.Acknowledge("s1", challenge.id)).action);
        }

        [Fact]
        public void ProductServerListsProducts()
        {
            ProductServer products = Factory.GetProductServer();
            // The red channel decodes as a short, so the expected 180 is cast to match it.
            Assert.Equal((short)180, Call<ProductEventArgs>(products, "/PlanetGroove/Product/listskincolor",
                "{\"SkinColorWrapper\":[{\"id\":1,\"red\":180}]}", products.ListSkinColor("s1")).skinColorList[0].red);

            // List is called with a BodyPart here and with a ProductType below. This call sends
            // HEAD as the code "hd" in the field bodyPart.
            var bodyPart = Call<ProductEventArgs>(products, "/PlanetGroove/Product/listbodypart",
                "{\"ProductWrapper\":[{\"type\":\"APRAN\",\"item\":\"cap\",\"bodyPart\":\"hd\",\"gender\":\"U\"}]}", products.List("s1", BodyPart.HEAD));
            Assert.Equal(ProductType.APPEARANCE, bodyPart.type);
            Assert.Equal(Gender.UNISEX, bodyPart.productList[0].gender);
            Assert.Equal("hd", Field("bodyPart"));

            // ProductType.MACHINE goes out as "MACHN", and the boost code "M" decodes to
            // BoostType.MACHINE.
            var type = Call<ProductEventArgs>(products, "/PlanetGroove/Product/listtype",
                "{\"ProductWrapper\":[{\"type\":\"MACHN\",\"item\":\"m1\",\"boostType\":\"M\"}]}", products.List("s1", ProductType.MACHINE));
            Assert.Equal(BoostType.MACHINE, type.productList[0].boostType);
            Assert.Equal("MACHN", Field("type"));

            // Both sides parse the same literal 2.99 into the same double, so comparing them
            // exactly is sound.
            Assert.Equal(2.99, Call<ProductEventArgs>(products, "/PlanetGroove/Product/listpremium",
                "{\"PremiumProductWrapper\":[{\"id\":1,\"amount\":100,\"price\":2.99}]}", products.ListPremium("s1")).premiumProductList[0].price);
        }

        [Fact]
        public void PaymentServerPurchasesAndExecutes()
        {
            PaymentServer payment = Factory.GetPaymentServer();
            // Only the product id 3 is sent, as the text "3". The amount does not appear in the
            // premiumProduct field.
            var product = new PremiumProductDomain { id = 3, amount = 100 };
            var order = Call<PaymentEventArgs>(payment, "/PlanetGroove/Payment/purchasepremium",
                "{\"PaymentOrderWrapper\":{\"order\":\"o1\",\"token\":\"k1\"}}", payment.PurchasePremium("s1", PremiumPurchasePlatform.ANDROID, product));
            Assert.Equal("o1", order.paymentOrder.order);
            // PremiumPurchasePlatform.ANDROID goes out as a platform name, and the same name is
            // also a segment of the execute path below.
            Assert.Equal("Google", Field("platform"));
            Assert.Equal("3", Field("premiumProduct"));

            // The status arrives in lower case as "completed" and maps to
            // PremiumPurchaseStatus.COMPLETED.
            var executed = Call<PaymentEventArgs>(payment, "/PlanetGroove/Payment/Google/execute",
                "{\"PaymentWrapper\":{\"status\":\"completed\",\"payment\":\"pay1\",\"playerBalance\":" + BALANCE + "}}",
                payment.Execute("s1", PremiumPurchasePlatform.ANDROID, "o1", "receipt"));
            Assert.Equal(PremiumPurchaseStatus.COMPLETED, executed.payment.status);
            Assert.Equal("receipt", Field("receipt"));
        }

        [Fact]
        public void AMessageReplyRaisesTheServerMessageInsteadOfData()
        {
            GameServer game = Factory.GetGameServer();
            // This reply starts with the MESSAGE prefix instead of carrying data. Each argument
            // names its type, String or Integer, and its value sits in the matching value field.
            Reply("/PlanetGroove/Game/listcountries", "MESSAGE: {\"MessageWrapper\":[{\"code\":\"SessionInvalid\",\"argumentList\":["
                + "{\"MessageArgumentWrapper\":{\"type\":\"String\",\"valueString\":\"s1\"}},{\"MessageArgumentWrapper\":{\"type\":\"Integer\",\"valueInteger\":3}}]}]}");
            // Run returns the events raised, and only the message event appears, with no country
            // event at all.
            var message = Assert.IsType<DomainServerMessageEventArgs>(Assert.Single(Run(game, game.ListCountry("s1"))));
            Assert.Equal(DomainServerMessageCode.SESSION_INVALID, message.messageList[0].code);
            // Assert.Equal compares the object arrays element by element, so the Integer argument
            // must decode to a boxed int 3, not to a long or a string.
            Assert.Equal(new object[] { "s1", 3 }, message.messageList[0].GetArguments());
            // A message reply is logged as a warning tagged with the server class name.
            Assert.Contains("[Warning] GameServer", Log);
        }

        [Fact]
        public void AFailedRequestRaisesNoEvent()
        {
            LeaderboardServer leaderboard = Factory.GetLeaderboardServer();
            const string PATH = "/PlanetGroove/Leaderboard/list";
            // There are four ways to fail: no reply at all (logged as a 404), an empty body, a
            // body without a RESULT prefix, and a RESULT whose type code "X" matches no
            // leaderboard type.
            var replies = new[] { null, "", "{\"LeaderboardWrapper\":[]}", "RESULT: {\"LeaderboardWrapper\":[{\"type\":\"X\"}]}" };
            // Each log text pairs with the reply at the same index.
            var logs = new[] { "Request Error Received <404 Not Found>", "No response data received", "Invalid Data Received", "DomainException" };
            for(int index = 0; index < replies.Length; index++)
            {
                Reply(PATH, replies[index]);
                // In every case the list call raises no event, not even a message event.
                Assert.Empty(Run(leaderboard, leaderboard.List("s1", LeaderboardType.STUDIO)));
                Assert.Contains(logs[index], Log);
                // The failure log names the type by its member name STUDIO, although the request
                // itself sends the type as a code.
                Assert.Contains("LeaderboardServer : List\nFail with session <s1>, type <STUDIO>", Log);
            }
        }

        [Fact]
        public void DataThatCannotBeConvertedSendsNoRequest()
        {
            InventoryServer inventory = Factory.GetInventoryServer();
            // The request count is recorded before the call so the test can show that nothing was
            // sent.
            int requests = RequestCount;
            // A null InventoryData cannot be converted into a request field, so Sell stops before
            // sending and raises no event.
            Assert.Empty(Run(inventory, inventory.Sell("s1", null)));
            Assert.Equal(requests, RequestCount);
            Assert.Contains("Conversion error with", Log);
        }
    }
}
