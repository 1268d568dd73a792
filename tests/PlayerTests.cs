/*
 * Checks the player through key presses: walking speed, scenery scrolling and the idle flag, the
 * limits of the walk, the grime overlay, the prompts by the shop and the door, and the door
 * sequence that changes the look.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void WalkingMovesThePlayerAndScrollsTheScenery()
    {
        Press("d", 10);

        // From x -1, ten frames of d at 0.06 per frame end at -0.4; the scenery starts at 0 and
        // moves 0.03 (layer3), -0.002 (layer1) and -0.005 (tree2) per frame.
        Assert.Equal(-0.4f, player.transform.position.x, 4);
        Assert.Equal(0.3f, GameObject.Find("/layer3").transform.position.x, 4);
        Assert.Equal(-0.02f, GameObject.Find("/layer1").transform.position.x, 4);
        Assert.Equal(-0.05f, GameObject.Find("/tree2").transform.position.x, 4);
        Assert.False(player.GetComponent<Animator>().GetBool("isIdle"));
        Wait(1);
        Assert.True(player.GetComponent<Animator>().GetBool("isIdle"));

        // Holding left and right together leaves the player still and idle.
        Input.SetKeys("left", "d");
        Wait(1);
        Assert.Equal(-0.4f, player.transform.position.x, 4);
        Assert.True(player.GetComponent<Animator>().GetBool("isIdle"));
    }

    [Fact]
    public void WalkingStopsAtTheEdgesAndUnderTheLock()
    {
        Place(-3.3f);
        Press("a", 5);
        // From -3.3 the walk takes one step of 0.06 to -3.36 and refuses the rest; the right edge
        // goes from 4.68 to 4.74 the same way.
        Assert.Equal(-3.36f, player.transform.position.x, 4);

        Place(4.68f);
        Press("right", 5);
        Assert.Equal(4.74f, player.transform.position.x, 4);

        movement.lockedAction = true;
        Press("a", 5);
        Assert.Equal(4.74f, player.transform.position.x, 4);
    }

    [Fact]
    public void GrimeFollowsHygieneOnThePlayerAndInTheShop()
    {
        health.currentMP = 40;
        Wait(1);
        // With hygiene at 40 the overlay is 0.6 opaque on both sprites; at 150 it is clear.
        Assert.Equal(0.6f, Get<SpriteRenderer>("/Player/Crasse").color.a, 4);
        Assert.Equal(0.6f, Get<SpriteRenderer>("/shopping/inside/player_idle_crasse").color.a, 4);

        health.currentMP = 150;
        Wait(1);
        Assert.Equal(0f, Get<SpriteRenderer>("/Player/Crasse").color.a, 4);
    }

    [Fact]
    public void PromptsGrowNearTheShopAndTheDoorAndAllowEntering()
    {
        Place(1f);
        Wait(11);
        Assert.Equal(1f, GameObject.Find("/container_textBox/enterDoor").transform.localScale.y);
        Assert.True(movement.canEnterDoor);

        Place(-2.8f);
        Wait(1);
        Assert.True(movement.canGoShopping);
        Assert.False(movement.canEnterDoor);
        // The door prompt takes several frames to shrink to 0, and the shop prompt to grow to 1.
        Wait(15);
        Assert.Equal(0f, GameObject.Find("/container_textBox/enterDoor").transform.localScale.y);
        Assert.Equal(1f, GameObject.Find("/container_textBox/goShopping").transform.localScale.y);

        Place(-1f);
        Wait(1);
        Assert.False(movement.canGoShopping);
    }

    [Fact]
    public void TheDoorFadesOutThenFlipsTheLookBothWays()
    {
        skinChange look = player.GetComponent<skinChange>();
        health.currentMP = 40;
        Place(1f);
        Wait(1);
        Press("return");
        Assert.True(movement.lockedAction);
        Assert.False(health.StatsCanDrop);
        Assert.Equal(0f, player.GetComponent<SpriteRenderer>().color.a);

        // 98 frames after entering, the look has not flipped yet and the grime is gone; 20 more
        // frames finish the sequence.
        Wait(98);
        Assert.False(player.GetComponent<Animator>().GetBool("enBedaine"));
        Assert.Equal(0f, Get<SpriteRenderer>("/Player/Crasse").color.a);

        Wait(20);
        Assert.True(player.GetComponent<Animator>().GetBool("enBedaine"));
        Assert.Same(look.ui_yelaBedaine, Get<UnityEngine.UI.Image>("/UI/UI_healthBar/ui_healthbar_yela").sprite);
        Assert.Same(look.yelaShopBedaine, Get<SpriteRenderer>("/shopping/inside/player_idle").sprite);
        Assert.Contains("sound: sfx_yelaEnBedaine", Heard);
        Assert.Equal(1f, player.GetComponent<SpriteRenderer>().color.a);
        Assert.False(movement.lockedAction);
        Assert.True(health.StatsCanDrop);

        Press("z");
        Wait(120);
        Assert.False(player.GetComponent<Animator>().GetBool("enBedaine"));
        Assert.Same(look.ui_yela, Get<UnityEngine.UI.Image>("/UI/UI_healthBar/ui_healthbar_yela").sprite);
        // The newline tells sfx_yela apart from sfx_yelaEnBedaine, whose name starts the same way.
        Assert.Contains("sound: sfx_yela\n", Heard);
    }
}
