/*
 * Reads one purchase record from the reader field by field, keeps its request id and wraps the
 * fields in a GooglePurchase.
 */
using System.Collections.Generic;

public static partial class PurchaseFlow
{
    private sealed partial class PurchaseHolder
    {
        internal void BuildPurchaseBatch12(FileOperations.IFileReader reader)
        {
            LastRequestId = reader.ReadUInt64();
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Reads follow a fixed order; reordering them shifts every later value into the wrong
            // key.
            dictionary["packageName"] = reader.ReadLine();
            dictionary["orderId"] = reader.ReadLine();
            dictionary["productId"] = reader.ReadLine();
            dictionary["developerPayload"] = reader.ReadLine();
            dictionary["type"] = reader.ReadLine();
            // Numbers are turned into strings, so every dictionary value is a string.
            dictionary["purchaseTime"] = reader.ReadInt64().ToString();
            dictionary["purchaseState"] = reader.ReadInt32().ToString();
            dictionary["purchaseToken"] = reader.ReadLine();
            dictionary["signature"] = reader.ReadLine();
            dictionary["originalJson"] = reader.ReadLine();
            Purchase = new Prime31.GooglePurchase(dictionary);
        }
    }
}
