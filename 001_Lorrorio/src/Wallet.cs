/*
 * Holds per-currency balances for the player and supports adding, spending, affordability checks,
 * copying and moving balances into another wallet. A currency with no entry counts as a zero
 * balance. Spend relies on CanAfford, and TransferTo relies on Add.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct CurrencyAmount
{
    [SerializeField] Currency _currency;
    [SerializeField]  int _amount;

    public CurrencyAmount(Currency currency, int amount)
    {
        _currency = currency;
        _amount = amount;
    }


    public Currency Currency { get { return _currency; } }
    public int Amount { get { return _amount; } }
}

[Serializable]
public class Wallet
{
    /// <summary>
    /// Maps each currency to its balance. Keys are created lazily by Add.
    /// </summary>
    [SerializeField]
    Dictionary<Currency,int> _dict;

    public Wallet()
    {
        _dict = new Dictionary<Currency, int>();
    }

    /// <summary>
    /// Copies the entries into a new dictionary, so later changes to either wallet do not affect
    /// the other.
    /// </summary>
    public Wallet(Wallet other)
    {
        _dict = new Dictionary<Currency, int>(other._dict);
    }

    public void Add(CurrencyAmount ca)
    {
        if (!_dict.ContainsKey(ca.Currency))
            _dict.Add(ca.Currency, 0);

        // The amount is added as given, so a negative amount lowers the balance.
        _dict[ca.Currency] += ca.Amount;
    }

    public int Get(Currency c)
    {
        if (_dict.ContainsKey(c))
            return _dict[c];

        return 0;
    }

    public bool CanAfford(CurrencyAmount price)
    {
        // With a balance of 5, a price of 7 gives false. A missing currency reads 0, so only a
        // price of zero or less passes.
        return Get(price.Currency) >= price.Amount;
    }

    public bool Spend(CurrencyAmount price)
    {
        if (CanAfford(price))
        {
            // A missing key can only reach here when the price is zero or less. In that case Spend
            // returns true without changing anything.
            if (_dict.ContainsKey(price.Currency))
                _dict[price.Currency] -= price.Amount;

            return true;
        }

        return false;
    }

    /// <param name="other">The wallet to transfer currencies to.</param>
    /// <param name="clear">If set to <c>false</c> all values will be added to the other wallet, otherwise all values will be transfered (old value removed).</param>
    public void TransferTo(Wallet other, bool clear)
    {
        // A null target does nothing, and the source is kept even when clear is true.
        if (other != null)
        {
            foreach (var v in _dict)
            {
                other.Add(new CurrencyAmount(v.Key, v.Value));
            }

            // Clearing happens only after every entry has been added to the target.
            if (clear)
                Clear();
        }
    }

    public void Clear()
    {
        _dict.Clear();
    }
}
