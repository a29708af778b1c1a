/*
 * Checks the JSON mapper in both directions. ParseObject and ParseList read a reply whose value
 * sits under a header string, such as the opening brace plus the quoted wrapper name and a colon,
 * and unwrap the nested headers they are given. ToJson and ToJsonList write data under a header
 * and wrap nested items. Each of the four throws DomainException on input it cannot map. The last
 * test checks the attribute codes that enum members carry. The tests share no state, and each
 * builds its JSON inline.
 */
using System;
using System.Collections.Generic;
using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Constant;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Xunit;

namespace Drarevio.Tests
{
    public class DomainMapperTests
    {
        [Fact]
        public void ParseReadsTheValueUnderTheHeaderAndUnwrapsNestedHeaders()
        {
            // The value under the header is a JSON array, so each element becomes one
            // CountryDomain, in order.
            IList<CountryDomain> countries = DomainMapper.ParseList<CountryDomain>(
                "{\"CountryWrapper\":[{\"code\":\"SG\",\"name\":\"Singapore\"},{\"code\":\"JP\",\"name\":\"Japan\"}]}",
                CountryDomain.HEADER_WRAPPER);
            Assert.Equal(new[] { "SG", "JP" }, new[] { countries[0].code, countries[1].code });
            Assert.Equal("Japan", countries[1].name);

            // The header is passed as a literal that includes the opening brace. The second array
            // lists the wrapper to strip from each element of every argumentList.
            IList<DomainServerMessage> messages = DomainMapper.ParseList<DomainServerMessage>(
                "{\"MessageWrapper\":[{\"code\":\"SessionInvalid\",\"argumentList\":["
                + "{\"MessageArgumentWrapper\":{\"type\":\"String\",\"valueString\":\"abc\"}},"
                + "{\"MessageArgumentWrapper\":{\"type\":\"Short\",\"valueShort\":12}},"
                + "{\"MessageArgumentWrapper\":{\"type\":\"DateTime\",\"valueDateTime\":\"2026-12-14T03:00:00Z\"}}]}]}",
                "{\"MessageWrapper\":", new[] { "{\"MessageArgumentWrapper\":" });
            Assert.Equal(DomainServerMessageCode.SESSION_INVALID, messages[0].code);
            // Each argument is read from the value field named by its type, so "Short" gives a
            // short 12 rather than an int.
            Assert.Equal(new object[] { "abc", (short)12, new DateTime(2026, 12, 14, 3, 0, 0, DateTimeKind.Utc) },
                messages[0].GetArguments());
        }

        [Fact]
        public void ParseReadsEnumsByStringValueCharValueOrNameAndNumbersOfEveryWidth()
        {
            // One reply covers several mappings. The gender "F" maps to FEMALE by its char code.
            // The level 7 becomes a short. The cash value 12345678901 is past the int range, so it
            // needs the long field. The country is unwrapped from its listed header. The
            // skinColor, which has no wrapper, is read as it stands.
            PlayerDomain player = DomainMapper.ParseObject<PlayerDomain>(
                "{\"PlayerWrapper\":{\"id\":\"p1\",\"gender\":\"F\",\"level\":7,\"standardCash\":12345678901,"
                + "\"country\":{\"CountryWrapper\":{\"code\":\"SG\"}},\"skinColor\":{\"id\":3,\"red\":200}}}",
                "{\"PlayerWrapper\":", new[] { "{\"CountryWrapper\":" });
            Assert.Equal(Gender.FEMALE, player.gender);
            Assert.Equal((short)7, player.level);
            Assert.Equal(12345678901L, player.standardCash);
            Assert.Equal("SG", player.country.code);
            Assert.Equal((short)200, player.skinColor.red);

            // "HARD" is matched by member name; BeatMode members have no string or char code, as
            // the last test shows.
            FameScoreDomain fame = DomainMapper.ParseObject<FameScoreDomain>("{\"beatMode\":\"HARD\",\"score\":3}");
            Assert.Equal(BeatMode.HARD, fame.beatMode);
            // "DANFL" is the string code of DANCE_FLOOR, and a JSON null leaves discountStartAt
            // null.
            ProductDomain product = DomainMapper.ParseObject<ProductDomain>("{\"type\":\"DANFL\",\"discountStartAt\":null}");
            Assert.Equal(ProductType.DANCE_FLOOR, product.type);
            Assert.Null(product.discountStartAt);
            MusicTrackBeatDomain beat = DomainMapper.ParseObject<MusicTrackBeatDomain>("{\"beat\":1.25,\"inputKey\":\"LEFT\"}");
            Assert.Equal(1.25f, beat.beat);
        }

