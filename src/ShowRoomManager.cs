/*
 * Extends CarShowRoom with the actions for buying upgrades and cars and for switching the car in
 * use. Purchases go through AttributesRef, for the car at UsingCarIndex or at
 * currentSelectedCarIndex. Every change of car is also stored in the singleton, and the buy
 * buttons are then hidden.
 */
using UnityEngine;

public class ShowRoomManager : CarShowRoom
{
    public void DisplayTempValue()
    {
    }

    public int GetTempValue()
    {
        return 1099;
    }

    /// <summary>
    /// Items 0 to 2 are power upgrades that pass the item number on as the power part; 3 is grip, 4
    /// weight and 5 nitro. Any other value upgrades nothing, yet the attribute display is still
    /// refreshed.
    /// </summary>
    public void PurchaseSelectedUpgradeItem(int SelectedUpgradeListItem_)
    {
        if (SelectedUpgradeListItem_ == 0 || SelectedUpgradeListItem_ == 1 || SelectedUpgradeListItem_ == 2)
        {
            AttributesRef.UpgradePowerAttribute(UsingCarIndex, SelectedUpgradeListItem_);
        }
        if (SelectedUpgradeListItem_ == 3)
        {
            AttributesRef.UpgradeGripAttribue(UsingCarIndex);
        }
        if (SelectedUpgradeListItem_ == 4)
        {
            AttributesRef.UpgradeWeightAttribue(UsingCarIndex);
        }
        if (SelectedUpgradeListItem_ == 5)
        {
            AttributesRef.UpgradeNitroAttribue(UsingCarIndex);
        }
        ShowDefualtAttributeValues(UsingCarIndex);
        ShowRelativeAttributes(SelectedUpgradeListItem_);
    }

    public bool isUpgradeAvailable(int SelectedUpgradeListItem_)
    {
        return AttributesRef.isUpgradeaAvailable(UsingCarIndex,SelectedUpgradeListItem_);
    }

    public void PurchaseSelectedDealearCar()
    {
        AttributesRef.BuyDisplayCar(currentSelectedCarIndex);
        // The event name embeds the index; car 4, for example, gives "Times Car4Unlocked".
        string FlurryName = "Times Car" + currentSelectedCarIndex + "Unlocked";
        FlurryManager.FlurryManagerObj.LogCustomEvent(FlurryName);
        UsingCarIndex = currentSelectedCarIndex;
        singletoneObj.SetUserSelectedCar(UsingCarIndex);

        // The buttons object is deactivated before its component is told to show the drive button.
        GarageBuyButtons.SetActive(false);
        GarageBuyButtons.GetComponent<GarageBuyButtons>().ShowDriveButton();
    }

    public void SwitchedToOtherOwnedCar()
    {
        UsingCarIndex = currentSelectedCarIndex;
        singletoneObj.SetUserSelectedCar(UsingCarIndex);
        GarageBuyButtons.SetActive(false);
    }

    /// <summary>
    /// Unlike SwitchedToOtherOwnedCar, this takes the car ID from the caller and redraws the car in
    /// use on the display.
    /// </summary>
    public void ShowSelectedOwnedCar(int CarID_)
    {
        UsingCarIndex = CarID_;
        singletoneObj.SetUserSelectedCar(UsingCarIndex);
        GarageBuyButtons.SetActive(false);
        DisplayUsingCarOnDisplay(false);
    }
}
