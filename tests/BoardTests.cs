/*
 * Plays the game through the host's text commands and checks the printed screen, the save and the
 * game's singletons. Two tests play levels by dragging lines: the first three with fixed drags,
 * and level 200 with lines that Bisector works out from the board. The other tests call the line
 * and mirror math of PositionCalculator, Controller and Piece directly, or start creator mode.
 * GameTest gives every test a fresh host start and save folder, and the tests run one at a time.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    [Fact]
    public void TheRightLineSolvesALevelAndSavesItAndAWrongOneChangesNothing()
    {
        EnterFirstLevel();
        // A line that reflects the piece beside the target: the copy fades and goes; so does nothing for a press
        // that does not move.
        Run("drag 13 13 13 19", "wait 0.5");
        // The piece sits at (14.5, 16.5), so the line x = 13 puts its copy at 2 · 13 − 14.5 =
        // 11.5; half a second in, that copy still shows an alpha below 1.
        Assert.Matches(@"QuarterCircle\(Clone\) <1blue> a=0\.\d+ flip=X \(11\.5, 16\.5\)", Screen());
        Run("wait 1", "drag 14.5 16.5 14.5 16.5", "wait 0.5");
        // One match left means the fading copy is gone and the press made none; nothing is found
        // and no level is saved.
        Assert.Single(Regex.Matches(Screen(), @"QuarterCircle\(Clone\) <1blue>"));
        Assert.Equal(0, ResultSprite.getFoundedCount());
        Assert.Equal(0, DataManager.instance.getMaxLevel());

        Run("drag 16 13 16 19", "wait 0.5");
        // x = 16 reflects 14.5 onto 17.5, and this copy stays at full alpha; the save then records
        // level 1 with a score of 12.
        Assert.Contains("QuarterCircle(Clone) <1blue> flip=X (17.5, 16.5)", Screen());
        Assert.Equal((1, 12), (SaveAndLoad.Load().MaxLevel, SaveAndLoad.Load().Score));
        Run("wait 4");
        Assert.Contains("LevelText \"#2\"", Screen());
        Assert.Contains("DoubleQuarterCircle(Clone) <2blue> (16.5, 16.5)", Screen());
        Assert.DoesNotContain("<1blue>", Screen());

        Run("drag 19 15 13 15", "wait 4.5", "drag 15 15 18 18", "wait 4.5");
        Assert.Contains("LevelText \"#4\"", Screen());
        Assert.Equal((3, 36), (SaveAndLoad.Load().MaxLevel, SaveAndLoad.Load().Score));
    }

    [Fact]
    public void TheLastLevelEndsWithTheLastStory()
    {
        EnterFirstLevel();
        DataManager.instance.SaveLevel(199);
        GameManager.instance.levelcontroller.OpenChoosenLevel(200);
        Run("wait 3");
        var board = BoardManager.instance;
        // Draws at most ten lines, half a second apart, until every target is found; each line is
        // the first drawable bisector over every unfound target and every mirrorable piece, and
        // First throws if there is none.
        for (int lines = 0; lines < 10 && ResultSprite.getFoundedCount() < board.resultGameObjects.Count; lines++)
            Run((from t in board.resultGameObjects where !t.GetComponent<ResultSprite>().IsFounded
                 from p in board.getmirrorableGameObjects() select Bisector(p, t)).First(line => line != null), "wait 0.5");
        Run("wait 3");
        Assert.Contains("FinalStory", Screen());
        Assert.Contains("StoryText \"" + StaticInfos.HistoryStrings[20].Substring(0, 20), Screen());
        Assert.Equal(200, DataManager.instance.getMaxLevel());
    }

    // The drag that reflects a piece onto a target of its shape: their perpendicular bisector, when the player can draw
    // it (straight on whole numbers, or at 45 degrees), long enough for its square to hold the piece; else null.
    static string Bisector(GameObject piece, GameObject target)
    {
        // d runs from the piece to the target and m is their midpoint. A vertical gap needs a
        // horizontal bisector on a whole-number y, a horizontal gap a vertical one on a
        // whole-number x, and any other gap must be exactly diagonal.
        Vector2 d = target.transform.position - piece.transform.position, m = (Vector2)(target.transform.position + piece.transform.position) / 2;
        bool straight = d.x == 0 && m.y % 1 == 0 || d.y == 0 && m.x % 1 == 0;
        if (piece.GetComponent<MirrorSprite>().Imageid != target.GetComponent<MirrorSprite>().Imageid || !straight && Mathf.Abs(d.x) != Mathf.Abs(d.y)) return null;
        float n = Mathf.Max(Mathf.Abs(d.x), Mathf.Abs(d.y));
        // u is at right angles to d, and its larger component is ceil(n / 2 + 1). Pieces at (14.5,
        // 13.5) and (14.5, 16.5) give d = (0, 3), m = (14.5, 15), n = 3 and u = (−3, 0); flooring
        // the ends (17.5, 15) and (11.5, 15) gives "drag 17 15 11 15".
        Vector2 u = new Vector2(-d.y, d.x) / n * Mathf.Ceil(n / 2 + 1);
        return "drag " + string.Join(" ", new[] { m - u, m + u }.Select(v => straight ? new Vector2(Mathf.Floor(v.x), Mathf.Floor(v.y)) : v)
            .Select(v => v.x.ToString(CultureInfo.InvariantCulture) + " " + v.y.ToString(CultureInfo.InvariantCulture)));
    }

    [Fact]
    public void MirrorsAreExactOnTheGridAndTheSquareLiesOnThePointsSide()
    {
        // The first check's line runs from (13, 21) to (20, 14), which is x + y = 34. Across it
        // (x, y) goes to (34 − y, 34 − x), so (20.5, 13) must land exactly on (21, 13.5).
        var calc = PositionCalculator.Instance;
        // Levels 1-3 reflect across straight and 45 degree lines; this one rounds off in plain float arithmetic.
        Assert.Equal((21f, 13.5f), P(calc.CalculateMirrorPosition(new Vector2(13, 21), new Vector2(20, 14), new Vector2(20.5f, 13f))));

        foreach (var (start, last) in new[] { (new Vector2(16, 13), new Vector2(16, 19)), (new Vector2(19, 15), new Vector2(13, 15)), (new Vector2(15, 15), new Vector2(18, 18)) })
        {
            // across is the line turned a quarter and halved, so middle ± across lie half a line
            // length to either side. For (16, 13)–(16, 19) that is (3, 0), with points (19, 16)
            // and (13, 16); the outside points are (25, 16) and (17.5, 20.5).
            Vector2 middle = (start + last) / 2, across = new Vector2(last.y - start.y, start.x - last.x) / 2;
            foreach (var point in new[] { middle + across, middle - across })
            {
                int side = calc.IsRightSide(start, last, point) >= 0 ? 1 : -1;
                Assert.True(calc.PointInRectangle(point, calc.CalcRectangle(start, last, side)));
                Assert.False(calc.PointInRectangle(point, calc.CalcRectangle(start, last, -side)));
            }
            // Beyond the square's far side, and past the line's end.
            foreach (var point in new[] { middle + 3 * across, last + (last - start) / 4 + across / 2 })
                Assert.False(calc.PointInRectangle(point, calc.CalcRectangle(start, last, 1)) || calc.PointInRectangle(point, calc.CalcRectangle(start, last, -1)));
        }
        // A piece made with the full constructor has its corners: a line above it flips it on Y.
        var piece = new Piece(new Vector2(15.5f, 15.5f), false, false, false, false, Quaternion.identity, 1).mirrorOnePiece(new Vector2(15.5f, 18));
        Assert.Equal((15.5f, 20.5f, false, true), (piece.Position.x, piece.Position.y, piece.TFlipX, piece.TFlipY));
    }

    static (float, float) P(Vector3 v) => (v.x, v.y);

    [Fact]
    public void ALineSnapsToTheGridAndToEightDirections()
    {
        var controller = new GameObject("Controller").AddComponent<Controller>();
        // Values past a half round away from zero, but 2.5 and −2.5 round toward it.
        Assert.Equal(new[] { 3f, 2f, -2f, -3f }, new[] { 2.6f, 2.5f, -2.5f, -2.6f }.Select(controller.MyRound));
        // Each vector snaps to one of eight directions: (4, −3) becomes the diagonal (4, −4) at
        // the larger component's length, and (4, 1) becomes the axis (4, 0).
        Assert.Equal((4f, -4f), P(controller.SteepClosest(new Vector3(4, -3))));
        Assert.Equal((4f, 0f), P(controller.SteepClosest(new Vector3(4, 1))));
        Assert.Equal((-3f, 3f), P(controller.SteepClosest(new Vector3(-2, 3))));
        Assert.Equal((0f, -3f), P(controller.SteepClosest(new Vector3(1, -3))));
        // (3.1, 7.9) lies near a grid point and snaps to (3, 8); (3.4, 7.6) lies nearer a cell
        // centre and snaps to (3.5, 7.5).
        Assert.Equal((3f, 8f), P(controller.DetermineFirstTouchPosition(3.1f, 7.9f, 90)));
        Assert.Equal((3.5f, 7.5f), P(controller.DetermineFirstTouchPosition(3.4f, 7.6f, 90)));
        Assert.Equal((-1f, -2f), P(controller.DetermineFirstTouchPosition(-0.9f, -2.1f, 90)));    // fractions of negative points
    }

    [Fact]
    public void CreatorModeKeepsEveryCopy()
    {
        Host.Start(Scenes.Creator);
        Run("drag 14 15 20 15", "wait 2");
        var kept = BoardManager.instance.getmirrorableGameObjects();
        // Two pieces plus their two copies. Across y = 15, y maps to 30 − y, so the copies at 13.5
        // and 12.5 come from pieces at 16.5 and 17.5.
        Assert.Equal(4, kept.Count);
        Assert.All(kept, g => Assert.NotNull(g.GetComponent<ForLevelCreaterMirrorableSprite>()));
        Assert.Equal(new[] { (16.5f, 13.5f), (17.5f, 12.5f) }, kept.Skip(2).Select(g => P(g.transform.position)).OrderBy(p => p));
        Run("drag 12 11 12 19", "wait 2");    // the copies are mirrored too
        Assert.Equal(8, BoardManager.instance.getmirrorableGameObjects().Count);
    }
}
