/*
 * Checks how fast hunger (HP) and hygiene (MP) drop frame by frame, in either season and with or
 * without hygiene, and that the bar widths follow the stats.
 */
using System;
using UnityEngine;
using Xunit;

public class HealthTests : GameTest
{
    [Fact]
    public void HungerAndHygieneDrainAndTheBarsFollow()
    {
        health.pauseHP = 0;
        health.pauseMP = 0;
        Wait(12);
        Assert.Equal(169, health.currentMP);
        Assert.Equal(169f, Get<RectTransform>("/UI/hygiene_canvas/sprite_hygiene").sizeDelta.x);
        Wait(22);
        Assert.Equal(170, health.currentHP);
        Wait(1);
        Assert.Equal(169, health.currentHP);
        Assert.Equal(169f, Get<RectTransform>("/UI/hunger_canvas/sprite_hunger").sizeDelta.x);
    }

    [Theory]
    [InlineData(1, 100, 35)]
    [InlineData(2, 100, 28)]
    [InlineData(1, 0, 12)]
    [InlineData(2, 0, 7)]
    public void HungerDropsFasterInWinterAndWithoutHygiene(int season, int mp, int period)
    {
        seasons.currentSeason = season;
        health.currentMP = mp;
        health.pauseHP = 0;
        health.pauseMP = 0;
        Wait(period - 1);
        Assert.Equal(170, health.currentHP);
        Wait(1);
        Assert.Equal(169, health.currentHP);
        // MP falls by one every 12 frames: with a period of 35 and MP at 100 it ends at 98, and
        // from 0 it stays at 0.
        Assert.Equal(Math.Max(mp - period / 12, 0), health.currentMP);
    }
}
