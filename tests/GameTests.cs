using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, as the engine's state is static; the tests call the callbacks as the engine does.
public class GameTests
{
    /// <summary>
    /// Resets the shared statics so that objects, prefs or a scene request left by one test don't
    /// leak into another. The mouse is put at screen pixel (960, 540), which the example's mapping
    /// (x / 1920 * 17.7, y / 1080 * 10) turns into world point (8.85, 5).
    /// </summary>
    public GameTests()
    {
        GameObject.live.Clear();
        PlayerPrefs.DeleteAll();
        SceneManager.pending = null;
        Input.mousePosition = new Vector3(960, 540, 0);
    }

    /// <summary>
    /// Rigidbody2D comes first in the list, so GetComponent&lt;Rigidbody2D&gt; finds it and the
    /// script beside it can use it.
    /// </summary>
    static GameObject Piece(string name, System.Type script = null) => new GameObject(name, typeof(Rigidbody2D), script ?? typeof(Main));

    /// <summary>
    /// Delivers the contact to one side only; a test that wants both sides told must call it twice,
    /// swapping the objects.
    /// </summary>
    static void Hit(GameObject a, GameObject b) => a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });

    /// <summary>
    /// Runs FixedUpdate on this one object only; unlike the example's Step, it starts no new
    /// objects and reports nothing.
    /// </summary>
    static void Steps(GameObject g, int n)
    {
        for (int i = 0; i < n; i++) g.SendMessage("FixedUpdate");
    }

    [Fact]
    public void DraggedPieceFollowsCursorThenSlowsToAStop()
    {
        var piece = Piece("Capsule");
        var body = piece.GetComponent<Rigidbody2D>();
        piece.GetComponent<Main>().startGravity = 3;
        piece.SendMessage("Start");
        Assert.Equal(3, body.gravityScale);
        piece.SendMessage("OnMouseDown");
        Assert.Equal(0, body.gravityScale);
        // The cursor is at (8.85, 5); a step closes 0.1 of the gap, moving on the next.
        Steps(piece, 2);
        Assert.Equal("(0.89, 0.5, 0)", piece.transform.position.ToString());
        piece.SendMessage("OnMouseUp");
        Assert.Equal(1, body.gravityScale);
        Steps(piece, 2);
        // After two steps x is 0.885. The next step closes 0.1 of the remaining gap of 8.85 -
        // 0.885 = 7.965, which gives 0.7965, and the expected x scales that by 1.98.
        Assert.Equal(0.885 + 0.7965 * 1.98, piece.transform.position.x, 3);
        Steps(piece, 300);
        var stop = piece.transform.position.x;
        Steps(piece, 1);
        Assert.Equal(stop, piece.transform.position.x);
    }

    [Fact]
    public void CursorOutsidePlayAreaEndsDrag()
    {
        foreach (var script in new[] { typeof(Main), typeof(Levels) })
        {
            var g = Piece("Square", script);
            g.SendMessage("OnMouseDown");
            // Pixel y 0 is world y 0, which lies outside the area where a drag continues.
            Input.mousePosition = new Vector3(960, 0, 0);
            Steps(g, 2);
            Assert.Equal(1, g.GetComponent<Rigidbody2D>().gravityScale);
            // The piece starts at the origin, because Transform.position defaults to zero, so an x
            // of 0 shows it never moved.
            Assert.Equal(0, g.transform.position.x);
        }
    }

    [Fact]
    public void DraggedCapsuleMergesWithSquareAtCursor()
    {
        var capsule = Piece("Capsule");
        capsule.GetComponent<Main>().results = new[] { new GameObject("Merged") };
        var square = Piece("Square");
        capsule.SendMessage("OnMouseDown");
        Steps(capsule, 1);
        Hit(capsule, square);
        Hit(square, capsule);
        Assert.Null(GameObject.Find("Capsule"));
        Assert.Null(GameObject.Find("Square"));
        // The merged copy appears at the cursor point, not at either piece's position.
        Assert.Equal("(8.85, 5, 0)", GameObject.Find("Merged(Clone)").transform.position.ToString());
    }

    [Fact]
    public void OnlyADraggedPieceOfAPairMerges()
    {
        var plane = Piece("Plane");
        plane.GetComponent<Main>().results = new[] { new GameObject("Result") };
        var ice = Piece("Ice(Clone)");
        // This first hit comes before the drag, so it must merge nothing.
        Hit(plane, ice);
        plane.SendMessage("OnMouseDown");
        Hit(plane, Piece("Square"));
        Assert.Null(GameObject.Find("Result(Clone)"));
        Hit(plane, ice);
        Assert.Null(GameObject.Find("Ice(Clone)"));
        Assert.NotNull(GameObject.Find("Result(Clone)"));
    }

    [Fact]
    public void EntryDraggedIntoCornerLoadsItsLevel()
    {
        var entry = Piece("Level 2", typeof(Levels));
        entry.SendMessage("Start");
        entry.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(1800, 1000, 0);
        // Forty steps carry the entry from the origin toward world point (16.59, 9.26), into the
        // corner.
        Steps(entry, 40);
        Assert.Equal(2, SceneManager.pending);
    }

    [Fact]
    public void CornerRunsTheActionOfTheEntrysName()
    {
        foreach (var name in new[] { "Other", "Level 1", "Escape" })
        {
            var entry = Piece(name, typeof(Levels));
            entry.transform.position = new Vector3(15, 8, 0);
            Steps(entry, 1);
            if (name == "Other") Assert.Null(SceneManager.pending);
            Assert.Equal(name == "Escape", Application.quitting);
        }
        // Pending still holds 1 from "Level 1", because "Escape" quits instead of asking for a
        // scene.
        Assert.Equal(1, SceneManager.pending);
    }

    [Fact]
    public void HitEntryFallsUnlessDragged()
    {
        var released = Piece("Level 1", typeof(Levels));
        var dragged = Piece("Level 2", typeof(Levels));
        released.SendMessage("Start");
        dragged.SendMessage("Start");
        Assert.Equal(0, released.GetComponent<Rigidbody2D>().gravityScale);
        dragged.SendMessage("OnMouseDown");
        Hit(released, dragged);
        Hit(dragged, released);
        Assert.Equal(1, released.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(0, dragged.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void FridgeSpawnsIceAtItsPointEachCall()
    {
        var fridge = new GameObject("Fridge", typeof(Level1Fridge)).GetComponent<Level1Fridge>();
        fridge.ice = Piece("Ice");
        // Each call clones the ice prefab, so two calls must leave two copies at the same point.
        fridge.fridge();
        fridge.fridge();
        Assert.Equal(new[] { "(6, 3, 0)", "(6, 3, 0)" },
            GameObject.live.Where(g => g.name == "Ice(Clone)").Select(g => g.transform.position.ToString()));
    }

    [Fact]
    public void MenuButtonLoadsTheMenu()
    {
        new GameObject("Menu", typeof(Menu)).GetComponent<Menu>().Menus();
        Assert.Equal(0, SceneManager.pending);
    }

    [Fact]
    public void ResultFinishesLevel1AndReturnsToMenuAfterItsTimer()
    {
        var result = new GameObject("Result", typeof(ResultSpawn));
        result.GetComponent<ResultSpawn>().text = new GameObject("Text");
        result.SendMessage("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("1LevelComplete"));
        Assert.Equal("(8.5, 3.7, 0)", GameObject.Find("Text(Clone)").transform.position.ToString());
        // Float sums of 0.2 pass 50 on the 250th step.
        Steps(result, 249);
        Assert.Null(SceneManager.pending);
        Steps(result, 1);
        Assert.Equal(0, SceneManager.pending);
    }

    [Fact]
    public void ArrowShowsUntilLevel1IsFinished()
    {
        var arrow = new GameObject("Arrow", typeof(Arrow));
        arrow.SendMessage("Start");
        Assert.Equal(0.4f, arrow.transform.localScale.x);
        PlayerPrefs.SetInt("1LevelComplete", 1);
        // Start reads the saved pref again on each call, so the scale follows the newest value.
        arrow.SendMessage("Start");
        Assert.Equal(0, arrow.transform.localScale.x);
    }
}
