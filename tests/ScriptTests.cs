using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void ColourButtonTurnsGreenThenRed()
    {
        var button = new Change_Color { new1 = new Image() };
        button.colorchange();
        Assert.Equal(Color.green, button.new1.color);
        button.colorchange();
        Assert.Equal(Color.red, button.new1.color);
    }
}
