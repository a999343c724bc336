// Small working replacement for Unity IAP's UnityEngine.Purchasing.ConfigurationBuilder: collects the product definitions.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, id));
            return this;
        }

        // This stand-in's store is Google Play: the product's store id is the one given for GooglePlay.Name, if any.
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = id;
            foreach (KeyValuePair<string, string> e in storeIDs)
                if (e.Key == GooglePlay.Name) storeId = e.Value;
            products.Add(new ProductDefinition(id, storeId));
            return this;
        }
    }
}
