/*
 * An empty subclass of GemMoneyBased that adds no members.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class MoneyD : GemMoneyBased
{
     
}
