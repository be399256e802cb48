/*
 * Drives the game through GameTest's Run and Screen commands to check tutorial and hint guides.
 * The first test follows the guides from level 1 to level 5. There it spends the one saved hint,
 * and the empty hint button then opens the shop. The second test checks that each hint guide is a
 * straight line between whole-number points that finds a new target, and that no guide appears
 * when nothing can be found. FollowGuide replays any guide: Guide samples the moving circle frame
 * by frame and returns its two farthest points, and Drag swipes between them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class HintTests : GameTest
{
    [Fact]
    public void TutorialGuidesLeadToLevelFiveWhereTheLitHintButtonSpendsAHintThenOpensTheShop()
    {
        EnterFirstLevel();
        Assert.Contains("TutorialText \"Swipe along the guide", Screen());
        var guide = Object.FindObjectOfType<MovingCircleForTutorial>();
        Run("drag 15 13 15 19", "wait 1");    // the copy misses: the fixed guide is shown anew
        Assert.False(guide);
        // The swipe on column 15 misses, and the guide shown again runs from (16, 13) to (16, 19);
        // Assert.Single also rules out a duplicate line.
        Assert.Single(Screen().Split('\n'), l => l.Contains("TutorialLine(Clone) line (16, 13)-(16, 19)"));
        // Each pass checks the level, then FollowGuide solves it and waits into the next, so four
        // passes end on level 5.
        for (int level = 1; level <= 4; level++)    // fixed guides on 1-2, found ones on 3-4
        {
            Assert.Equal(level, Level());
            string screen = Screen();
            // Levels 1 to 3 show both the hint button and the tutorial line, and level 4 shows
            // neither, yet level 4 still has a moving guide for FollowGuide.
            Assert.Equal(level != 4, screen.Contains("HintButton"));
            Assert.Equal(level != 4, screen.Contains("TutorialLine"));    // the core guides' look
            FollowGuide();
        }
        Assert.Equal(5, Level());
        Host.Start();    // a later start, not signed in: the saved hint is shown
        Run("wait 1", "click LevelButton", "wait 5");
        // Right after the level opens, the button is unlit at alpha 0.7 with the one saved hint;
        // five seconds later it lights.
        Assert.Contains("HintButton* <HintOff> a=0.7 [HintIcon <Bulb> | HintCount \"1\"]", Screen());
        Run("wait 5");
        Assert.Contains("HintButton* <HintOn>", Screen());
        Run("click HintButton");
        // The lit click spent the only hint, 1 to 0, and its guide still solves the level.
        Assert.Equal(0, DataManager.instance.Pgameinfo.Hint);
        FollowGuide();
        Assert.Equal(6, Level());
        Assert.Contains("HintButton* <HintOff>", Screen());    // after a lit one
        // With no hint left, the unlit button opens the shop instead of a guide.
        Run("click HintButton");
        Assert.Contains("Stuck? Get more hints!", Screen());
    }

    [Fact]
    public void HintGuidesAreStraightWholeLinesThatEachFindATargetAndNoneIsShownWithoutOne()
    {
        EnterFirstLevel();
        // Only one hint is left, so just one guide is followed on this two-target level.
        GameManager.instance.levelcontroller.OpenChoosenLevel(11);    // two targets, one hint
        Run("wait 3", "click HintButton");
        FollowGuide();
        Assert.Contains("HintButton* <HintOff> a=0.7 [HintIcon <Bulb> | HintCount \"\"]", Screen());    // none left
        DataManager.instance.InfiniteHint();
        foreach (int level in new[] { 33, 35 })    // three targets each; lines in all four directions
        {
            GameManager.instance.levelcontroller.OpenChoosenLevel(level);
            Run("wait 3");
            var targets = BoardManager.instance.resultGameObjects;
            for (int found = 0; found < targets.Count; found = targets.Count(Found))
            {
                Run("click HintButton");
                var (a, b) = Guide();
                Vector2 d = b - a;
                // The XOR accepts lines where exactly one of dx and dy is zero; the second part
                // accepts 45-degree diagonals. For example, (2, 3)-(5, 6) passes and (2, 3)-(5, 5)
                // fails, and a zero-length line fails both.
                Assert.True(d.x == 0 ^ d.y == 0 || d.x != 0 && Mathf.Abs(d.x) == Mathf.Abs(d.y), $"level {level}: {a}-{b}");
                Assert.Equal(new Vector2(Mathf.Round(a.x), Mathf.Round(a.y)), a);
                Assert.Equal(new Vector2(Mathf.Round(b.x), Mathf.Round(b.y)), b);
                Drag(a, b);
                Run("wait 0.5");
                Assert.True(targets.Count(Found) > found, $"level {level}: {a}-{b} found nothing");
            }
            Resolvent.instance.Try(false);    // every target found
            Run("wait 5");
            Assert.Null(Object.FindObjectOfType<MovingCircleForTutorial>());
        }
        // Changing each target's image id leaves no piece matching them, as the comment on the
        // next line relies on.
        foreach (var target in BoardManager.instance.resultGameObjects) target.GetComponent<MirrorSprite>().Imageid = 0;
        Run("click HintButton", "wait 1");    // no piece has the targets' shape
        Assert.Null(Object.FindObjectOfType<MovingCircleForTutorial>());
        Assert.Equal(0, DataManager.instance.Pgameinfo.Hint);    // infinite hints spend none
    }

    [Fact]
    public void CoreTutorialLevelsAreOneToThreeAndTheOtherTutorialLevelsFourAndNineteen()
    {
        Launch();
        // Range(0, 202) tests every level number from 0 to 201 against each predicate.
        var levels = Enumerable.Range(0, 202);
        Assert.Equal(new[] { 1, 2, 3 }, levels.Where(TutorialManager.instance.isItCoreTutorialMode));
        Assert.Equal(new[] { 4, 19 }, levels.Where(TutorialManager.instance.isItTutorialMode));
    }

    static int Level() => GameManager.instance.levelcontroller.GetCurrentLevel();

    static bool Found(GameObject target) => target.GetComponent<ResultSprite>().IsFounded;

    /// <summary>
    /// InvariantCulture keeps the decimal point, so a value such as 16.5 is not written as 16,5
    /// under cultures like tr-TR.
    /// </summary>
    void Drag(Vector2 a, Vector2 b) => Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", a.x, a.y, b.x, b.y));

    void FollowGuide()
    {
        var (a, b) = Guide();
        Drag(a, b);
        Run("wait 5");    // the found copy, the level's end and the next level's start
    }

    // The guide's end points: the two points farthest apart that the moving guide passes over one round (2 s).
    static (Vector2, Vector2) Guide()
    {
        var points = new List<Vector2>();
        // Each Host.Step advances a frame; frames without a circle add no point, and if there are
        // no points at all, LastOrDefault gives two zero vectors.
        for (int i = 0; i < 66; i++)
        {
            Host.Step();
            var circle = Object.FindObjectOfType<MovingCircleForTutorial>();
            if (circle) points.Add(circle.transform.position);
        }
        // Pairs every point with every point and sorts the pairs by squared distance, which orders
        // them the same as distance without a square root; the last pair is the farthest apart.
        return points.SelectMany(a => points.Select(b => (a, b))).OrderBy(p => (p.a - p.b).sqrMagnitude).LastOrDefault();
    }
}
