/*
 * Bridges Unity script code to an Android Java billing class for product queries, purchases and
 * consumption. Request calls one static Java method, named by ActivityLauncher, on the class named
 * by PackageName, passing an ActivityType number and an optional string argument; Start sends Init
 * with the license key. Results come back as single-string JSON callbacks: OnSkuDetailReceived
 * adds one product to ProductList per call, OnSkuDetailComplete sets the static Initialized flag,
 * and OnPurchase and OnConsumed hand the raw JSON to subscribers of OnProductPurchase and
 * OnProductConsume. Callers should wait for Initialized before reading ProductList, which stays
 * null until the first product arrives.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using LitJson;

using UnityEngine;

/// <summary>
///
/// GooglePlayStoreBridge をインスペクター上にアタッチして下さい
/// Javaのインターフェースを通してプロダクトの購入・消費を行います。
/// 購入されたプロダクトはOnProductPurchaseのArgEventで受け取ることができます。
/// 消費されたプロダクトはOnProductConsumeのArgEventで受け取ることができます。
/// product系の呼び出しが初期化が完了した合図のInitializedを監視して行えば良い。
///
/// 【 利用法 】
/// - インスペクタ上にこのスクリプトをアタッチ
/// - ProductがOnProductPurchase OnProductConsumeが発火したイベントを受け取るスクリプトを定義
/// - product系を呼び出す箇所では初期化の完了　を監視し処理を開始するといいでしょう
/// - ProductListはコール時点においてDictionaryが初期化されていないと
/// - nullであるのでその前提において、アプリ内に含まれているアイテムか参照する際に注意してください。
///
/// </summary>

public class GooglePlayStoreBridge : MonoBehaviour
{
    /// <summary>
    ///
    /// Google Api Console | Publishing Tools | Tools to get a licence key
    /// ライセンスキーをデベロッパーサイトから取得して埋め込んで下さい。
    ///
    /// </summary>
    public const string RsaKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    /// <summary>
    ///
    /// google developer サイトから登録したアプリケーション名を入力して下さい
    /// 例 com.torrador.iab.IABActivity
    ///
    /// </summary>

    // パッケージ名

    public const string PackageName = "com.torrador.iab.IABActivity";

    /// <summary>
    ///
    /// IABActivityの発火アクティビティの定義は当javaにて定義していますので変更しないでください。
    /// GooglePlayBillingClient.ActivityLauncher
    ///
    /// </summary>

    // トランザクション用の外部アクティビティ呼び出し
    // IABActivityの発火アクティビティの定義は当javaにて定義していますので変更しないでください。

    public const string ActivityLauncher = "launchActivityForResult";

    /// <summary>
    ///
    /// ここに受信したプロダクトの詳細が定義されます。
    /// 万が一、初期化の完了を監視していない場合ここがnullになる可能性があります。
    /// Keyにプロダクトコードを与えValueからプロダクトの詳細を参照できます。
    ///
    /// </summary>

    // プロダクトリスト
    public Dictionary<string, SkuDetail> ProductList { get; private set; }

    /// <summary>
    ///
    /// 初期化が完了したら true になるのでAwake上で監視を行うといいでしょう
    ///
    /// </summary>

    // 初期化完了状態
    public static bool Initialized { get; private set; }

    /// <summary>
    ///
    /// ここにイベントのハンドラを登録して貰います。
    ///
    /// イベントハンドラは、次の処理でリスナを削除することを推奨します
    /// - OnDestroy
    /// - OnDisable
    /// - LoadLevel
    ///
    /// </summary>

    // 購入したとき
    private event EventHandler<PaymentResultEventArg> onProductPurchase;

    /// <summary>
    /// The public accessors wrap the private delegate field, so outside code can only subscribe or
    /// unsubscribe, while raising the event stays inside this class in OnPurchase.
    /// </summary>
    public event EventHandler<PaymentResultEventArg> OnProductPurchase
    {
        add { onProductPurchase += value; }
        remove { onProductPurchase -= value; }
    }

    // 消費したとき
    private event EventHandler<PaymentResultEventArg> onProductConsume;

    /// <summary>
    /// Wrapped the same way as OnProductPurchase; this event is raised only from OnConsumed.
    /// </summary>
    public event EventHandler<PaymentResultEventArg> OnProductConsume
    {
        add { onProductConsume += value; }
        remove { onProductConsume -= value; }
    }

    /// <summary>
    ///
    /// シーン遷移時にこのオブジェクトが破棄されないようにします
    ///
    /// </summary>

    void Awake()
    {
        // Keeping the object across scene loads keeps ProductList and every event subscriber
        // alive, so callbacks that arrive after a scene change still reach this instance.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    ///
    ///  initを呼び出して初期化を行います。
    ///
    /// </summary>

    void Start()
    {
        // Init carries the license key as its argument; ProductList and Initialized are filled
        // only later, when the Java side answers through the callbacks below.
        Request(ActivityType.Init, RsaKey);
    }

    /// <summary>
    ///
    /// IABActivityを発火させる、大本のメソッドです。
    /// 状態をActivityTypeから選択し言語種別Argument(引数パラメータ)から引き数を設定してください。
    ///
    /// </summary>
    ///

    public void Request(ActivityType activity, string argument = null)
    {
        // The using block disposes the AndroidJavaClass wrapper right after the single call, so no
        // Java class reference is kept between requests.
        using (var activityLauncher = new AndroidJavaClass(PackageName))
        {
            // The enum is sent as its int value, so Buy arrives as 2; argument is null whenever
            // the caller omits it.
            activityLauncher.CallStatic(ActivityLauncher, (int)activity, argument);
        }
    }

    /// <summary>
    /// Lets argument objects produce their own string form for passing to Request;
    /// ProductIdProvider returns JSON.
    /// </summary>
    public interface IArgumentProvider
    {
        string ToArgument();
    }

    /// <summary>
    /// IABActivityのステータスフラグです。
    ///　適切なルーチンで呼び出してください。
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// The values are fixed explicitly because Request sends the number, not the name;
        /// renumbering or reordering changes which operation the Java side receives.
        /// </summary>
        Init = 0,
        QueryInventory = 1,
        Buy = 2,
        Consume = 3,
        Restore = 4,
        Quit = 5,
    }

    #region 通信受取 Request IArgumentProvider用

    /// <summary>
    ///
    /// プロダクトIDの一覧を保持し
    /// ToArgumentでJSON形式の引数として返します。
    ///
    /// </summary>
    public class ProductIdProvider : IArgumentProvider
    {
        /// <summary>
        /// A public field, so LitJson's ToJson includes it: with ids a and b the argument becomes
        /// {"ProductIdList":["a","b"]}.
        /// </summary>
        public string[] ProductIdList;

        public ProductIdProvider()
        {
            // An empty array rather than null, so serialization yields an empty list.
            ProductIdList = new string[0];
        }
        public ProductIdProvider(int size)
        {
            // Every slot starts as null until the caller fills it, and unfilled slots serialize as
            // JSON nulls.
            ProductIdList = new string[size];
        }

        public ProductIdProvider(string[] list)
        {
            // ToArray copies the input, here and in the List overload, so later changes to the
            // caller's collection do not alter the provider.
            ProductIdList = list.ToArray();
        }

        public ProductIdProvider(List<string> list)
        {
            ProductIdList = list.ToArray();
        }

        /// <summary>
        /// Json形式で返します、JSON変換はLitJsonを通します。
        /// </summary>
        /// <returns></returns>
        string IArgumentProvider.ToArgument()
        {
            // As an explicit interface implementation, ToArgument is reachable only through an
            // IArgumentProvider reference, not through a ProductIdProvider variable.
            return JsonMapper.ToJson(this);
        }
    }

    /// <summary>
    /// 下記の値はデータ受信した結果を、このオブジェクトに一時保存を行います。
    /// 商品の価格や、タイトル(商品名)などを参照に使用してください
    /// </summary>
    [Serializable]

    public class SkuDetail
    {
        /// <summary>
        /// SKU
        /// </summary>
        public string productId;

        /// <summary>
        /// 商品名
        /// </summary>
        public string title;

        /// <summary>
        /// 価格表示名
        /// </summary>
        public string price;

        /// <summary>
        /// アイテムの種別
        /// </summary>
        public string type;

        /// <summary>
        ///  アイテムの説明
        /// </summary>
        public string description;

        /// <summary>
        /// 価格金額をマイクロ値で定義されたもの
        /// </summary>
        public long price_amount_micros;

        /// <summary>
        /// 商品価格通貨コード
        /// </summary>

        public string price_currency_code;

        /// <summary>
        /// 文字列気メソッド
        /// </summary>
        /// <returns></returns>

        public string ToString()
        {
            // price_amount_micros counts millionths of the currency unit, so 1990000 stands for
            // 1.99 in price_currency_code.
            return string.Format(
                "title: {0}, price: {1}, type: {2}, description: {3}, price_amount_micros: {4}, price_currency_code: {5}, productId: {6}",
                title, price, type, description, price_amount_micros, price_currency_code, productId);
        }
    }

    #endregion

    #region 複数データ取得

    /// <summary>
    /// SkuDetailで取得できる複数データ取得時のJson形式 ルートオブジェクト
    /// </summary>
    [Serializable]
    public class SkuDetailJsonList
    {
        // 商品詳細(商品検索)のJSON
        public string[] skuDetailsJson;
    }

    #endregion

    #region コールバック取得 

    // OnSkuDetailReceived により作成されたProductListの初期化が完了後に呼び出されます。

    // ※OnSkuDetailReceivedを複数回呼んだときに呼ばれるので、初期化完了コールは別に定義しました。
    public void OnSkuDetailComplete(string skuCount)
    {
        // Initialized is static and set only here, so once true it stays true for the rest of the
        // process, even if this object is destroyed.
        Initialized = true;
    }

    public void OnSkuDetailReceived(string jsonSkuDetail)
    {
        // The dictionary is created on the first detail rather than up front, so ProductList is
        // null until at least one product arrives.
        if (ProductList == null)
        {
            ProductList = new Dictionary<string, SkuDetail>();
        }
        // LitJson maps JSON keys onto the public SkuDetail fields by name, so the incoming text
        // must use names such as productId and price_amount_micros.
        var skuDetail = JsonMapper.ToObject<SkuDetail>(jsonSkuDetail);
        // The list is keyed by productId, and Dictionary.Add throws if the same productId arrives
        // twice on this instance.
        ProductList.Add(skuDetail.productId, skuDetail);
    }

    /// <summary>
    /// 購入完了時の通信
    /// </summary>
    /// <param name="jsonPurchase"></param>

    // 商品の購入完了コールバック発火で購入ハンドラが動くようになっている。
    public void OnPurchase(string jsonPurchase)
    {
        // The null check avoids invoking an event that has no subscribers, which would throw; with
        // no subscribers the result is dropped.
        if (onProductPurchase != null)
        {
            // The JSON is passed on unparsed, and subscribers read it from ReceiptString and must
            // decode it themselves.
            onProductPurchase(this, new PaymentResultEventArg(jsonPurchase));
        }
    }

    /// <summary>
    /// 消費完了時の通信
    /// </summary>
    /// <param name="jsonConsumedSku"></param>
    public void OnConsumed(string jsonConsumedSku)
    {
        if (onProductConsume != null)
        {
            // The consumption result is forwarded the same way as purchases, unparsed, to
            // OnProductConsume subscribers.
            onProductConsume(this, new PaymentResultEventArg(jsonConsumedSku));
        }
    }

    /// <summary>
    /// 消費・購入の EventHander に渡す情報を保持するクラス
    /// </summary>

    public class PaymentResultEventArg : EventArgs
    {
        /// <summary>
        /// Being readonly, the string handed to each subscriber cannot be swapped for another after
        /// construction.
        /// </summary>
        public readonly string ReceiptString;

        public PaymentResultEventArg(string receiptString)
        {
            ReceiptString = receiptString;
        }
    }

    #endregion

    #region 支払い詳細

    /// <summary>
    /// IabUtilsより抜粋
    /// </summary>

    [Serializable]
    // 購入リクエストオブジェクト
    public class PurchaseRequest
    {
        /// <summary>
        ///  定義されたプロダクトのキー 確実に定義して下さい
        /// </summary>
        public string productId;

        /// <summary>
        /// 注文番号(システム中一意的なリクエストID)
        /// </summary>
        public string order;

        public PurchaseRequest(string requestId, string productId)
        {
            // requestId is stored in the field named order, so serialized output carries it under
            // that key.
            order = requestId;
            this.productId = productId;
        }
    }

    /// <summary>
    /// Raw purchase data with its signature and a response code, where 0 marks success.
    /// </summary>
    [Serializable]
    /// <summary>
    /// IabUtilsより抜粋
    /// </summary>
    // オブジェクト
    public class Purchase
    {
        /// <summary>
        /// 購入データ
        /// </summary>
        public string INAPP_PURCHASE_DATA;

        /// <summary>
        /// 購入データの署名
        /// </summary>
        public string INAPP_DATA_SIGNATURE;

        /// <summary>
        /// 0 = 購入が成功
        /// </summary>
        public int RESPONSE_CODE;

        public Purchase(string purchaseData, string signature)
        {
            INAPP_PURCHASE_DATA = purchaseData;
            INAPP_DATA_SIGNATURE = signature;
            // Built from its parts, the object is marked with the success value 0.
            RESPONSE_CODE = 0;
        }

        /// <summary>
        /// Decodes a JSON string shaped like this class; only the data and signature are copied,
        /// and RESPONSE_CODE becomes 0 whatever the JSON held.
        /// </summary>
        public Purchase(string jsonPurchase)
        {
            var temp = JsonMapper.ToObject<Purchase>(jsonPurchase);
            // If parsing yields null, the fields keep their defaults: null strings and code 0.
            if (temp != null)
            {
                INAPP_PURCHASE_DATA = temp.INAPP_PURCHASE_DATA;
                INAPP_DATA_SIGNATURE = temp.INAPP_DATA_SIGNATURE;
                RESPONSE_CODE = 0;
            }
        }

        /// <summary>
        /// This parameterless constructor gives JsonMapper.ToObject, used in the string
        /// constructor, an empty instance to fill.
        /// </summary>
        public Purchase()
        {
        }
    }

    /// <summary>
    /// Fields of one purchase receipt; purchaseState uses 0 for purchased, 1 for cancelled and 2
    /// for refunded.
    /// </summary>
    [Serializable]
    /// <summary>
    /// IabUtilsより抜粋
    /// </summary>
    //  購入レシートinfo
    public class ReceiptInfo
    {
        /// <summary>
        /// ORDER ID
        /// </summary>
        public string orderId;

        /// <summary>
        /// パッケージ名
        /// </summary>
        public string packageName;

        /// <summary>
        /// プロダクトID
        /// </summary>
        public string productId;

        /// <summary>
        /// 購入日時
        /// </summary>
        public long purchaseTime;

        /// <summary>
        /// 0:Purchased、1:Cancelled、2:Refunded
        /// </summary>
        public int purchaseState;

        /// <summary>
        /// デベロッパーペイロード
        /// </summary>
        public string developerPayload;

        /// <summary>
        /// 購入token
        /// </summary>
        public string purchaseToken;

        /// <summary>
        /// 文字列メソッド
        /// </summary>
        /// <returns></returns>

        public string ToString()
        {
            // Builds a readable dump, not JSON: keys are unquoted and each value keeps a trailing
            // comma, giving {, a newline, then orderId:A,packageName:B,...purchaseToken:T,} and a
            // final newline.
            var receipt = new System.Text.StringBuilder();
            receipt.AppendLine("{");
            receipt.AppendFormat("orderId:{0},", orderId);
            receipt.AppendFormat("packageName:{0},", packageName);
            receipt.AppendFormat("productId:{0},", productId);
            receipt.AppendFormat("purchaseTime:{0},", purchaseTime);
            receipt.AppendFormat("purchaseState:{0},", purchaseState);
            receipt.AppendFormat("developerPayload:{0},", developerPayload);
            receipt.AppendFormat("purchaseToken:{0},", purchaseToken);
            receipt.AppendLine("}");
            return receipt.ToString();
        }
    }

    #endregion

    #region インターフェース取得処理

    /// <summary>
    ///  IabUtilsより抜粋
    /// </summary>
    // メソッドの発火状態処理化
    public enum MethodType
    {
        Static,
        NonStatic,
    }

    #endregion
}
