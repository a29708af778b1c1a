/*
 * Receives string messages from the native in-app purchase layer on a persistent Unity object and
 * turns them into static C# events for initialization, product lists, transactions and restore.
 * Each callback parses its payload with LitJson where needed and raises the matching Complete or
 * Fail event when a handler is attached. Product data builds up in the static ProductInfoList:
 * single-product messages fill it, and the list-completed message sorts and publishes it, so
 * single items must arrive before that completion to be included. The event argument classes at
 * the end carry error text, products or a transaction to subscribers.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

public class IAPAppleStoreBridgeCallback : MonoBehaviour
{
    /// <summary>
    /// Static and shared by all instances; nothing in this class clears it, so later product
    /// messages keep appending to the same list.
    /// </summary>
    public static List<ProductInfo> ProductInfoList { get; private set; }

    #region Plugin event callback handlers
    /// <summary>
    /// The public accessors forward to private static events, so outside code can subscribe and
    /// unsubscribe while only this class raises them.
    /// </summary>
    public static event EventHandler<IapInitializationEventArgs> OnInitializationComplete
    {
        add { onInitializationComplete += value; }
        remove { onInitializationComplete -= value; }
    }
    public static event EventHandler<IapInitializationEventArgs> OnInitializationFail
    {
        add { onInitializationFail += value; }
        remove { onInitializationFail -= value; }
    }
    public static event EventHandler<IapProductListEventArgs> OnProductListComplete
    {
        add { onProductListComplete += value; }
        remove { onProductListComplete -= value; }
    }
    public static event EventHandler<IapProductListEventArgs> OnProductListFail
    {
        add { onProductListFail += value; }
        remove { onProductListFail -= value; }
    }
    public static event EventHandler<IapTransactionEventArgs> OnTransactionComplete
    {
        add { onTransactionComplete += value; }
        remove { onTransactionComplete -= value; }
    }
    public static event EventHandler<IapTransactionEventArgs> OnTransactionFail
    {
        add { onTransactionFail += value; }
        remove { onTransactionFail -= value; }
    }
    public static event EventHandler<IapRestoreEventArgs> OnRestoreComplete
    {
        add { onRestoreComplete += value; }
        remove { onRestoreComplete -= value; }
    }
    public static event EventHandler<IapRestoreEventArgs> OnRestoreFail
    {
        add { onRestoreFail += value; }
        remove { onRestoreFail -= value; }
    }

    private static event EventHandler<IapInitializationEventArgs> onInitializationComplete;
    private static event EventHandler<IapInitializationEventArgs> onInitializationFail;
    private static event EventHandler<IapProductListEventArgs> onProductListComplete;
    private static event EventHandler<IapProductListEventArgs> onProductListFail;
    private static event EventHandler<IapTransactionEventArgs> onTransactionComplete;
    private static event EventHandler<IapTransactionEventArgs> onTransactionFail;
    private static event EventHandler<IapRestoreEventArgs> onRestoreComplete;
    private static event EventHandler<IapRestoreEventArgs> onRestoreFail;
    #endregion

    // Use this for initialization
    private void Awake()
    {
        // Keeps this receiver object alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    #region Native event callback methods

    // The following methods are called by the native code,
    // allowing us to bridge the asynchronous native callbacks
    // into our C# code.

    public void OnInitializationCompleted(string error)
    {
        // A non-empty error turns the completion into a failure notice, so subscribers get only
        // one of the two events.
        if (!string.IsNullOrEmpty(error))
        {
            OnInitializationFailed(error);
            return;
        }

        var e = new IapInitializationEventArgs(success: true, error: string.Empty);
        if (onInitializationComplete != null)
        {
            // The sender is this component; subscribers read Success and Error from the args.
            onInitializationComplete(this, e);
        }
    }

    public void OnInitializationFailed(string error)
    {
        var e = new IapInitializationEventArgs(success: false, error: error);
        if (onInitializationFail != null)
        {
            onInitializationFail(this, e);
        }
    }

    public void OnProductSingleReceived(string jsonData)
    {
        if (string.IsNullOrEmpty(jsonData))
        {
            return;
        }

        // Each message carries one JSON object, which is appended; the list is created on the
        // first product that maps successfully.
        var productInfo = LitJson.JsonMapper.ToObject<ProductInfo>(jsonData);
        if (productInfo != null)
        {
            if (ProductInfoList == null)
            {
                ProductInfoList = new List<ProductInfo>();
            }

            ProductInfoList.Add(productInfo);
        }
    }

    public void OnProductListCompleted(string jsonData)
    {
        if (string.IsNullOrEmpty(jsonData))
        {
            // An empty payload goes down the failure path with a fixed message.
            OnProductListFailed("Product list is empty");
            return;
        }

        if (ProductInfoList == null)
        {
            // The payload is parsed only when no single-product message built the list first.
            // These replacements unwrap objects sent as quoted strings, turning ["{...}"] into
            // [{...}], so LitJson can map them to a ProductInfo array.
            jsonData = jsonData.Replace("\"{", "{");
            jsonData = jsonData.Replace("}\"", "}");
            ProductInfoList = new List<ProductInfo>(LitJson.JsonMapper.ToObject<ProductInfo[]>(jsonData));
        }
        // Sorts by identifier with culture-sensitive string.Compare, giving subscribers the same
        // order whatever order the products arrived in.
        ProductInfoList.Sort((ProductInfo each, ProductInfo other) => { return string.Compare(each.identifier, other.identifier); });

        // Subscribers receive a reference to the static list itself, together with a null error.
        var e = new IapProductListEventArgs(ProductInfoList, null);
        if (onProductListComplete != null)
        {
            onProductListComplete(this, e);
        }
    }

    public void OnProductListFailed(string error)
    {
        var e = new IapProductListEventArgs(null, error);
        if (onProductListFail != null)
        {
            onProductListFail(this, e);
        }
    }

    public void OnTransactionCompleted(string jsonData)
    {
        // A payload that maps to null raises nothing; otherwise subscribers get the purchased
        // state and the parsed transaction.
        var transactionInfo = LitJson.JsonMapper.ToObject<TransactionInfo>(jsonData);
        if (transactionInfo != null)
        {
            if (onTransactionComplete != null)
            {
                onTransactionComplete(this, 
                    new IapTransactionEventArgs(
                        SKPaymentTransactionState.SKPaymentTransactionStatePurchased, 
                        transactionInfo));
            }
        }
    }

    public void OnTransactionFailed(string jsonData)
    {
        if (onTransactionFail != null)
        {
            // The payload is not read: every failure carries a null transaction and the fixed text
            // Transaction failed.
            onTransactionFail(this, 
                 new IapTransactionEventArgs(
                    SKPaymentTransactionState.SKPaymentTransactionStateFailed,
                    transactionInfo: null,
                    error: "Transaction failed"));
        }
    }

    public void OnRestoreCompleted(string jsonData)
    {
        if (onRestoreComplete != null)
        {
            // Restore events carry no data, and both restore callbacks ignore jsonData.
            onRestoreComplete(this, new IapRestoreEventArgs());
        }
    }

    public void OnRestoreFailed(string jsonData)
    {
        if (onRestoreFail != null)
        {
            onRestoreFail(this, new IapRestoreEventArgs());
        }
    }
    #endregion
}

/// <summary>
/// Transaction fields mapped from the native JSON; every one is a string, including quantity and
/// price.
/// </summary>
[Serializable]
public class TransactionInfo
{
    [SerializeField]
    public string transactionIdentifier;
    [SerializeField]
    public string productIdentifier;
    [SerializeField]
    public string productQuantity;
    [SerializeField]
    public string productName;
    [SerializeField]
    public string productPrice;
    [SerializeField]
    public string productLocale;
    [SerializeField]
    public string receiptString;
}

/// <summary>
/// Product fields that LitJson fills from JSON keys with matching names.
/// </summary>
[Serializable]
public class ProductInfo
{
    [SerializeField]
    public string identifier;
    [SerializeField]
    public string price;
    [SerializeField]
    public string localizedPrice;
    [SerializeField]
    public string localizedTitle;
    [SerializeField]
    public string localizedDescription;
}

#region IapEventArgs Class

// Base plugin event argument object for initialization
public class IapInitializationEventArgs : EventArgs
{
    public readonly string Error;
    public readonly bool Success;

    /// <summary>
    /// Error defaults to an empty string; failures pass the native error text instead.
    /// </summary>
    public IapInitializationEventArgs(bool success, string error = "")
    {
        this.Success = success;
        this.Error = error;
    }
}

// Base plugin event argument object for product list
public class IapProductListEventArgs : EventArgs
{
    public readonly string Error;
    public readonly List<ProductInfo> Products;

    /// <summary>
    /// Products is null on failure and the shared ProductInfoList on success.
    /// </summary>
    public IapProductListEventArgs(List<ProductInfo> products, string error = "")
    {
        this.Products = products;
        this.Error = error;
    }
}

// Base plugin event argument object for transactions
public class IapTransactionEventArgs : EventArgs
{
    public readonly string Error;
    public readonly TransactionInfo Transaction;
    public readonly SKPaymentTransactionState State;

    /// <summary>
    /// Purchases leave Error empty; failures set State to failed and Transaction to null.
    /// </summary>
    public IapTransactionEventArgs(SKPaymentTransactionState state, TransactionInfo transactionInfo, 
                                    string error = "")
    {
        this.State = state;
        this.Transaction = transactionInfo;
        this.Error = error;
    }
}

// Base plugin event argument object for restore
public class IapRestoreEventArgs : EventArgs
{
    public IapRestoreEventArgs() { }
}
#endregion
