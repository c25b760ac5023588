/*
 * Wraps Unity IAP as a lazily created singleton store listener. Init registers the game's product
 * IDs, builds a receipt validator and starts UnityPurchasing. OnInitialized keeps the controller
 * and passes the product list to SoomlaMarketTools and SoomlaAndFacebook. Each Buy method stores a
 * payload string, and for some a callback, in shared fields before starting a purchase.
 * ProcessPurchase later reads that payload, not the purchased product ID, to decide what to grant.
 * So only one purchase is tracked at a time, and a second Buy call overwrites the first's payload
 * and callback.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;


public class IAPDemo : IStoreListener
{
    private IStoreController m_Controller;
    private IAppleExtensions m_AppleExtensions;
    /// <summary>
    /// Set as soon as Init starts, so later Init calls return at once whether or not the store has
    /// answered.
    /// </summary>
    private static bool HasInit = false;

    /// <summary>
    /// Tag of the purchase in flight. While empty it matches the default case in ProcessPurchase,
    /// which grants nothing.
    /// </summary>
    private string CurntPayload = string.Empty;
    /// <summary>
    /// Invoked after a successful bullet, remove-ad or entry-gift purchase; coin purchases do not
    /// use it.
    /// </summary>
    private Action CurntBuyCallBack;

    /// <summary>
    /// Must be assigned before RestorePurchases, since OnTransactionsRestored invokes it without a
    /// null check.
    /// </summary>
    public Action<bool> onTransactionsRestored;

    /// <summary>
    /// Built from GooglePlayTangle and AppleTangle data plus the bundle identifier; ProcessPurchase
    /// uses it to check receipts.
    /// </summary>
    private CrossPlatformValidator validator;

    private IAPDemo() { }
    static IAPDemo _Ins = null;

    public static IAPDemo Ins {
        get {
            return _Ins ?? (_Ins = new IAPDemo());
        }
    }

    public void Init() {
        if (HasInit) { return; }
        HasInit = true;
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);
        this.InitBuilderID(ref builder);

        this.validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);
        // Initialization is asynchronous: the result arrives later through OnInitialized or
        // OnInitializeFailed, and until then m_Controller stays null.
        UnityPurchasing.Initialize(this, builder);

        Debug.Log("###############IAPDemo.Init");
    }

    /// <summary>
    /// Once this runs, the Buy and query methods stop returning early on a null controller.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        // SoomlaMarketTools gets the products here; BuyBullet and CurrencyCode later rely on it to
        // map bullet indices to product IDs.
        SoomlaMarketTools.SetProducts(controller.products.all);
        SoomlaAndFacebook.Ins.Init();
        SoomlaAndFacebook.Ins.OnSoomlaStoreInitialized();

        Debug.Log("###############IAPDemo.Init complete");
    }

    #region Button For buy

    /// <summary>
    /// Buy Bullet of Index and invoke callback after success.
    /// </summary>
    /// <param name="index">Bullet's index</param>
    /// <param name="callBack">callback</param>
    public void BuyBullet(int index, Action callBack) {
        if (m_Controller == null) { return; }

        CurntBuyCallBack = callBack;
        CurntPayload = "bullet.payload";
        // The product ID comes from SoomlaMarketTools by index, not from a string built here.
        m_Controller.InitiatePurchase(SoomlaMarketTools.GetBulletWithIndex(index).ProductId);
    }

    public void BuyCoins(int index) {
        if (m_Controller == null) { return; }

        // The index goes into both payload and product ID, so only 1, 2, 4 and 8 match a
        // registered product and a ProcessPurchase case. For example, index 4 gives
        // "coins.payload4", which grants 4000 coins.
        CurntPayload = "coins.payload" + index.ToString();
        m_Controller.InitiatePurchase("com.alnodex.cubicrage.coins_tier" + index.ToString());
    }

    public void BuyRemoveInterstitial(Action callBack) {
        if (m_Controller == null) { return; }
        // If the item is already owned, this returns before storing the callback or starting a
        // purchase.
        if (SoomlaAndFacebook.Ins.HasBuyRemoveInterstitial) { return; }
        CurntBuyCallBack = callBack;

        CurntPayload = "remove_ad.payload";
        m_Controller.InitiatePurchase("com.alnodex.cubicrage.remove_ad");
    }

    public void BuyEntryGift(Action callBack) {
        if (m_Controller == null) { return; }
        // If the entry gift is already owned, this returns and leaves the earlier payload and
        // callback unchanged.
        if (SoomlaAndFacebook.Ins.HasBuyEntryGift) { return; }

        CurntBuyCallBack = callBack;
        CurntPayload = "entry_gift.payload";
    }

    #endregion

    #region Callback for buying complete.

    /// <summary>
    /// Unity IAP calls this for each purchase to deliver. Every path returns Complete, which tells
    /// the store the transaction is finished.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);
        // Receipts are checked only on Android, iPhone and macOS players; on other platforms,
        // including the editor, content is granted without validation.
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer) {
            try {
                // Validate throws IAPSecurityException for a receipt that fails the check;
                // otherwise the fields are only logged.
                IPurchaseReceipt[] result = this.validator.Validate(e.purchasedProduct.receipt);
                Debug.Log("Receipt is valid. Contents:");
                foreach (var unityPurchaseReceipt in result) {
                    Debug.Log(unityPurchaseReceipt.productID);
                    Debug.Log(unityPurchaseReceipt.purchaseDate);
                    Debug.Log(unityPurchaseReceipt.transactionID);
                    GooglePlayReceipt googleReceipt = unityPurchaseReceipt as GooglePlayReceipt;
                    if(null != googleReceipt)
                    {
                        Debug.Log(googleReceipt.purchaseState);
                        Debug.Log(googleReceipt.purchaseToken);
                    }

                    AppleInAppPurchaseReceipt appleReceipt = unityPurchaseReceipt as AppleInAppPurchaseReceipt;
                    if (null != appleReceipt){
                        Debug.Log(appleReceipt.originalTransactionIdentifier);
                        Debug.Log(appleReceipt.cancellationDate);
                        Debug.Log(appleReceipt.quantity);
                    }
                }
            }
            catch (IAPSecurityException) {
                Debug.Log("Invalid receipt, not unlocking content");
                // A rejected receipt grants nothing but still returns Complete, so the store
                // closes the transaction instead of delivering it again.
                return PurchaseProcessingResult.Complete;
            }
        }

        // Coin payloads map to amounts and analytics tiers: payload1 gives 800 coins and tier 1,
        // payload2 gives 1800 and tier 2, payload4 gives 4000 and tier 3, payload8 gives 9000 and
        // tier 4.
        switch (CurntPayload) {
            case "bullet.payload":
                // The callback runs before the analytics report.
                CurntBuyCallBack.Invoke();
                MyUmengManager.Ins.BulletBuy();

                break;

            case "coins.payload1":
                CoinData.Ins.FUNC_GetCoin( 800);
                MyUmengManager.Ins.CoinPackageBuy(1);
                break;

            case "coins.payload2":
                CoinData.Ins.FUNC_GetCoin(1800);
                MyUmengManager.Ins.CoinPackageBuy(2);
                break;

            case "coins.payload4":
                CoinData.Ins.FUNC_GetCoin(4000);
                MyUmengManager.Ins.CoinPackageBuy(3);
                break;

            case "coins.payload8":
                CoinData.Ins.FUNC_GetCoin(9000);
                MyUmengManager.Ins.CoinPackageBuy(4);
                break;

            case "remove_ad.payload":
                // The ownership flag is saved to Archive before the Soomla check and the caller's
                // callback run.
                Archive.IsBuyInterstitialClean = true;
                SoomlaAndFacebook.Ins.CheckHasBuyRemoveInterstitial();
                CurntBuyCallBack.Invoke();

                MyUmengManager.Ins.RemoveInterstitialBuy();
                break;

            case "entry_gift.payload":
                Archive.HasBuyEntryGift = true;
                SoomlaAndFacebook.Ins.CheckHasBuyEntryGift();
                CurntBuyCallBack.Invoke();

                MyUmengManager.Ins.EntryGiftBuy();
                break;


            // An unknown or empty payload grants nothing, yet the purchase is still completed
            // below.
            default:

                break;
        }

        return PurchaseProcessingResult.Complete;
    }

    #endregion

    #region Using this to check common stuff

    public bool CheckSomthingHasBuy(string productID) {
        if (m_Controller == null) { return false; }
        // Reads whether the store holds a receipt for the product; non-consumables such as
        // remove_ad keep theirs.
        return m_Controller.products.WithID(productID).hasReceipt;
    }

    public void RestorePurchases() {
        if (m_Controller == null) { return; }
        // m_AppleExtensions is fetched in OnInitialized, so the null-controller guard also covers
        // it.
        m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
    }

    private void OnTransactionsRestored(bool success) {
        onTransactionsRestored(success);
        Debug.Log("Transactions restored. = " + success);
    }

    #endregion

    public string CurrencyCode() {
        if (m_Controller == null) { return string.Empty; }
        // Uses the ISO currency code of the bullet product at index 1 as the code for the whole
        // store.
        return m_Controller.products.WithID(SoomlaMarketTools.GetBulletWithIndex(1).ProductId).metadata.isoCurrencyCode;
    }

    public string CurrencyCodeAndPriceTwoLine(string productID) {
        if (m_Controller == null) { return string.Empty; }
        // ISO code and decimal price on separate lines, e.g. "USD" then "0.99".
        return m_Controller.products.WithID(productID).metadata.isoCurrencyCode
               + "\n" 
               + m_Controller.products.WithID(productID).metadata.localizedPrice;
    }

    public string CurrencyCodeAndPrice(string productID) {
        if (m_Controller == null) { return string.Empty; }
        // localizedPriceString comes already formatted by the store, currency symbol included.
        return m_Controller.products.WithID(productID).metadata.localizedPriceString;
    }

    public string ProductPrice(string productID) {
        if (m_Controller == null) { return string.Empty; }
        // A decimal ToString, so the separator follows the current culture.
        return m_Controller.products.WithID(productID).metadata.localizedPrice.ToString();
    }

    /// <summary>
    /// Reading this has a side effect: while the controller is null it returns false and calls
    /// Init, which does nothing after the first call.
    /// </summary>
    public bool Enable {
        get {
            bool isEnabled = true;
            if (m_Controller == null) {
                isEnabled = false;
                this.Init();
            }

            return isEnabled;
        }
    }

    /// <summary>
    /// Required by IStoreListener; the failure is not handled here.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r) {
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
    }

    /// <summary>
    /// A separate test setup with fake store UI, mock Microsoft billing and sample products.
    /// IAPDemo is not a MonoBehaviour, so Unity does not call this itself, and it skips the HasInit
    /// guard.
    /// </summary>
    public void Awake(){
        var module = StandardPurchasingModule.Instance();
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance(module);
        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        // IDs maps the generic product ID to a different ID for the Mac App Store.
        builder.AddProduct("100.gold.coins", ProductType.Consumable, new IDs {
            { "100.gold.coins.mac", "MacAppStore" }
        });
        builder.AddProduct("500.gold.coins", ProductType.Consumable, new IDs {
            { "500.gold.coins.mac", "MacAppStore" }
        });
        builder.AddProduct("sword", ProductType.NonConsumable, new IDs {
            { "sword.mac", "MacAppStore" }
        });
        builder.AddProduct("subscription", ProductType.Subscription, new IDs {
            { "subscription.mac", "MacAppStore" }
        });

        this.validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Registers the products Init passes to UnityPurchasing. The coin tiers are consumables that
    /// match BuyCoins. remove_ad and the set products are non-consumables.
    /// </summary>
    private void InitBuilderID(ref ConfigurationBuilder builder)
    {
        // Tiers 1, 2, 4 and 8 are the only coin IDs that BuyCoins can build successfully.
        builder.AddProduct("com.alnodex.cubicrage.coins_tier1", ProductType.Consumable);
        builder.AddProduct("com.alnodex.cubicrage.coins_tier2", ProductType.Consumable);
        builder.AddProduct("com.alnodex.cubicrage.coins_tier4", ProductType.Consumable);
        builder.AddProduct("com.alnodex.cubicrage.coins_tier8", ProductType.Consumable);

        builder.AddProduct("com.alnodex.cubicrage.remove_ad", ProductType.NonConsumable);

        // BuyBullet gets its product IDs from SoomlaMarketTools, not from this list.
        builder.AddProduct("com.alnodex.cubicrage.set_bat", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_hammer", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_matrix", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_invisible", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_rainbow", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_shield", ProductType.NonConsumable);

        builder.AddProduct("com.alnodex.cubicrage.set_uberman", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_aliens", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_dollar", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_donut", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_ghosts", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_girl", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_hadoken", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_handbag", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_spell", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_staghound", ProductType.NonConsumable);

        builder.AddProduct("com.alnodex.cubicrage.set_kumamotoken", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_lightsaberblue", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_lightsaberred", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_outman", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_pacman", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_punch", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_snowball", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_stick", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_taichi", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_poker", ProductType.NonConsumable);

        builder.AddProduct("com.alnodex.cubicrage.set_gameboy", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_nuke", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_cameras", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_fries", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_hangover", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_f1", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_gins", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_treasure", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_alpacas", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_cubecat", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_doge", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_football", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_baskatball", ProductType.NonConsumable);

        builder.AddProduct("com.alnodex.cubicrage.set_consolen", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_consolep", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_consolex", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_broinblack", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_ninja", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_sushi", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_panda", ProductType.NonConsumable);
        builder.AddProduct("com.alnodex.cubicrage.set_fighters", ProductType.NonConsumable);
    }

}
