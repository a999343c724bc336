/*
 * Subclass of GemMoneyBased whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class GemD : GemMoneyBased {
    private void Start() {
    }

    private void Update() {
    }

}