        [Fact]
        public void ParseReadsABareValueWithoutHeader()
        {
            // Without a header the whole reply is the value, here a bare JSON literal.
            Assert.True(DomainMapper.ParseObject<bool>("true"));
        }

        [Fact]
        public void ParseThrowsDomainExceptionWhenTheReplyDoesNotFit()
        {
            // The failures are a header that does not match, and unquoted JSON inside the right
            // header.
            Assert.Throws<DomainException>(() => DomainMapper.ParseObject<CountryDomain>("{\"LocaleWrapper\":{}}", CountryDomain.HEADER_WRAPPER));
            Assert.Throws<DomainException>(() => DomainMapper.ParseObject<CountryDomain>("{\"CountryWrapper\":{code}}", CountryDomain.HEADER_WRAPPER));
            // The next three are a string where a number belongs, 70000 past the short range of
            // red (at most 32767), and a name that no BeatMode member has.
            Assert.Throws<DomainException>(() => DomainMapper.ParseObject<SkinColorDomain>("{\"id\":\"three\"}"));
            Assert.Throws<DomainException>(() => DomainMapper.ParseObject<SkinColorDomain>("{\"red\":70000}"));
            Assert.Throws<DomainException>(() => DomainMapper.ParseObject<FameScoreDomain>("{\"beatMode\":\"EXPERT\"}"));
            // A single object cannot be read as a list.
            Assert.Throws<DomainException>(() => DomainMapper.ParseList<CountryDomain>("{\"code\":\"SG\"}"));
        }

        [Fact]
        public void ToJsonWritesThePropertiesUnderTheHeaderAndWrapsNestedData()
        {
            // The enum is written as its string code "APRAN". The expected text also fixes the
            // order of the properties.
            var inventory = new InventoryData { type = ProductType.APPEARANCE, product = 7, quantity = 2 };
            Assert.Equal("{\"InventoryData\":{\"type\":\"APRAN\",\"product\":7,\"quantity\":2}}",
                DomainMapper.ToJson(inventory, "{\"InventoryData\":"));

            // Properties left unset are written with their default values. The header wraps the
            // outer array, and each nested token is wrapped in its own TokenData object.
            var friend = new FriendData { friend = "f1", tokenList = new[] { new TokenData { recipeToken = "t1", quantity = 2 } } };
            Assert.Equal("{\"FriendData\":[{\"friend\":\"f1\",\"favorite\":false,\"cratesFound\":0,\"earnings\":0,\"experience\":0,"
                + "\"tokenList\":[{\"TokenData\":{\"recipeToken\":\"t1\",\"quantity\":2}}]}]}",
                DomainMapper.ToJsonList(new[] { friend }, "{\"FriendData\":", new[] { "{\"TokenData\":" }));

            // Plain strings go under the header as a bare array.
            Assert.Equal("{\"String\":[\"a\",\"b\"]}", DomainMapper.ToJsonList(new List<string> { "a", "b" }, "{\"String\":"));
            // With no header, the object is written alone. Origin is written as its char code "F",
            // duration as its name, and the unset placement as null.
            var contract = new StudioContractData { origin = StaffOrigin.FRIEND, staff = "s1", duration = ContractDuration.ONE_HOUR };
            Assert.Equal("{\"origin\":\"F\",\"staff\":\"s1\",\"duration\":\"ONE_HOUR\",\"placement\":null}", DomainMapper.ToJson(contract));
        }

        [Fact]
        public void ToJsonThrowsDomainExceptionForDataItCannotWrite()
        {
            // Null data and NaN, which has no JSON form, are both rejected.
            Assert.Throws<DomainException>(() => DomainMapper.ToJson(null, "{\"InventoryData\":"));
            Assert.Throws<DomainException>(() => DomainMapper.ToJson(float.NaN));
        }

        [Fact]
        public void EnumValuesAreReadFromTheirAttributes()
        {
            // Each code can be read through the static helper or the extension call. A member
            // without the attribute gives null for its string code and default(char) for its char
            // code.
            Assert.Equal("APRAN", StringEnum.GetStringValue(ProductType.APPEARANCE));
            Assert.Equal("Google", PremiumPurchasePlatform.ANDROID.GetStringValue());
            Assert.Null(BeatMode.EASY.GetStringValue());
            Assert.Equal('M', CharEnum.GetCharValue(Gender.MALE));
            Assert.Equal('D', LeaderboardType.DANCE.GetCharValue());
            Assert.Equal(default(char), BeatMode.EASY.GetCharValue());
        }
    }
}
