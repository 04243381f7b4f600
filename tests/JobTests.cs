// One test a job of shared/JOBS.md, each through the example's scenes and the engine's frames,
// input given as lines as a player would type them.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    // Boot forwards on the first frame; Mouse1 on the title loads the game and does nothing there.
    const string ToGame = "\nMouse1\n";

    static void Play(string lines)
    {
        Game.Play(new StringReader(lines), TextWriter.Null);
    }

    static GameObject[] All(string name) => Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();

    static T Get<T>(string name) where T : Component => (T)All(name).Single().GetComponent(typeof(T));

    [Fact]
    public void BootShowsTheTitleUntilAKeyIsHeld()
    {
        Play("\n\n\n");
        Assert.Equal("startscreen", Engine.Scene);
        Play("\n\nA\n");
        Assert.Equal("TheGame", Engine.Scene);
    }

    [Fact]
    public void CameraSitsBetweenPlayerAndCursor()
    {
        Play("700,300" + ToGame + "\n");
        Vector3 camera = All("camera").Single().transform.position;
        Assert.Equal(1.5f, camera.x, 3);
        Assert.Equal(-10f, camera.z);
    }

    [Fact]
    public void RunFacesTheWayItRunsAndIdlesWhenSlow()
    {
        Play(ToGame + "D *10\n");
        Assert.True(Get<Rigidbody2D>("player").velocity.x > 1);
        Assert.Equal("running", Get<Animation>("sprite").playing);
        Assert.Equal(0.2f, Get<Transform>("sprite").localScale.x);
        Play(ToGame + "D *10\nA *20\n");
        Assert.Equal(-0.2f, Get<Transform>("sprite").localScale.x);
        Play(ToGame + "D *10\nA *20\n*20\n");
        Assert.Equal("idle", Get<Animation>("sprite").playing);
    }

    [Fact]
    public void JumpOnlyFromTheFloor()
    {
        Play(ToGame + "\nW\n*10\n");
        float rising = Get<Rigidbody2D>("player").velocity.y;
        Assert.True(rising > 0);
        Play(ToGame + "\nW\n*10\nW\n");
        Assert.True(Get<Rigidbody2D>("player").velocity.y < rising);
    }

    [Fact]
    public void DeathZoneRestartsTheGame()
    {
        Play(ToGame + "A *60\n");
        Assert.Equal("TheGame", Engine.Scene);
        Assert.True(Get<Transform>("player").position.x > -4);
    }
}
