// One test a job of shared/JOBS.md, each through the example's scenes and the engine's frames,
// input given as lines as a player would type them.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every Play reloads boot, which replaces Engine.Objects, so each assertion reads the scene left
/// by the last Play. Engine and Input are static, so all tests share them.
/// </summary>
public class JobTests
{
    // Boot forwards on the first frame; Mouse1 on the title loads the game and does nothing there.
    const string ToGame = "\nMouse1\n";

    static void Play(string lines)
    {
        // TextWriter.Null drops the printed screens and the unknown-key lines.
        Game.Play(new StringReader(lines), TextWriter.Null);
    }

    static GameObject[] All(string name) => Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();

    /// <summary>
    /// Single needs exactly one active object of that name. For "aim", Get&lt;Transform&gt; finds
    /// the RectTransform that replaced its Transform.
    /// </summary>
    static T Get<T>(string name) where T : Component => (T)All(name).Single().GetComponent(typeof(T));

    [Fact]
    public void BootShowsTheTitleUntilAKeyIsHeld()
    {
        // Three frames with nothing held stay on the title. In the second run, A is held in the
        // third frame.
        Play("\n\n\n");
        Assert.Equal("startscreen", Engine.Scene);
        Play("\n\nA\n");
        Assert.Equal("TheGame", Engine.Scene);
    }

    [Fact]
    public void CameraSitsBetweenPlayerAndCursor()
    {
        // At 700 px the cursor lies 300 px, or 5 units, right of the screen centre. The camera is
        // expected at x 1.5 with its z of -10 kept.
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
        // An empty frame comes first, then W for one frame and ten free frames. The second run
        // presses W again in the air and expects the upward speed to have dropped.
        Play(ToGame + "\nW\n*10\n");
        float rising = Get<Rigidbody2D>("player").velocity.y;
        Assert.True(rising > 0);
        Play(ToGame + "\nW\n*10\nW\n");
        Assert.True(Get<Rigidbody2D>("player").velocity.y < rising);
    }

    [Fact]
    public void TakeCountsEachProngInReach()
    {
        // F with nothing in reach leaves X0. Thirty frames walking right and ten coasting bring a
        // collectable into reach, and each F is expected to take one.
        Play(ToGame + "F\n");
        Assert.Equal("X0", Get<Text>("counter").text);
        Play(ToGame + "D *30\n*10\nF\n");
        Assert.Equal("X1", Get<Text>("counter").text);
        Assert.Equal(2, All("collectable").Length);
        Play(ToGame + "D *30\n*10\nF\nD *8\n*10\nF\n");
        Assert.Equal("X2", Get<Text>("counter").text);
        Assert.Single(All("collectable"));
    }

    [Fact]
    public void AimTurnsFifteenDegreesAPress()
    {
        // The empty lines release the key, so each E and Q is a new press. Two E and one Q net
        // -15.
        Play(ToGame + "E\n\nE\n\nQ\n");
        Assert.Equal(-15f, Get<RectTransform>("aim").eulerAngles.z);
    }

    [Fact]
    public void ThrownProngSticksOnGroundAndFliesThroughTheRest()
    {
        Play(ToGame + "Space\n");
        Assert.Empty(All("prong(Clone)"));
        const string armed = "D *30\n*10\nF\nE\n";
        // (700, 150) is 5 units right of and 2.5 units below the screen centre. The throw is
        // expected to spend the prong, copy the aim's -15 and fly right and down.
        Play(ToGame + armed + "700,150 Space\n");
        Rigidbody2D thrown = Get<Rigidbody2D>("prong(Clone)");
        Assert.Equal("X0", Get<Text>("counter").text);
        Assert.Equal(-15f, thrown.transform.eulerAngles.z);
        Assert.True(thrown.velocity.x > 0 && thrown.velocity.y < 0);
        Assert.Empty(All("prong"));
        Play(ToGame + armed + "700,150 Space\n*30\n");
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Get<Rigidbody2D>("prong(Clone)").constraints);
        Assert.False(Get<BoxCollider2D>("prong(Clone)").isTrigger);
        Play(ToGame + armed + "100,300 Space\n*100\n");
        thrown = Get<Rigidbody2D>("prong(Clone)");
        Assert.True(thrown.transform.position.x < -7);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, thrown.constraints);
    }

    [Fact]
    public void HookSwingsOnItsRopeAndReelsIn()
    {
        Play(ToGame + "Mouse1\n700,300 Mouse0\n");
        Transform hook = Get<Transform>("hook(Clone)");
        Assert.Equal(-90f, hook.eulerAngles.z, 3);
        Assert.InRange(hook.position.x, 1f, 1.1f);
        Play(ToGame + "700,300 Mouse0 *3\n");
        Assert.False(Get<DistanceJoint2D>("hook(Clone)").enabled);
        Play(ToGame + "700,300 Mouse0 *3\n\n");
        Assert.True(Get<DistanceJoint2D>("hook(Clone)").enabled);
        LineRenderer line = Get<LineRenderer>("hook(Clone)");
        Assert.Equal(Get<Transform>("hook(Clone)").position.x, line.GetPosition(0).x);
        Assert.Equal(Get<Transform>("hand").position.x, line.GetPosition(1).x);
        Play(ToGame + "700,300 Mouse0 *3\n\nMouse0\n");
        Assert.Single(All("hook(Clone)"));
        Play(ToGame + "700,300 Mouse0\nMouse1 *5\n");
        Assert.Equal(4f, Get<DistanceJoint2D>("hook(Clone)").distance, 3);
        Play(ToGame + "700,300 Mouse0\nMouse1 *25\n");
        Assert.Empty(All("hook(Clone)"));
        Play(ToGame + "700,300 Mouse0\nMouse1 *25\nMouse0\n");
        Assert.Single(All("hook(Clone)"));
    }

    [Fact]
    public void DeathZoneRestartsTheGame()
    {
        // Sixty frames of A reach the death zone, and the player is expected back near the origin
        // in TheGame.
        Play(ToGame + "A *60\n");
        Assert.Equal("TheGame", Engine.Scene);
        Assert.True(Get<Transform>("player").position.x > -4);
    }
}
