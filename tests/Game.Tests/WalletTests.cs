/*
 * Checks Wallet's per-currency balances: adding, refusing a spend larger than the balance,
 * transfers with and without clearing the source, and copies that don't share state with the
 * original.
 */
using Xunit;

namespace Game.Tests
{
    public class WalletTests
    {
        [Fact]
        public void WalletAddsRefusesOverspendingAndTransfersWithClear()
        {
            var wallet = new Wallet();
            wallet.Add(new CurrencyAmount(Currency.Coins, 50));
            wallet.Add(new CurrencyAmount(Currency.Coins, 25));

            // A spend above the balance returns false and leaves all 75 in place.
            Assert.False(wallet.Spend(new CurrencyAmount(Currency.Coins, 100)));
            Assert.Equal(75, wallet.Get(Currency.Coins));
            Assert.True(wallet.Spend(new CurrencyAmount(Currency.Coins, 30)));

            var other = new Wallet();
            other.Add(new CurrencyAmount(Currency.Coins, 5));
            // 75 minus 30 leaves 45, which added to the other wallet's 5 gives 50; clearing sets
            // the source to 0.
            wallet.TransferTo(other, true);

            Assert.Equal(50, other.Get(Currency.Coins));
            Assert.Equal(0, wallet.Get(Currency.Coins));
        }

        [Fact]
        public void TransferWithoutClearKeepsTheSourceAndCopiesAreIndependent()
        {
            var wallet = new Wallet();
            wallet.Add(new CurrencyAmount(Currency.Gems, 3));
            var copy = new Wallet(wallet);
            var other = new Wallet();

            wallet.TransferTo(other, false);
            // Transferring to null with clear set still leaves the source's 3 gems, as the assert
            // below checks.
            wallet.TransferTo(null, true);
            copy.Clear();

            Assert.Equal(3, wallet.Get(Currency.Gems));
            Assert.Equal(3, other.Get(Currency.Gems));
            Assert.Equal(0, copy.Get(Currency.Gems));
            // An empty balance can afford zero but not one.
            Assert.True(copy.CanAfford(new CurrencyAmount(Currency.Gems, 0)));
            Assert.False(copy.CanAfford(new CurrencyAmount(Currency.Gems, 1)));
        }
    }
}
