// Small working replacement for Unity IAP's UnityEngine.Purchasing.MacAppStore (store name).
namespace UnityEngine.Purchasing
{
    public class MacAppStore
    {
        public const string Name = "MacAppStore";
    }
}
