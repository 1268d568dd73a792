using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MoneyTest
{
    [Fact]
    public void TheLabelShowsTheRandomStartingAmount()
    {
        GameObject canvas = new GameObject("money_canvas");
        canvas.transform.parent = new GameObject("UI").transform;
        new GameObject("money_text", typeof(Text)).transform.parent = canvas.transform;
        new GameObject("Player", typeof(money));

        Engine.Frame();

        Assert.Matches(@"^(3\d|4[0-4])\$$", GameObject.Find("/UI/money_canvas/money_text").GetComponent<Text>().text);
    }
}
