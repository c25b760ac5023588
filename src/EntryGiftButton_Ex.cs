/*
 * Helpers for the entry gift. The show check always returns false, and the purchase callback
 * grants an unowned bullet, syncs ownership, shows the bullet, adds 1200 coins and hides the
 * button.
 */
using UnityEngine;

public static class EntryGiftButton_Ex
{
    public static bool ShouldEntryGiftButtonShow()
    {
        return false;
    }

    public static void BuyEntryGiftCallBack()
    {
        int randomToyID=SoomlaAndFacebook.Ins.GetRandomBulletThatIDidntHave_AfterCheck();
        Archive.GetBullet(randomToyID);
        BulletSelectButton.Ins.HasNewBullet=true;

        // soomla sync
        SoomlaAndFacebook.Ins.CheckAllBulletIsHave();


        ToyPanelUI.Show(randomToyID);

        CoinData.Ins.FUNC_GetCoin(1200);

        EntryGiftButton.Ins.Hide();

        Debug.Log("entry gift buy call back");
    }
}
