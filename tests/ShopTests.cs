/*
 * Walks the player into the shop at x = -2.8, steers its three-choice menu with key presses and
 * checks prices, inventory counts, sounds and the walk back. EnterShop repeats those entry steps,
 * pressing return and waiting 140 so the shop is open before a test starts pressing keys.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    shop store => player.GetComponent<shop>();

    void EnterShop()
    {
        Place(-2.8f);
        Wait(1);
        Press("return");
        Wait(140);
    }

    [Fact]
    public void ATripBuysSoapWithAnExactBalanceAndWalksHome()
    {
        money.moneyAmount = 9;
        Place(-2.8f);
        Wait(1);
        Press("return");
        // Right after return, the hunger bar is collapsed and movement is locked; both are
        // restored once the player has walked out.
        Assert.Equal(0f, GameObject.Find("/UI/hunger_canvas/sprite_hunger").transform.localScale.y);
        Assert.True(movement.lockedAction);
        Wait(140);
        Assert.True(store.inShop);
        Assert.Contains("sound: shopBackgroundMusic", Heard);

        Press("return");
        // Starting from 9, one soap leaves 0, so soap costs exactly 9 and an exact balance is
        // enough.
        Assert.Equal(0, money.moneyAmount);
        Assert.Equal(1, inventory.nb_soap);
        Assert.Contains("sound: sfx_buy", Heard);

        // Down, s and space close the shop at once; after 140 more waits the player is back at x =
        // -2.84, compared to 4 decimal places.
        Press("down");
        Press("s");
        Press("space");
        Assert.False(store.inShop);
        Wait(140);
        Assert.Equal(-2.84f, player.transform.position.x, 4);
        Assert.Equal(1f, GameObject.Find("/UI/hunger_canvas/sprite_hunger").transform.localScale.y);
        Assert.False(movement.lockedAction);
        Assert.True(health.StatsCanDrop);
    }

    [Fact]
    public void TheHandStaysOnTheThreeChoices()
    {
        EnterShop();
        Transform hand = GameObject.Find("/shopping/inside/shopCursor").transform;
        Press("up");
        // The hand has three heights, 1.4, 0.18 and -1.72. Up at the top and repeated downs at the
        // bottom leave it in place, and w moves it up like the up key.
        Assert.Equal(1.4f, hand.localPosition.y);
        Press("down");
        Assert.Equal(0.18f, hand.localPosition.y);
        for (int i = 0; i < 4; i++) Press("down");
        Assert.Equal(-1.72f, hand.localPosition.y);
        Press("w");
        Assert.Equal(0.18f, hand.localPosition.y);
    }

    [Fact]
    public void BeerTakesMoneyThatSoapThenLacks()
    {
        money.moneyAmount = 50;
        EnterShop();
        Press("down");
        Press("return");
        // Beer takes 45 of the 50, and the remaining 5 is below soap's price of 9, so the second
        // purchase only plays sfx_noMoney.
        Assert.Equal(5, money.moneyAmount);
        Assert.Equal(1, inventory.nb_beer);

        Press("up");
        Press("return");
        Assert.Equal(5, money.moneyAmount);
        Assert.Equal(0, inventory.nb_soap);
        Assert.Contains("sound: sfx_noMoney", Heard);
    }
}
