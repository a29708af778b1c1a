using System;
using System.Collections.Generic;
using Drarevio.Library.Debug;
using Drarevio.Library.UnityExtension;
using UnityEngine;
using Xunit;
using static Drarevio.Tests.StandIn;

namespace Drarevio.Tests
{
    public class EngineScriptTests
    {
        [Fact]
        public void CoroutineHelpersWaitForTheOperationAndCallBackOnce()
        {
            ClientBehaviour runner = new GameObject("Runner").AddComponent<ClientBehaviour>();
            var byFrame = new CoroutineOperation();
            var byFixedUpdate = new CoroutineOperation();
            var done = new List<string>();
            runner.StartCoroutine(CoroutineOperation.WaitOperationDoneByFrame(byFrame, () => done.Add("frame")));
            runner.StartCoroutine(CoroutineOperation.WaitOperationDoneByFixedUpdate(byFixedUpdate, () => done.Add("fixed")));
            EngineLoop.Frame();
            EngineLoop.Frame();
            Assert.Empty(done);

            // Once the operation is complete, the next frame ends the frame-based wait, and the
            // callback has then run and Progress has reached 1.
            byFrame.Complete();
            EngineLoop.Frame();
            Assert.Equal(new[] { "frame" }, done);
            Assert.Equal(1f, byFrame.Progress);

            // The test allows two frames for the fixed-update wait. Afterwards "frame" still
            // appears only once, so each callback runs a single time.
            byFixedUpdate.Complete();
            EngineLoop.Frame();
            EngineLoop.Frame();
            Assert.Equal(new[] { "frame", "fixed" }, done);
        }

        [Fact]
        public void DebugLoggerFormatsEachLevel()
        {
            // Two arguments give two placeholders, each followed by a space, and then a newline.
            // Zero arguments give an empty string.
            Assert.Equal("[DrarevioDebug.Log] {0} {1} " + Environment.NewLine, DrarevioDebug.GetFormattedText(2, "Log"));
            Assert.Equal(string.Empty, DrarevioDebug.GetFormattedText(0, "Log"));

            string log = Capture(() =>
            {
                DrarevioDebug.Log("step", 1);
                DrarevioDebug.LogWarning("slow");
                DrarevioDebug.LogError("lost", 404);
                DrarevioDebug.AssertEx(1 + 1 == 2, "fine");
                DrarevioDebug.AssertEx(false, "broken");
                DrarevioDebug.AssertEx((object)null, "no target");
            });
            Assert.Contains("[Log] [DrarevioDebug.Log] step 1 ", log);
            Assert.Contains("[Warning] [DrarevioDebug.Warning] slow ", log);
            Assert.Contains("[Error] [DrarevioDebug.Error] lost 404 ", log);
            Assert.DoesNotContain("fine", log);
            Assert.Contains("[Assert] Assertion failed. Value was False, expected True: broken", log);
            Assert.Contains("expected True: no target", log);
        }

