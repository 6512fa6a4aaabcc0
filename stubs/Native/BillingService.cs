// Stand-in for the billing service's Java side (com.dormezo.dormezo_library.billing.BillingHelper):
// knows the VIP subscriptions' prices and answers on the next frame through
// GameController.OnSkuDetailsUpdate / OnPurchasesInfoUpdate. Every purchase stays unpaid unless a
// test calls PayNextPurchase; the account's paid purchases are kept beside the app's data.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.billing.BillingHelper")]
    public static class BillingService
    {
        static readonly Dictionary<string, Dictionary<string, string>> s_Details = new Dictionary<string, Dictionary<string, string>>
        {
            { "com.dormezo.music.tap.tap2.vip_7days", new Dictionary<string, string> { { "price", "$1.99" }, { "freeTrialPeriod", "P3D" } } },
            { "com.dormezo.music.tap.tap2.vip_monthly", new Dictionary<string, string> { { "price", "$4.99" }, { "freeTrialPeriod", "" } } },
            { "com.dormezo.music.tap.tap2.vip_yearly2", new Dictionary<string, string> { { "price", "$29.99" }, { "freeTrialPeriod", "" } } },
        };

        // The host of the app start that fetched the details; a new start (its host gone) has none cached.
        static NativeCallbacks s_QueriedIn;
        static bool s_PayNext;

        /// <summary>For tests only: the player pays the next purchase.</summary>
        public static void PayNextPurchase()
        {
            s_PayNext = true;
        }

        static string AccountFile
        {
            get { return Path.Combine(Application.persistentDataPath, "BillingAccount.txt"); }
        }

        public static void querySkuDetails()
        {
            s_QueriedIn = NativeCallbacks.host;
            NativeCallbacks.Send("GameController", "OnSkuDetailsUpdate", getSkuDetails());
        }

        public static void queryPurchases()
        {
            NativeCallbacks.Send("GameController", "OnPurchasesInfoUpdate", getPurchaseInfo());
        }

        public static void purchase(string sku, string oldSku)
        {
            if (s_PayNext && s_Details.ContainsKey(sku))
                File.AppendAllLines(AccountFile, new[] { sku });
            s_PayNext = false;
            queryPurchases();
        }

        public static void restore()
        {
            queryPurchases();
        }

        public static string getSkuDetails()
        {
            return s_QueriedIn != null ? JsonConvert.SerializeObject(s_Details) : "{}";
        }

        public static string getPurchaseInfo()
        {
            var paid = File.Exists(AccountFile) ? File.ReadAllLines(AccountFile) : new string[0];
            return JsonConvert.SerializeObject(s_Details.Keys.ToDictionary(sku => sku, sku =>
            {
                var state = paid.Contains(sku) ? 1 : 0;
                return new Dictionary<string, int> { { "isPurchased", state }, { "isPending", 0 }, { "isAcknowledged", state } };
            }));
        }
    }
}
