/*
 * Registers one consumable product per gem package at Start and keeps the controller the store
 * hands back on initialization. A paid purchase becomes gems that are passed to
 * MenuUI.UpdatePlayerMoneyGemData and redrawn in the top panel.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP for the four gem packages (PaySubMenu.arrRealMoneyGemExchange). A paid purchase adds
/// MenuUI.instance.curGemPurchase gems once and saves them; a failed or cancelled one changes
/// nothing.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static Purchaser instance;
    /// <summary>
    /// Null until OnInitialized runs, so BuyProduct needs a finished initialization.
    /// </summary>
    IStoreController controller;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (RealMoneyGemExchange package in PaySubMenu.arrRealMoneyGemExchange)
            builder.AddProduct(ProductId(package.index), ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Start and BuyProduct share this mapping, so index 2 becomes "gempackage2" in both.
    /// </summary>
    static string ProductId(int index)
    {
        return "gempackage" + index;
    }

    public void BuyProduct(int index)
    {
        controller.InitiatePurchase(ProductId(index));
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialize failed " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // The gem amount comes from curGemPurchase, not from e, so it must be set before
        // BuyProduct.
        MenuUI.playerGem += MenuUI.instance.curGemPurchase;
        MenuUI.UpdatePlayerMoneyGemData();
        TopPanel.instance.SetDisPlayMoneyGem();
        // Complete tells the store the gems are delivered.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("purchase failed " + reason);
    }
}