        [Fact]
        public void AppleStoreCallbacksRaiseTheirEvents()
        {
            IAPAppleStoreBridgeCallback bridge = new GameObject("Store").AddComponent<IAPAppleStoreBridgeCallback>();
            var raised = new List<string>();
            EventHandler<IapInitializationEventArgs> initialized = (sender, e) => raised.Add("init " + e.Success + " " + e.Error);
            EventHandler<IapInitializationEventArgs> initializationFailed = (sender, e) => raised.Add("init fail " + e.Success + " " + e.Error);
            EventHandler<IapProductListEventArgs> listed = (sender, e) => raised.Add("list " + string.Join(",", e.Products.ConvertAll(each => each.identifier)));
            EventHandler<IapProductListEventArgs> listFailed = (sender, e) => raised.Add("list fail " + e.Error);
            EventHandler<IapTransactionEventArgs> bought = (sender, e) => raised.Add(e.State + " " + e.Transaction.productIdentifier);
            EventHandler<IapTransactionEventArgs> failed = (sender, e) => raised.Add(e.State + " " + e.Error);
            EventHandler<IapRestoreEventArgs> restored = (sender, e) => raised.Add("restore");
            EventHandler<IapRestoreEventArgs> restoreFailed = (sender, e) => raised.Add("restore fail");
            // These events are static, so every handler is removed again at the end. Otherwise it
            // would still be hooked for the next test.
            IAPAppleStoreBridgeCallback.OnInitializationComplete += initialized;
            IAPAppleStoreBridgeCallback.OnInitializationFail += initializationFailed;
            IAPAppleStoreBridgeCallback.OnProductListComplete += listed;
            IAPAppleStoreBridgeCallback.OnProductListFail += listFailed;
            IAPAppleStoreBridgeCallback.OnTransactionComplete += bought;
            IAPAppleStoreBridgeCallback.OnTransactionFail += failed;
            IAPAppleStoreBridgeCallback.OnRestoreComplete += restored;
            IAPAppleStoreBridgeCallback.OnRestoreFail += restoreFailed;

            // An empty string means success, with an empty error. Any other text fails, and that
            // text becomes the error.
            bridge.OnInitializationCompleted("");
            bridge.OnInitializationCompleted("no store");
            // A JSON array of JSON strings, given as b then a. The expected output lists them
            // sorted by identifier.
            bridge.OnProductListCompleted("[\"{\"identifier\":\"gems.b\",\"price\":\"1.99\"}\",\"{\"identifier\":\"gems.a\"}\"]");
            // A single product received on its own joins the same list.
            bridge.OnProductSingleReceived("{\"identifier\":\"coins\"}");
            // An empty array still reports the products gathered by the earlier calls, now coins,
            // gems.a and gems.b. An empty string instead fails with "Product list is empty".
            bridge.OnProductListCompleted("[]");
            bridge.OnProductListCompleted("");
            // Completed and failed transactions report the store's state names. A failed
            // transaction with no details gets the error "Transaction failed".
            bridge.OnTransactionCompleted("{\"transactionIdentifier\":\"t1\",\"productIdentifier\":\"gems.a\"}");
            bridge.OnTransactionFailed("{}");
            bridge.OnRestoreCompleted("{}");
            bridge.OnRestoreFailed("{}");

            IAPAppleStoreBridgeCallback.OnInitializationComplete -= initialized;
            IAPAppleStoreBridgeCallback.OnInitializationFail -= initializationFailed;
            IAPAppleStoreBridgeCallback.OnProductListComplete -= listed;
            IAPAppleStoreBridgeCallback.OnProductListFail -= listFailed;
            IAPAppleStoreBridgeCallback.OnTransactionComplete -= bought;
            IAPAppleStoreBridgeCallback.OnTransactionFail -= failed;
            IAPAppleStoreBridgeCallback.OnRestoreComplete -= restored;
            IAPAppleStoreBridgeCallback.OnRestoreFail -= restoreFailed;
            Assert.Equal(new[] { "init True ", "init fail False no store", "list gems.a,gems.b", "list coins,gems.a,gems.b",
                "list fail Product list is empty", "SKPaymentTransactionStatePurchased gems.a", "SKPaymentTransactionStateFailed Transaction failed",
                "restore", "restore fail" }, raised);
            // Index 2 of the sorted list (coins, gems.a, gems.b) is gems.b, the only product given
            // a price.
            Assert.Equal("1.99", IAPAppleStoreBridgeCallback.ProductInfoList[2].price);
        }

