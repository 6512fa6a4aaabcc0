/*
 * Forwards billing requests to a static Java class through AndroidJavaClass, opening and disposing
 * a class handle on each call. The request methods return nothing, while the two getters return
 * strings straight from the Java side.
 */
using UnityEngine;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// Bridge to the store's billing service. Its answers come back later through
    /// GameController.OnSkuDetailsUpdate and OnPurchasesInfoUpdate; the get methods return what
    /// the service has cached.
    /// </summary>
    public class BillingHelper
    {
        private const string JavaClass = "com.dormezo.dormezo_library.billing.BillingHelper";

        public static void querySkuDetails()
        {
            CallNative("querySkuDetails");
        }

        public static void queryPurchases()
        {
            CallNative("queryPurchases");
        }

        /// <summary>
        /// Set by Purchase and kept until the next Purchase call; calling purchase directly leaves
        /// it unchanged.
        /// </summary>
        public static string fromEvent = "";
        /// <summary>
        /// Records the source string, then requests the purchase with an empty oldSku.
        /// </summary>
        public static void Purchase(string sku,string str)
        {
            fromEvent=str;
            purchase(sku,"");
        }

        public static void purchase(string sku, string oldSku)
        {
            CallNative("purchase", sku, oldSku);
        }

        public static void restore()
        {
            CallNative("restore");
        }

        public static string getSkuDetails()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<string>("getSkuDetails");
            }
        }

        public static string getPurchaseInfo()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<string>("getPurchaseInfo");
            }
        }

        /// <summary>
        /// args become the Java call's arguments in order; with none, the Java method is called
        /// without arguments.
        /// </summary>
        private static void CallNative(string methodName, params object[] args)
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                pluginClass.CallStatic(methodName, args);
            }
        }
    }
}
