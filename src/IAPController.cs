/*
 * Sets up Unity IAP with one non-consumable ad-removal product and four consumable credit packs,
 * and grants the matching reward when the store reports a purchase. Start calls
 * InitializePurchasing only while the static store controller is still null. Unity IAP later calls
 * OnInitialized, which stores the controller and extension provider so IsInitialized becomes true.
 * The public Buy_ methods all go through BuyProductID, which starts a purchase only after
 * initialization. The result comes back asynchronously through ProcessPurchase or
 * OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Product IDs registered in InitializePurchasing and compared ordinally in ProcessPurchase, so
    /// each must match the ID configured in the store exactly, including case.
    /// </summary>
    public static string AdsOff = "jb_ads_off";
    public static string credits500 = "credits500";
    public static string credits2000 = "credits2000";
    public static string credits10000 = "credits10000";
    public static string credits50000 = "credits50000";


    /// <summary>
    /// Static, so another instance of this component reuses a store that an earlier instance
    /// already initialized. Both stay null until OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private static Action<bool> bt;

    // Start is called before the first frame update

    private void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Every product must be added before Initialize. The ad product is non-consumable so it
        // can be restored, while the credit packs can be bought again and again.
        builder.AddProduct(AdsOff, ProductType.NonConsumable);
        builder.AddProduct(credits500, ProductType.Consumable);
        builder.AddProduct(credits2000, ProductType.Consumable);
        builder.AddProduct(credits10000, ProductType.Consumable);
        builder.AddProduct(credits50000, ProductType.Consumable);
        

        // This call is asynchronous: purchases tried before OnInitialized arrives are refused by
        // BuyProductID with a log message.
        UnityPurchasing.Initialize(this, builder);

    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void Buy_AdsOff()
    {
        BuyProductID(AdsOff);
    }

    public void Buy_credits500()
    {
        BuyProductID(credits500);
    }

    public void Buy_credits2000()
    {
        BuyProductID(credits2000);
    }

    public void Buy_credits10000()
    {
        BuyProductID(credits10000);
    }

    public void Buy_credits50000()
    {
        BuyProductID(credits50000);
    }

    void BuyProductID(string productId)
    {
        //try to buy the product
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // A null product means the ID was never added to the builder. An available flag of
            // false means the store did not offer that product.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore is only requested on iPhone and macOS players, through the Apple extension. On
        // other platforms it just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

            });
        }
        else {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // Ad removal disables the AdMobController on this GameObject and stores AdsOff=1 in
        // PlayerPrefs. It saves at once so the setting survives a restart, then asks
        // GameControllerScript to refresh.
        if (String.Equals(args.purchasedProduct.definition.id, AdsOff, StringComparison.Ordinal))
        {
            //DeleteReklamy
            GetComponent<AdMobController>().enabled = false;
            PlayerPrefs.SetInt("AdsOff", 1);
            PlayerPrefs.Save();
            GetComponent<GameControllerScript>().UpdateAdsOff();
        }

        if (String.Equals(args.purchasedProduct.definition.id, credits500, StringComparison.Ordinal))
        {
            CreditsManager.addCredits(500);
        }
        if (String.Equals(args.purchasedProduct.definition.id, credits2000, StringComparison.Ordinal))
        {
            CreditsManager.addCredits(2000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, credits10000, StringComparison.Ordinal))
        {
            CreditsManager.addCredits(10000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, credits50000, StringComparison.Ordinal))
        {
            CreditsManager.addCredits(50000);
        }


        // Complete tells Unity IAP the reward was granted, so the transaction is finished. This
        // result is also returned for IDs that match no branch, which closes them without any
        // reward.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
