/*
 * Drives the bag with single key presses: escape opens and closes it and holds the movement lock,
 * up, down, w and s move the cursor between the soap and beer slots, and return uses the selected
 * item.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    Vector2 cursor => Get<RectTransform>("/Player/UI_inventory/cursor/Image").anchoredPosition;

    [Fact]
    public void TheBagOpensUsesSoapAndCloses()
    {
        inventory.nb_soap = 1;
        health.currentMP = 100;
        Press("escape");
        Assert.True(inventory.isOpen);
        Assert.Equal(1f, Get<RectTransform>("/Player/UI_inventory").localScale.y);
        Assert.True(movement.lockedAction);

        Press("return");
        // Soap adds 12 hygiene, so 100 becomes 112.
        Assert.Equal(112, health.currentMP);
        Assert.Equal(0, inventory.nb_soap);
        Assert.Contains("sound: sfx_use", Heard);

        Press("escape");
        Assert.False(inventory.isOpen);
        Assert.Equal(0f, Get<RectTransform>("/Player/UI_inventory").localScale.y);
        Assert.False(movement.lockedAction);
    }

    [Fact]
    public void BeerRaisesHungerThatIsCutBackAndAnEmptySlotOnlySounds()
    {
        inventory.nb_beer = 1;
        health.pauseHP = 0;
        Press("escape");
        Press("down");
        Assert.Equal(-388f, cursor.y);
        Press("return");
        // Beer lifts HP to 205, and the next frame cuts it back to 170.
        Assert.Equal(205, health.currentHP);
        Wait(1);
        Assert.Equal(170, health.currentHP);

        Press("return");
        Assert.Equal(170, health.currentHP);
        Assert.Equal(0, inventory.nb_beer);
        Assert.Contains("sound: sfx_noMoney", Heard);
    }

    [Fact]
    public void TheCursorStaysOnTheTwoSlots()
    {
        Press("escape");
        Press("up");
        Assert.Equal(-251f, cursor.y);
        Press("down");
        Assert.Equal(-388f, cursor.y);
        // Three presses of s on the bottom slot leave the cursor at -388, so one w brings it back
        // to -251.
        for (int i = 0; i < 3; i++) Press("s");
        Press("w");
        Assert.Equal(-251f, cursor.y);
    }

    [Fact]
    public void TheBagStaysShutWhileAnotherActionHoldsTheLock()
    {
        Place(1f);
        Wait(1);
        // At x 1, return acts on the door, which takes the lock, so the escape that follows leaves
        // the bag shut.
        Press("return");
        Press("escape");
        Assert.False(inventory.isOpen);
        Assert.Equal(0f, Get<RectTransform>("/Player/UI_inventory").localScale.y);
    }
}
