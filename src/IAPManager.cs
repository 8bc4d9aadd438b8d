/*
 * Awake registers seven consumable product IDs on a builder for Unity's standard purchasing module
 * and starts UnityPurchasing with this script as listener; the store later calls OnInitialized,
 * which keeps the controller in the shared static field.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Starts the store with the game's products. m_StoreController stays null until the store has
/// initialised.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    public static IStoreController m_StoreController;

    private void Awake()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("promo1_id", ProductType.Consumable);
        builder.AddProduct("pack2_id", ProductType.Consumable);
        builder.AddProduct("promo2_id", ProductType.Consumable);
        builder.AddProduct("pack3_id", ProductType.Consumable);
        builder.AddProduct("promo3_id", ProductType.Consumable);
        builder.AddProduct("pack7_id", ProductType.Consumable);
        builder.AddProduct("promo4_id", ProductType.Consumable);
        // Initialization completes asynchronously, so m_StoreController is still unset when Awake
        // returns.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }
}
