// Small working replacement for Unity IAP's enums (UnityEngine.Purchasing ProductType, InitializationFailureReason, PurchaseProcessingResult, PurchaseFailureReason).
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { }

    public enum PurchaseProcessingResult { Complete }

    public enum PurchaseFailureReason { ProductUnavailable, UserCancelled }
}
