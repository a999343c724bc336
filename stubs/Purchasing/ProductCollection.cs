// Small working replacement for Unity IAP's UnityEngine.Purchasing.ProductCollection.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        readonly List<Product> list = new List<Product>();

        internal ProductCollection(List<ProductDefinition> defs)
        {
            foreach (ProductDefinition d in defs) list.Add(new Product(d));
        }

        // By product id or store-specific id; null if there is none.
        public Product WithID(string id)
        {
            foreach (Product p in list)
                if (p.definition.id == id || p.definition.storeSpecificId == id) return p;
            return null;
        }
    }
}
