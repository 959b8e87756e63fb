// Stand-in for the app store's billing SDK (com.mycompany.game.iap): no store is reached and nothing is
// paid, so every purchase answers through PurchaseFailed. Only a test's own call may set answersPaid.
namespace com.mycompany.game.iap
{
    public interface IGSSInAppPurchases
    {
        void PurchaseSuccessful(string id);
        void PurchaseFailed(string sku);
    }

    public static class GSSInAppPurchases
    {
        internal static bool answersPaid;

        public static void PurchaseItem(string id, IGSSInAppPurchases listener)
        {
            UnityEngine.Debug.Log("Store: " + id + (answersPaid ? " paid" : " not paid"));
            if (answersPaid) listener.PurchaseSuccessful(id);
            else listener.PurchaseFailed(id);
        }
    }
}
