/// <summary>
/// Reports a payment's outcome through separate, argument-free success and failure calls.
/// </summary>
public interface IPaymentCallback
{
    void SuccessPay();
    void FailPay();
}
