/*
 * Drives the level through Play and checks walking and jumping, the dark start, the first
 * sighting, the enemy's chase and catch, and both exits. Each test first calls Play.Level, which
 * clears the shared static scene and the loaded scene name, so it starts from the same layout
 * whatever ran before. Frames then sets the input and runs fixed 0.02 s frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, since the scene is shared.
public class LevelTests
{
    static Transform Player => GameObject.FindWithTag("Player").transform;
    static Transform Enemy => GameObject.FindWithTag("Enemy").transform;
    static AudioSource Steps => Player.GetComponent<AudioSource>();

    [Fact]
    public void WalksAlongTheYawAndJumps()
    {
        Play.Level();
        Play.Frames(50, 0f, 1f, 90f);
        // 50 frames of 0.02 s is one second, so full forward input at yaw 90, which faces +x,
        // covers 2.5 units.
        Assert.Equal(2.5f, Player.position.x, 3);
        Assert.Equal(0f, Player.position.z, 3);
        Assert.Equal(Player.position + new Vector3(0f, 0.8f, 0f), Camera.main.transform.position);
        Play.Frames(10, 0f, 0f, 90f, 1f);
        Assert.True(Player.position.y > 1.5f);
        Play.Frames(30, 0f, 0f, 90f);
        // 30 frames after letting go of jump the player is back down, where Move clamps the centre
        // to y = 1.
        Assert.Equal(1f, Player.position.y);
    }

    [Fact]
    public void StaysDarkAndStillUntilTheFirstSighting()
    {
        Play.Level();
        // Yaw 180 faces away from the enemy at z = 20, so it is never seen.
        Play.Frames(50, 0f, 0f, 180f);
        Assert.Equal(new Vector3(0f, 1f, 20f), Enemy.position);
        Assert.Equal(LayerMask.GetMask("Targetting"), Camera.main.cullingMask);
        Assert.NotNull(GameObject.FindWithTag("instruction"));
    }

    [Fact]
    public void TheFirstSightingLightsTheLevelAndFreezesTheEnemy()
    {
        Play.Level();
        Play.Frames(10, 0f, 0f, 0f);
        Assert.Null(GameObject.FindWithTag("instruction"));
        // 0xFFFF has the lowest 16 layer bits set.
        Assert.Equal(0xFFFF, Camera.main.cullingMask);
        Assert.Equal(CameraClearFlags.Skybox, Camera.main.clearFlags);
        Assert.Equal(Color.green, Enemy.GetComponent<Renderer>().material.color);
        Assert.Equal(new Vector3(0f, 1f, 20f), Enemy.position);
        Assert.True(Steps.isPlaying && Steps.loop && Steps.mute);
    }

    [Fact]
    public void UnwatchedTheEnemyChasesAndCatches()
    {
        Play.Level();
        // One frame at yaw 0 faces the enemy and counts as the first sighting; turning to 180 then
        // leaves it unwatched.
        Play.Frames(1, 0f, 0f, 0f);
        Play.Frames(10, 0f, 0f, 180f);
        Assert.Equal(Color.red, Enemy.GetComponent<Renderer>().material.color);
        Assert.True(Enemy.position.z < 19f);
        // A yaw of 180 faces -z, back towards the player near the origin.
        Assert.Equal(180f, Enemy.eulerAngles.y, 3);
        Assert.False(Steps.mute);
        Play.Frames(200, 0f, 0f, 180f);
        Assert.Equal("Dead", SceneManager.loaded);
    }

    [Theory]
    [InlineData(-90f, "Level 2")]
    [InlineData(90f, "Happy Ending")]
    public void ReachingAnExitLoadsItsScene(float yaw, string scene)
    {
        Play.Level();
        // At 2.5 units a second, 400 frames cover the 20 units to either exit: -90 walks to Next
        // Level at x = -20, 90 to Exit at x = 20.
        Play.Frames(400, 0f, 1f, yaw);
        Assert.Equal(scene, SceneManager.loaded);
    }
}
