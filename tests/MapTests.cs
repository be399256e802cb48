/*
 * Tests the group map: the story a new group shows, the return to the map after the tenth level,
 * opening already-opened groups straight onto a level, and the file the layout tool writes. Story
 * builds the expected screen text from the first 20 characters of a story string. AnyStory is a
 * regex that matches any non-empty StoryText, so DoesNotMatch proves that no story is on screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    /// <summary>
    /// Substring(0, 20) throws if the story string is shorter than 20 characters.
    /// </summary>
    static string Story(int i) => "StoryText \"" + StaticInfos.HistoryStrings[i].Substring(0, 20);
    /// <summary>
    /// The character class rejects a quote, so an empty StoryText "" does not match.
    /// </summary>
    const string AnyStory = "StoryText \"[^\"]";

    [Fact]
    public void ANewGroupShowsItsStoryAndATapClosesTheMapOntoItsFirstLevel()
    {
        Launch();
        Run("click LevelButton", "wait 1");
        Assert.Contains(Story(0), Screen());
        // The tap dismisses the story; the board then has no Range text and no story, shows level
        // #1, and has its first quarter circle at (14.5, 16.5).
        Run("tap 16 15", "wait 3");
        string board = Screen();
        Assert.DoesNotContain("Range \"", board);
        Assert.DoesNotMatch(AnyStory, board);
        Assert.Contains("LevelText \"#1\"", board);
        Assert.Contains("QuarterCircle(Clone) <1blue> (14.5, 16.5)", board);
    }

    [Fact]
    public void TheTenthLevelReopensTheMapWithTheNextGroupOpenAndOpenedGroupsOpenALevelDirectly()
    {
        EnterFirstLevel();
        // Saving level 9 as reached lets level 10 open, and the drag solves it, which sends the
        // game back to the map.
        DataManager.instance.SaveLevel(9);
        GameManager.instance.levelcontroller.OpenChoosenLevel(10);
        Run("wait 3", "drag 18 16 18 21", "wait 4");
        string map = Screen();
        Assert.Contains("GalaxyName \"" + StaticInfos.universenames[1] + "\"", map);
        // FindObjectsOfTypeAll also returns inactive objects, so only active ones are kept; the
        // highlight must sit on the second active circle in that list.
        var circles = Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.name == "Circle(Clone)" && g.activeInHierarchy).ToList();
        var highlight = Resources.FindObjectsOfTypeAll<GameObject>().Single(g => g.name == "Highlight(Clone)" && g.activeInHierarchy);
        Assert.Equal(circles[1].transform.position, highlight.transform.position);

        Run("click LevelButton 2", "wait 1");
        Assert.Contains(Story(1), Screen());
        Run("tap 16 15", "wait 3");
        Assert.Contains("LevelText \"#11\"", Screen());

        // With 12 saved, the first group opens on #1, and the second opens on #13, the level after
        // the saved maximum.
        DataManager.instance.SaveLevel(12);
        foreach (var (circle, level) in new[] { ("LevelButton", "#1"), ("LevelButton 2", "#13") })
        {
            Host.Start();
            Run("wait 1", "click " + circle, "wait 1");
            string board = Screen();
            Assert.DoesNotMatch(AnyStory, board);
            Assert.DoesNotContain("Range \"", board);
            Assert.Contains("LevelText \"" + level + "\"", board);
        }
    }

    [Fact]
    public void TheLayoutToolWritesAPlaceForEachOfTheTwentyGroups()
    {
        // GAME_DATA_PATH is pointed at a folder under saveFolder and restored in finally, even if
        // an assertion fails.
        string data = Path.Combine(saveFolder, "data");
        Directory.CreateDirectory(Path.Combine(data, "Resources"));
        string dataPath = System.Environment.GetEnvironmentVariable("GAME_DATA_PATH");
        System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
        try
        {
            Host.Start(Scenes.LayoutTool);
            Run("wait 0.1");
            var layout = JsonUtility.FromJson<ScreenPositions>(File.ReadAllText(Path.Combine(data, "Resources", "screenpositions.json"))).positionslist[0];
            // What LineManager reads for each group: its line start, circle, line end and particle direction.
            var groups = Enumerable.Range(1, 198).Where(i => layout.getlinepositions_start(i) != new Vector3(-7, -7, -7))
                .Select(i => (layout.getcirclepositions(i), layout.getlinepositions_end(i), layout.getparticlerelativepositions(i))).ToList();
            Assert.Equal(20, groups.Distinct().Count());
        }
        finally { System.Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath); }
    }
}
