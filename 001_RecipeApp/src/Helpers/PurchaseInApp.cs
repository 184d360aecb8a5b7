/*
 * Runs the store's buy and restore flows for one product. Each method connects for the item type
 * chosen by Constants.IsSubscription and makes one query. On success it calls Purchased to record
 * the result. The finally block disconnects on every path, including a failed connect.
 */
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace RecipeApp.Helpers
{
    /// <summary>
    /// Buys or restores Constants.InAppProductId, as a subscription or an in-app purchase per
    /// Constants.IsSubscription. Success is stored under the product id (read by
    /// Constants.InAppPurchased) and stops the ads for this session.
    /// </summary>
    public static class PurchaseInApp
    {
        public static async Task<bool> InAppPurchase()
        {
            var billing = CrossInAppBilling.Current;
            var itemType = Constants.IsSubscription ? ItemType.Subscription : ItemType.InAppPurchase;
            try
            {
                if (!await billing.ConnectAsync(itemType))
                {
                    return false;
                }
                var purchase = await billing.PurchaseAsync(Constants.InAppProductId, itemType);
                // A null purchase returns false and records nothing.
                return purchase != null && Purchased();
            }
            catch (InAppBillingPurchaseException)
            {
                // Only billing purchase errors become false; any other exception still propagates
                // after the disconnect.
                return false;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        public static async Task<bool> RestorePurchase()
        {
            var billing = CrossInAppBilling.Current;
            var itemType = Constants.IsSubscription ? ItemType.Subscription : ItemType.InAppPurchase;
            try
            {
                if (!await billing.ConnectAsync(itemType))
                {
                    return false;
                }
                var purchases = await billing.GetPurchasesAsync(itemType);
                // Success needs a purchase whose ProductId equals the product id exactly; a null
                // list does not compare equal to true, so it gives false.
                return purchases?.Any(p => p.ProductId == Constants.InAppProductId) == true && Purchased();
            }
            catch (InAppBillingPurchaseException)
            {
                return false;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// Always returns true so it can end an &amp;&amp; chain; setting ShowAd to false hides the
        /// ad strips whose visibility is bound to it.
        /// </summary>
        static bool Purchased()
        {
            Preferences.Set(Constants.InAppProductId, true);
            App.AdManager.ShowAd = false;
            return true;
        }
    }
}
