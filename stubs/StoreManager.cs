// Stand-in for the app-store billing plug-in. It answers unpaid, always: a product fetch fails,
// a purchase fails and a restore restores nothing. Each call is logged.
using UnityEngine;

public delegate void PurchaseSuccessful(string message);
public delegate void PurchaseFailed(string message);
public delegate void ProductsFetched(string message);
public delegate void RestoreSuccessful(string message);

public class StoreManager
{
    static StoreManager instance;

    public event PurchaseSuccessful purchaseSuccessfulEvent;
    public event PurchaseFailed purchaseFailedEvent;
    public event ProductsFetched productsFetchedEvent;
    public event ProductsFetched productsFetchFailedEvent;
    public event RestoreSuccessful restoreSuccessfulEvent;

    public static StoreManager GetInstance() => instance ??= new StoreManager();

    public static void LoadProducts(int request)
    {
        Engine.Log("store", "load products");
        GetInstance().productsFetchFailedEvent?.Invoke("the store has no products for this device");
    }

    public static void BuyItem(string product)
    {
        Engine.Log("store", "buy " + product);
        GetInstance().purchaseFailedEvent?.Invoke("purchase of " + product + " was not paid");
    }

    public static void RestoreAllPurchases() => Engine.Log("store", "restore: nothing to restore");

    // No products were fetched, so there is no price to show.
    public static string GetPriceStringForProduct(string product) => string.Empty;
}
