/*
 * Store product assets: product id, icon, product type, ad removal flag, plus currency rewards for
 * currency packs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPData : ScriptableObject 
{
	public string ProductID;
	public Sprite Sprite;
	public ProductType ProductType;
    public bool RemovesAds;
}
public class CurrencyIAPData : IAPData 
{
    public bool IsBestOffer;
    public CurrencyAmount[] Reward;
}
