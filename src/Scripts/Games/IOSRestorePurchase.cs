/*
 * Lets the player restore earlier in-app purchases through the EasyMobile InAppPurchasing API, and
 * grants in-game unlocks for completed purchases. A button click checks connectivity, raises the
 * static clickIOSRestorePurchase flag and asks the store to restore. The restore-completed handler
 * clears the flag, hides the button and saves a PlayerPrefs marker, so Start hides the button on
 * later runs. Store handlers are attached in OnEnable and detached in OnDisable, so they receive
 * events only while this object is active. PurchaseCompletedHandler maps product names onto
 * CacheGame unlock setters.
 */
using UnityEngine;
using EasyMobile;

public class IOSRestorePurchase : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it and other code can read it. It is set true just before a
    /// restore request and reset to false only in RestoreCompletedHandler.
    /// </summary>
    public static bool clickIOSRestorePurchase = false;

	/// <summary>
	/// Reads the "AlreadyRestorePurchase" PlayerPrefs key. A missing key defaults to 0, so a fresh
	/// install reports false.
	/// </summary>
	private bool IsAlreadyRestorePurchase()
    {
        return PlayerPrefs.GetInt("AlreadyRestorePurchase", 0) == 1;
    }

    private void SetAlreadyRestorePurchase()
    {
        PlayerPrefs.SetInt("AlreadyRestorePurchase", 1);
    }

    /// <summary>
    /// Deactivating the object here also triggers OnDisable. A button hidden after an earlier
    /// successful restore therefore stops listening to purchase and restore events.
    /// </summary>
    void Start()
    {
        if(IsAlreadyRestorePurchase())
		{
			gameObject.SetActive(false);
		}
    }

    public void OnClickBtnRestorePurchase()
    {
        // With no network connection the restore request is skipped and only a 1.5 second toast is
        // shown. The static flag keeps its value.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_network_not_found, false, 1.5f, 0.1f);
            return;
        }

        clickIOSRestorePurchase = true;
        InAppPurchasing.RestorePurchases();
    }

    void OnEnable()
    {
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.RestoreCompleted += RestoreCompletedHandler;
        InAppPurchasing.RestoreFailed += RestoreFailedHandler;
    }

    void OnDisable()
    {
        InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
        InAppPurchasing.RestoreCompleted -= RestoreCompletedHandler;
        InAppPurchasing.RestoreFailed -= RestoreFailedHandler;
    }

    /// <summary>
    /// Deactivating the object runs OnDisable at once and removes these handlers. The rest of this
    /// method still executes, so the marker is saved and the success toast appears.
    /// </summary>
    void RestoreCompletedHandler()
    {
        clickIOSRestorePurchase = false;
        gameObject.SetActive(false);
        SetAlreadyRestorePurchase();
        PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_purchases_restored_success, false, 2f, 0.1f);
    }

    /// <summary>
    /// Only a toast is shown, and the button stays visible so the player can try again.
    /// </summary>
    void RestoreFailedHandler()
    {
        PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_purchases_restored_failed, false, 2f, 0.1f);
    }

    /// <summary>
    /// Matches the completed product's Name against fixed product identifiers and writes the
    /// matching CacheGame unlock flags with value 1. Names with no case change nothing, and neither
    /// do the empty cases such as "inapp_starterpack_v3", "inapp_plane_noel", "inapp_gun_chainsaw"
    /// and "inapp_gun_lightingbolt". For example, "aircraft_7_sale_50" and "unlock_aircraft_7" both
    /// end in SetSpaceShipIsUnlocked(7, 1).
    /// </summary>
    private void PurchaseCompletedHandler(IAPProduct product)
    {
        switch(product.Name)
        {
        case "inapp_gold_infinitypack_new":
            CacheGame.SetBuyInfinityPack(1);
            break;
        case "inapp_starterpack_v2":
            CacheGame.SetUsedInapp(1);
            CacheGame.SetPurchasedStarterPack(1);
            break;
        case "inapp_starterpack_v3":
            break;
        
        // The three VIP pack variants grant the same rewards: spaceship 7, wingman 3 and the
        // VIP-pack purchased flag.
        case "inapp_vippack":
            CacheGame.SetSpaceShipIsUnlocked(7, 1);
            CacheGame.SetWingManIsUnlocked(3, 1);
            CacheGame.SetPurchasedVIPPack(1);
            break;

        case "inapp_vippack_sale_lv2":
            CacheGame.SetSpaceShipIsUnlocked(7, 1);
            CacheGame.SetWingManIsUnlocked(3, 1);
            CacheGame.SetPurchasedVIPPack(1);
            break;

        case "inapp_vippack_sale_lv3":
            CacheGame.SetSpaceShipIsUnlocked(7, 1);
            CacheGame.SetWingManIsUnlocked(3, 1);
            CacheGame.SetPurchasedVIPPack(1);
            break;

        case "inapp_plane3_v2":
            CacheGame.SetSpaceShipIsUnlocked(3, 1);
            break;
        case "inapp_plane_noel":
            break;
        case "inapp_plane7":
            CacheGame.SetSpaceShipIsUnlocked(7, 1);
            break;
        case "inapp_drone3laser":
            CacheGame.SetWingManIsUnlocked(3, 1);
            break;
        case "inapp_gun_chainsaw":
            break;
        case "inapp_drone5homing":
            CacheGame.SetWingManIsUnlocked(5, 1);
            break;
        case "inapp_gun_lightingbolt":
            break;

        case "inapp_removeads":
            CacheGame.SetUsedInapp(1);
            break;

		// These two combo products are recorded by assigning CacheGame properties directly instead
		// of calling a setter method.
		case "inapp_event_black_50usd":
			CacheGame.ValueBuyedStandardCombo = 1;
			break;
		
		case "inapp_event_black_100usd":
			CacheGame.ValueBuyedMegaCombo = 1;
			break;


		//Unlock devices

		case "unlock_aircraft_2": 
			CacheGame.SetSpaceShipIsUnlocked(2, 1);
			break;
		case "unlock_aircraft_3":
			CacheGame.SetSpaceShipIsUnlocked(3, 1);
			break;
		case "unlock_aircraft_6":
			CacheGame.SetSpaceShipIsUnlocked(6, 1);
			break;
		case "unlock_aircraft_7":
			CacheGame.SetSpaceShipIsUnlocked(7, 1);
			break;
		case "unlock_aircraft_8":
			CacheGame.SetSpaceShipIsUnlocked(8, 1);
			break;
		case "unlock_aircraft_9":
			CacheGame.SetSpaceShipIsUnlocked(9, 1);
			break;

		case "unlock_drone_2":
			CacheGame.SetWingManIsUnlocked(2, 1);
			break;
		case "unlock_drone_3":
			CacheGame.SetWingManIsUnlocked(3, 1);
			break;
		case "unlock_drone_4":
			CacheGame.SetWingManIsUnlocked(4, 1);
			break;
		case "unlock_drone_5":
			CacheGame.SetWingManIsUnlocked(5, 1);
			break;
		case "unlock_drone_6":
			CacheGame.SetWingManIsUnlocked(6, 1);
			break;

		case "aircraft_2_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(2, 1);
			break;
		case "aircraft_2_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(2, 1);
			break;
		case "aircraft_3_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(3, 1);
			break;
		case "aircraft_3_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(3, 1);
			break;
		case "aircraft_6_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(6, 1);
			break;
		case "aircraft_6_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(6, 1);
			break;
		case "aircraft_7_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(7, 1);
			break;
		case "aircraft_7_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(7, 1);
			break;
		case "aircraft_8_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(8, 1);
			break;
		case "aircraft_8_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(8, 1);
			break;
		case "aircraft_9_sale_25":
			CacheGame.SetSpaceShipIsUnlocked(9, 1);
			break;
		case "aircraft_9_sale_50":
			CacheGame.SetSpaceShipIsUnlocked(9, 1);
			break;


        // Wing unlocks go through SetWingIsUnlocked, a different setter from the spaceship and
        // wingman unlocks above.
        case "unlock_wing_1":
             CacheGame.SetWingIsUnlocked(1, 1);
            break;

        case "unlock_wing_2":
             CacheGame.SetWingIsUnlocked(2, 1);
            break;

        case "unlock_wing_3":
             CacheGame.SetWingIsUnlocked(3, 1);
            break;
        }
    }
}
