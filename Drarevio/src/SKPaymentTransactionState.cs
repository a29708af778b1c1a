/// <summary>
/// The states of a store transaction that IAPAppleStoreBridgeCallback reports.
/// </summary>
public enum SKPaymentTransactionState
{
    SKPaymentTransactionStatePurchased,
    SKPaymentTransactionStateFailed
}
