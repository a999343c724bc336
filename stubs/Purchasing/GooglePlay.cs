// Small working replacement for Unity IAP's UnityEngine.Purchasing.GooglePlay (store name).
namespace UnityEngine.Purchasing
{
    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }
}
