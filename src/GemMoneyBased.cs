/*
 * Base component offering a ButtonBuyGem handler whose body is empty, so calling it does nothing.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class GemMoneyBased : MonoBehaviour {
    public void ButtonBuyGem(bool isGem) {
    }
}
