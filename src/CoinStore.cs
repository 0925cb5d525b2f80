/*
 * Passes a store button's product id on to Purchaser.BuyInapp.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class CoinStore : MonoBehaviour {

    public void PurchaseCoins(int id)
    {
        Purchaser.Instance.BuyInapp(id);
    }

}
