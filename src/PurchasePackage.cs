/*
 * Defines the fixed price-to-gem packages and the UI entry that shows and buys one of them. Each
 * PaySubMenu reads its package from the static array by indexInArray when it starts. Clicking it
 * stores the gem amount in MenuUI and the index in curPurchaseIndex, then asks Purchaser to buy
 * that index.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
public class RealMoneyGemExchange
{
    public int index;
    public float realMoney;
    public int curGemPurchase; // how much gem receives this package

    public RealMoneyGemExchange(int nIndex, float nrealMoney, int ncurGemPurchase)
    {
        index = nIndex;
        realMoney = nrealMoney;
        curGemPurchase = ncurGemPurchase;
    }
}
public class PaySubMenu : MonoBehaviour
{
    public Text txtRealMoneyPrice;
    public Text txtGemAmount;
    [HideInInspector] public int curGemPurchase;   // how much gem receives this package
    [HideInInspector] public float realMoney;

   
    public static int curPurchaseIndex;
	public static RealMoneyGemExchange purchaseLvl1 = new RealMoneyGemExchange(0, 0.99f, 1000);
    public static RealMoneyGemExchange purchaseLvl2 = new RealMoneyGemExchange(1, 4.99f, 6000);
    public static RealMoneyGemExchange purchaseLvl3 = new RealMoneyGemExchange(2, 9.99f, 15000);
    public static RealMoneyGemExchange purchaseLvl4 = new RealMoneyGemExchange(3, 15.99f, 28000);

 
    /// <summary>
    /// Each entry's position in the array equals its index field, so indexInArray and the package
    /// index agree.
    /// </summary>
    public static RealMoneyGemExchange[] arrRealMoneyGemExchange = new RealMoneyGemExchange[] {purchaseLvl1, purchaseLvl2, purchaseLvl3, purchaseLvl4 };

    public int indexInArray;



    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("pay sub menu started");
        // indexInArray must be between 0 and 3; any other value makes the lookup throw. For
        // example, index 2 shows 15000 gems for "$9.99".
        RealMoneyGemExchange exchange = arrRealMoneyGemExchange[indexInArray];
        curGemPurchase = exchange.curGemPurchase;
        realMoney = exchange.realMoney;

        txtGemAmount.text = curGemPurchase + "";
        // float.ToString uses the current culture, so the decimal separator can vary by device.
        txtRealMoneyPrice.text = "$" + realMoney.ToString();
    }

    public void PurchaseClick()
    {
        // The gem amount and index are stored before the buy request, so they are already set when
        // Purchaser runs.
        MenuUI.instance.curGemPurchase = curGemPurchase;
        curPurchaseIndex = indexInArray;
        Purchaser.instance.BuyProduct(indexInArray);
    } 
}
