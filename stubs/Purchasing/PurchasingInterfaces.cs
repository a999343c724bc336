// Small working replacement for Unity IAP's interfaces (UnityEngine.Purchasing IStoreListener, IStoreController, IExtensionProvider, IPurchasingModule).
namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Unlike Unity IAP's IStoreListener, this stub has no OnInitializeFailed method.
    /// </summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
    }

    public interface IPurchasingModule
    {
    }
}
