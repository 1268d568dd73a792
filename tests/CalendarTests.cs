/*
 * Checks the calendar through the day and year labels and the money it moves: the day turns 61
 * frames after SetDate, a month's money lands one frame after the new month appears, and November
 * and April switch the season.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CalendarTests : GameTest
{
    static string day => Get<Text>("/UI/day_canvas/day_text").text;

    [Fact]
    public void MonthsPayTheIncomeLessTheRentAndJanuaryRaisesIt()
    {
        SetDate(6, 30);
        money.moneyAmount = 0;
        Wait(60);
        Assert.Equal("June 30", day);
        Wait(1);
        Assert.Equal("July 1", day);
        Assert.Equal(0, money.moneyAmount);
        Wait(1);
        // 210 is the month's income less the rent, paid on the frame after July 1 appears.
        Assert.Equal(210, money.moneyAmount);

        SetDate(12, 31);
        Wait(62);
        Assert.Equal("January 1", day);
        Assert.Equal("Year 2", Get<Text>("/UI/day_canvas/year_text").text);
        // 420 = 210 + 210: the January payment equals July's, and the rent reads 355 afterwards.
        Assert.Equal(420, money.moneyAmount);
        Assert.Equal(355, time.monthlyCost);
        Assert.EndsWith(": 355 $", Get<Text>("/UI/gameinfo_canvas/text").text);
    }

    [Fact]
    public void MonthsHaveTheirLengths()
    {
        SetDate(2, 28);
        Wait(61);
        Assert.Equal("March 1", day);
        SetDate(4, 30);
        Wait(61);
        Assert.Equal("May 1", day);
        SetDate(5, 30);
        Wait(61);
        // May 30 turns to May 31 and not June 1, so May has 31 days, while February ends on the
        // 28th.
        Assert.Equal("May 31", day);
    }

    [Fact]
    public void NovemberBringsWinterAndAprilSummer()
    {
        seasons look = player.GetComponent<seasons>();
        SetDate(10, 31);
        Wait(62);
        Assert.Equal(2, seasons.currentSeason);
        Assert.Same(look.spr_layer1_winter, Get<SpriteRenderer>("/layer1").sprite);
        Assert.Same(look.spr_layer3_winter, Get<SpriteRenderer>("/layer3").sprite);
        Assert.Same(look.tree_winter, Get<SpriteRenderer>("/tree3").sprite);
        Assert.Same(look.house_left_winter, Get<SpriteRenderer>("/house_left").sprite);
        Assert.Contains("sound: sfx_pop", Heard);

        SetDate(3, 31);
        Wait(62);
        Assert.Equal(1, seasons.currentSeason);
        Assert.Same(look.tree_summer, Get<SpriteRenderer>("/tree1").sprite);
    }

    [Fact]
    public void MoneyStartsAtRandomAndTheLabelShowsNoDebt()
    {
        Assert.InRange(money.moneyAmount, 30, 44);
        Assert.Equal(money.moneyAmount + "$", Get<Text>("/UI/money_canvas/money_text").text);

        money.moneyAmount = -5;
        Wait(1);
        // A balance of -5 is labelled 0$ one frame later.
        Assert.Equal("0$", Get<Text>("/UI/money_canvas/money_text").text);
    }
}
