/*
 * Drives the editor's asset server through the StandIn helpers. Call gives a canned reply to a
 * request path and returns the raised event's arguments. Field reads back a named value that the
 * request is expected to carry. Reply sets a path's reply, and Run returns the events raised. The
 * first test checks the parsed asset group and how each enum argument is sent. The second checks
 * that a reply starting with "MESSAGE: " raises a single editor message event instead of an asset
 * result.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Editor.Api;
using Drarevio.PlanetGroove.Editor.Constant;
using Drarevio.PlanetGroove.Editor.Event;
using Xunit;
using static Drarevio.Tests.StandIn;

namespace Drarevio.Tests
{
    public class EditorServiceTests
    {
        /// <summary>
        /// An asset group with a prefix, an icon path and two assets, each under its own
        /// AssetWrapper. Index 1 is "hat", with size 1024.
        /// </summary>
        private const string GROUP = "{\"AssetGroupWrapper\":{\"assetPrefix\":\"hd/\",\"iconPath\":\"icons/\",\"assetList\":["
            + "{\"AssetWrapper\":{\"name\":\"cap\",\"size\":2048}},{\"AssetWrapper\":{\"name\":\"hat\",\"size\":1024}}]}}";

        [Fact]
        public void AssetServerListsAppearanceAndStudioItemAssets()
        {
            AssetServer assets = EditorFactory.GetAssetServer();
            var appearance = Call<AssetEventArgs>(assets, "/PlanetGrooveEditor/Asset/listappearance", GROUP,
                assets.ListAppearance("s1", AssetBucket.STAGING, Gender.FEMALE, BodyPart.HEAD));
            Assert.Equal(AssetEventArgs.Actions.LIST_APPEARANCE, appearance.action);
            Assert.Equal(BodyPart.HEAD, appearance.bodyPart);
            Assert.Equal("hd/", appearance.assetGroup.assetPrefix);
            Assert.Equal(1024, appearance.assetGroup.assetList[1].size);
            // The staging bucket is sent by its bucket name, FEMALE as "F" and HEAD as "hd".
            Assert.Equal("planetgroove-asset-staging", Field("bucket"));
            Assert.Equal("F", Field("gender"));
            Assert.Equal("hd", Field("bodyPart"));

            // The same canned group is reused, and the event again carries the group and the
            // request's arguments.
            var studioItem = Call<AssetEventArgs>(assets, "/PlanetGrooveEditor/Asset/liststudioitem", GROUP,
                assets.ListStudioItem("s1", AssetBucket.PRODUCTION, ProductType.CHAIR));
            Assert.Equal(ProductType.CHAIR, studioItem.type);
            // A studio item request gives no gender, so the event reports UNKNOWN.
            Assert.Equal(Gender.UNKNOWN, studioItem.gender);
            Assert.Equal("CHAIR", Field("type"));
        }

        [Fact]
        public void AnEditorMessageReplyRaisesTheEditorMessage()
        {
            AssetServer assets = EditorFactory.GetAssetServer();
            // A reply that starts with "MESSAGE: " carries a message list instead of an asset
            // group. Its one argument is a Boolean true.
            Reply("/PlanetGrooveEditor/Asset/liststudioitem", "MESSAGE: {\"MessageWrapper\":[{\"code\":\"SessionUnknown\",\"argumentList\":["
                + "{\"MessageArgumentWrapper\":{\"type\":\"Boolean\",\"valueBoolean\":true}}]}]}");
            // Exactly one event is raised, and it is the message event, not an AssetEventArgs.
            var message = Assert.IsType<EditorServerMessageEventArgs>(Assert.Single(Run(assets,
                assets.ListStudioItem("s1", AssetBucket.DEVELOPMENT, ProductType.DECOR))));
            Assert.Equal(EditorServerMessageCode.SESSION_UNKNOWN, message.messageList[0].code);
            Assert.Equal(new object[] { true }, message.messageList[0].GetArguments());
        }
    }
}
