// Stand-in for Plugin.InAppBilling: a store that answers unpaid. It holds no purchases and a purchase never completes,
// unless a test's own call to SetPurchases says what the account has paid for.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

[assembly: InternalsVisibleTo("RecipeApp.Tests")]

namespace Plugin.InAppBilling
{
    public class CrossInAppBilling
    {
        public static CrossInAppBilling Current { get; } = new CrossInAppBilling();

        static InAppBillingPurchase[] purchases = new InAppBillingPurchase[0];

        /// <summary>For tests only: the purchases the account holds from now on (none: unpaid again).</summary>
        internal static void SetPurchases(params InAppBillingPurchase[] paid)
        {
            purchases = paid;
        }

        public Task<bool> ConnectAsync(ItemType itemType)
        {
            return Task.FromResult(true);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.ToList());
        }

        /// <summary>Completes only for a product the account has paid for; otherwise fails as the store does.</summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
        {
            var purchase = purchases.FirstOrDefault(p => p.ProductId == productId);
            if (purchase == null)
                return Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException("The purchase of " + productId + " was not completed."));
            return Task.FromResult(purchase);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
    }

    public class InAppBillingPurchaseException : System.Exception
    {
        public InAppBillingPurchaseException(string message) : base(message)
        {
        }
    }
}
