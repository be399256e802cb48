/*
 * A first start asks for consent, then shows the Milky Way map with its 20 group circles and
 * highlight and writes the save; a later start skips the consent screen and goes straight to the
 * map.
 */
using System.Linq;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartAsksConsentThenShowsTheMapAndLaterStartsSkipIt()
    {
        Host.Start();
        Assert.Contains("YesButton", Screen());
        Run("click Yes", "click Continue", "wait 1");
        string map = Screen();
        Assert.Equal(20, map.Split('\n').Count(l => l.Contains("Circle(Clone)")));
        Assert.Contains("GalaxyName \"Milky Way\"", map);
        Assert.Contains("Highlight", map);
        Assert.True(System.IO.File.Exists(saveFolder + SaveAndLoad.path));

        Host.Start();
        Host.Step(2);
        Assert.DoesNotContain("YesButton", Screen());
        Assert.Contains("Circle(Clone)", Screen());
    }
}
