// Stand-in for the Android billing plug-in (AndroidInAppPurchaseManager): no store is reached. The
// catalogue is read from store.tsv beside it, answers arrive on a later frame as the real
// service's do, and every purchase is answered unpaid unless a test's own call sets paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public class BillingResult
{
    public bool isSuccess;
    public GooglePurchaseTemplate purchase;
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class GoogleProductTemplate
{
    public string SKU, Title, Price, OriginalJson;
}

public class AndroidInventory
{
    internal readonly HashSet<string> owned = new HashSet<string>();
    public List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();

    public GoogleProductTemplate GetProductDetails(string SKU) => Products.FirstOrDefault(p => p.SKU == SKU);
    public bool IsProductPurchased(string SKU) => owned.Contains(SKU);
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;
    /// <summary>Whether the store takes payment; only a test's own call sets it.</summary>
    public static bool paid;
    public AndroidInventory Inventory = new AndroidInventory();
    List<Action> answers = new List<Action>();

    public void LoadStore() => Answer("store connected", true, null, () => ActionBillingSetupFinished);

    public void RetrieveProducDetails()
    {
        Inventory.Products = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "store.tsv")).Skip(1).Select(line => line.Split('\t')).Select(f => new GoogleProductTemplate
        {
            SKU = f[0], Title = f[1], Price = f[2],
            OriginalJson = JsonSerializer.Serialize(new { productId = f[0], title = f[1], price = f[2] }),
        }).ToList();
        Answer("product details", true, null, () => ActionRetrieveProducsFinished);
    }

    public void Purchase(string SKU)
    {
        // Ownership is held only in this object's memory, so it starts empty on every run, whereas
        // Google Play keeps a purchase on the user's account until it is consumed.
        if (paid) Inventory.owned.Add(SKU);
        Answer(paid ? "purchased" : "unpaid purchase of", paid, SKU, () => ActionProductPurchased);
    }

    public void Consume(string SKU) => Answer("consumed", Inventory.owned.Remove(SKU), SKU, () => ActionProductConsumed);

    public void consume(string SKU) => Consume(SKU);

    void Answer(string what, bool success, string SKU, Func<Action<BillingResult>> handlers)
    {
        var result = new BillingResult { isSuccess = success, purchase = new GooglePurchaseTemplate { SKU = SKU } };
        answers.Add(() =>
        {
            Debug.Log("billing: " + what + (SKU == null ? "" : " " + SKU) + (success ? "" : " failed"));
            handlers()?.Invoke(result);
        });
    }

    void Update()
    {
        var now = answers;
        answers = new List<Action>();
        foreach (var answer in now)
        {
            try { answer(); }
            catch (Exception e) { Engine.Report(this, "Update", e); }
        }
    }
}
