// Small working replacement for Unity IAP's UnityEngine.Purchasing.PurchaseEventArgs.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs() { }
    }
}
