// Stand-in only (Unity IAP's store controller): a local store with no server. Every purchase answers unpaid
// (OnPurchaseFailed, UserCancelled) unless a test set UnityPurchasing.TestPaysNext.
namespace UnityEngine.Purchasing
{
    class LocalStoreController : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;

        public ProductCollection products { get; private set; }

        internal LocalStoreController(IStoreListener listener, ConfigurationBuilder builder)
        {
            this.listener = listener;
            products = new ProductCollection(builder.products);
        }

        public void InitiatePurchase(string productId)
        {
            InitiatePurchase(products.WithID(productId));
        }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (!UnityPurchasing.TestPaysNext)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                return;
            }
            UnityPurchasing.TestPaysNext = false;
            // Here ProcessPurchase runs before InitiatePurchase returns; Unity IAP calls it later,
            // once the store answers.
            listener.ProcessPurchase(new PurchaseEventArgs());
        }
    }
}