        [Fact]
        public void GooglePlayBridgeRequestsThroughJavaAndHandsOnCallbacks()
        {
            GooglePlayStoreBridge bridge = new GameObject("Play").AddComponent<GooglePlayStoreBridge>();
            string log = Capture(EngineLoop.Frame);
            Assert.Contains(string.Format("AndroidJavaClass {0}.{1}(0, {2})", GooglePlayStoreBridge.PackageName,
                GooglePlayStoreBridge.ActivityLauncher, GooglePlayStoreBridge.RsaKey), log);
            Assert.False(GooglePlayStoreBridge.Initialized);

            // The test plays the Java callbacks itself. The amount 3000000000 is past the int
            // range and reads as a long. The completion call then marks the bridge initialized.
            bridge.OnSkuDetailReceived("{\"productId\":\"gems\",\"title\":\"Gems\",\"price_amount_micros\":3000000000}");
            bridge.OnSkuDetailComplete("1");
            Assert.True(GooglePlayStoreBridge.Initialized);
            Assert.Equal(3000000000L, bridge.ProductList["gems"].price_amount_micros);

            var receipts = new List<string>();
            bridge.OnProductPurchase += (sender, e) => receipts.Add("bought " + e.ReceiptString);
            bridge.OnProductConsume += (sender, e) => receipts.Add("used " + e.ReceiptString);
            // Purchase and consume callbacks pass their text straight on as the receipt string.
            bridge.OnPurchase("{\"orderId\":\"o1\"}");
            bridge.OnConsumed("gems");
            Assert.Equal(new[] { "bought {\"orderId\":\"o1\"}", "used gems" }, receipts);

            GooglePlayStoreBridge.IArgumentProvider provider = new GooglePlayStoreBridge.ProductIdProvider(new List<string> { "gems", "coins" });
            // The product IDs are sent as one JSON object holding the list.
            Assert.Equal("{\"ProductIdList\":[\"gems\",\"coins\"]}", provider.ToArgument());
            var purchase = new GooglePlayStoreBridge.Purchase("{\"INAPP_PURCHASE_DATA\":\"data\",\"INAPP_DATA_SIGNATURE\":\"sign\",\"RESPONSE_CODE\":7}");
            Assert.Equal(new object[] { "data", "sign", 0 }, new object[] { purchase.INAPP_PURCHASE_DATA, purchase.INAPP_DATA_SIGNATURE, purchase.RESPONSE_CODE });
        }

        [Fact]
        public void MouseLookTurnsItsTransformFromTheMouse()
        {
            GameObject camera = new GameObject("Camera");
            Rigidbody body = camera.AddComponent<Rigidbody>();
            // Adding the component runs its Awake. Start, which runs on the first frame, freezes
            // the rigidbody's rotation.
            MouseLook look = camera.AddComponent<MouseLook>();
            Input.SetAxis("Mouse X", 1f);
            Input.SetAxis("Mouse Y", 2f);
            try
            {
                EngineLoop.Frame();
                Assert.True(body.freezeRotation);
                Assert.Equal(new Vector3(330f, 15f, 0f), look.transform.localEulerAngles);
                EngineLoop.Frame();
                EngineLoop.Frame();
                // After three frames yaw is 45. Pitch stops at 300 (that is, -60) instead of
                // reaching -90.
                Assert.Equal(new Vector3(300f, 45f, 0f), look.transform.localEulerAngles);

                look.axes = MouseLook.RotationAxes.MouseX;
                EngineLoop.Frame();
                // In MouseX mode only yaw moves (45 to 60), and pitch stays where it was.
                Assert.Equal(new Vector3(300f, 60f, 0f), look.transform.localEulerAngles);

                look.axes = MouseLook.RotationAxes.MouseY;
                Input.SetAxis("Mouse Y", -5f);
                EngineLoop.Frame();
                // Mouse Y -5 turns pitch by 75 degrees in the other direction, so -60 + 75 = 15.
                Assert.Equal(new Vector3(15f, 60f, 0f), look.transform.localEulerAngles);
            }
            finally
            {
                // The axes are static, so they are reset even when an assertion fails.
                Input.SetAxis("Mouse X", 0f);
                Input.SetAxis("Mouse Y", 0f);
            }
        }

        [Fact]
        public void ImageEffectsSetTheirMaterialAndBlit()
        {
            GameObject camera = new GameObject("Camera");
            // Each effect's material is named after its class. The loop calls OnRenderImage with
            // textures named "source" and "destination".
            camera.AddComponent<ColorCorrectionEffect>().textureRamp = new Texture { name = "ramp" };
            camera.AddComponent<EdgeDetectEffect>().threshold = 0.5f;
            string log = Capture(EngineLoop.Frame);
            Assert.Contains("Graphics.Blit source -> destination with ColorCorrectionEffect {_RampTex=ramp}", log);
            // The threshold of 0.5 reaches the material's "_Treshold" property as 0.25.
            Assert.Contains("Graphics.Blit source -> destination with EdgeDetectEffect {_Treshold=0.25}", log);
        }
    }
}
