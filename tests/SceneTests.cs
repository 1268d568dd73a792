/*
 * Drives the title-to-game transition and the game-over sequence through the shared GameTest
 * helpers. Each test sets health fields directly, advances with Wait and then checks scene,
 * animator, sprite and sound state. Every game-over expectation is tied to an exact running Wait
 * count, so changing one delay shifts all later assertions.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void TheTitleButtonLoadsTheGame()
    {
        SceneManager.LoadScene("titleScreen");
        Wait(1);
        // The title screen has no player, so the player reference is null until the game scene
        // loads.
        Assert.Null(player);

        GameObject.Find("/startButton").GetComponent<sceneManager>().LoadScene(scenes.game);
        Wait(2);
        Assert.Equal(scenes.game, SceneManager.GetActiveScene().name);
        // A fresh game starts at 170 HP.
        Assert.Equal(170, health.currentHP);
    }

    [Fact]
    public void GameOverFadesToBlackPlaysDeathAndReturnsToTheTitle()
    {
        health.currentHP = 1;
        health.pauseHP = 34;
        Wait(1);
        Assert.True(movement.lockedAction);
        Assert.False(health.StatsCanDrop);
        Assert.True(player.GetComponent<AudioSource>().mute);
        Assert.Equal(0f, GameObject.Find("/container_textBox").transform.localScale.y);

        // After 1 + 40 waits the black screen is still transparent; 20 more, 61 in total, make it
        // opaque at sorting order 998.
        Wait(40);
        SpriteRenderer blackScreen = Get<SpriteRenderer>("/blackScreen");
        Assert.Equal(0f, blackScreen.color.a);
        Wait(20);
        Assert.Equal(1f, blackScreen.color.a);
        Assert.Equal(998, blackScreen.sortingOrder);
        Wait(1);
        Assert.True(player.GetComponent<Animator>().GetBool("dead"));
        Wait(100);
        Assert.True(player.GetComponent<Animator>().GetBool("deadComplete"));
        Assert.Contains("sound: sfx_pouet", Heard);

        // The title returns on exactly the 362nd wait: the scene is still the game at 361.
        Wait(199);
        Assert.Equal(scenes.game, SceneManager.GetActiveScene().name);
        Wait(1);
        Assert.Equal("titleScreen", SceneManager.GetActiveScene().name);
        // The death sound must be logged once, not replayed during the sequence.
        Assert.Single(Regex.Matches(Heard, "sfx_pouet"));
    }

    [Fact]
    public void GameOverWaitsForTheBagToClose()
    {
        // Zero HP with the bag open does not start the game over; stats keep dropping until the
        // second escape closes the bag.
        Press("escape");
        health.currentHP = 0;
        Wait(5);
        Assert.True(health.StatsCanDrop);

        Press("escape");
        Wait(1);
        Assert.False(health.StatsCanDrop);
        Assert.True(movement.lockedAction);
    }
}
