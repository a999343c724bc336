/*
 * Registers one consumable product with a separate id for each store and starts Unity IAP
 * initialization, with this object as the listener. When initialization succeeds, OnInitialized
 * keeps the store controller and extension provider. ProcessPurchase reports every purchase as
 * complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class MyIAPManager : IStoreListener
{
    IStoreController controller;
    IExtensionProvider extensions;

    public MyIAPManager()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        builder.AddProduct("Sniper-Tex", ProductType.Consumable, new IDs()
        {
            {"Trueblue0512", GooglePlay.Name},
            {"Sniper-Tex", MacAppStore.Name }
        });
        // Initialization runs asynchronously, so the controller and extensions stay null until
        // OnInitialized is called.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {

        // Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
        // again as pending.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {

    }

}
