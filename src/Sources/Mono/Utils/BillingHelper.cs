namespace Sources.Mono.Utils
{
    /// <summary>
    /// Every call here is empty, and the query methods return "{}".
    /// </summary>
    public class BillingHelper
    {
        public static void querySkuDetails()
        {
        }

        public static void queryPurchases()
        {
        }

        /// <summary>
        /// Keeps the source label of the latest Purchase call.
        /// </summary>
        public static string fromEvent = "";
        public static void Purchase(string sku,string str)
        {
            fromEvent=str;
            purchase(sku,"");
        }

        public static void purchase(string sku, string oldSku)
        {
        }

        public static void restore()
        {
        }

        public static string getSkuDetails()
        {
            return "{}";
        }

        public static string getPurchaseInfo()
        {
            return "{}";
        }
    }
}
