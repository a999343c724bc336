// Small working replacement for Unity IAP's UnityEngine.Purchasing.UnityPurchasing: initializes a local store at once.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        // Stand-in only, set only by tests: the next InitiatePurchase pays (ProcessPurchase once), then this clears.
        public static bool TestPaysNext;

        // Calls listener.OnInitialized(controller, extensions) before returning.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            LocalStoreController store = new LocalStoreController(listener, builder);
            listener.OnInitialized(store, store);
        }
    }
}
