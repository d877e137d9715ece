/// <summary>
/// The game's currencies, counted by Wallet and granted by CurrencyIAPData.
/// </summary>
public enum Currency
{
    Coins,
    Gems
}
