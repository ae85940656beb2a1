/*
 * Runs the example scene under xUnit: the constructor resets the static scene and quit flag, then
 * rebuilds through Game.Build and keeps the zombie it returns as the original to clone. Each test
 * places clones with Spawn, drives frames with the same lines the console loop reads, and reads
 * results back from the clones' components and the shared scene list.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game;

public class GameTests
{
    readonly GameObject prefab;

    public GameTests()
    {
        Engine.scene.Clear();
        Application.quit = false;
        prefab = Build();
    }

    /// <summary>
    /// Clones the prefab at ground level, x and z as given, and returns its Target for checking.
    /// </summary>
    Target Spawn(float x, float z) => Component.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.Identity).GetComponent<Target>();

    [Fact]
    public void ShotsKillTheZombieAheadOnce()
    {
        var first = Spawn(0, 15);
        var behind = Spawn(0, 18);
        var beside = Spawn(3, 15);
        Play("wait 8");
        for (int i = 0; i < 6; i++)
            Play("fire");
        Play("wait 2.9");
        Assert.Equal((-10f, 50f, 50f, 4, 1, "Die", 0f, 6), (first.health, behind.health, beside.health, first.hurtSound.played,
            first.dieSound.played, first.GetComponent<Animator>().trigger, first.GetComponent<NavMeshAgent>().speed, Engine.scene.Count));
        Play("wait 0.2");
        // Build leaves three objects in the scene, so with the three clones the count is six; one
        // of them leaves during the extra 0.2 seconds.
        Assert.Equal(5, Engine.scene.Count);
    }

    [Fact]
    public void ZombiesChaseFasterAndFaster()
    {
        var zombie = Spawn(0, 10);
        Play("wait 10.1");
        Assert.Equal((1f, 1.25f), (zombie.GetComponent<NavMeshAgent>().speed, zombie.GetComponent<Animator>().speed));
        Assert.InRange(zombie.transform.position.Z, 4.8f, 5f);
    }

    [Fact]
    public void LivingZombieCatchesThePlayer()
    {
        Spawn(0, 0).TakeDamage(50);
        Spawn(0, 3);
        Play("");
        Assert.False(Application.quit);
        Play("wait 5");
        Assert.True(Application.quit);
    }

    [Fact]
    public void SpawnerSendsZombies()
    {
        Play("wait 25.1");
        // Index 3 is the first object added after the three that Build leaves, so it was created
        // during the frames, and its z has fallen from the spawner's 20 by at most 8.2.
        Assert.InRange(Engine.scene[3].position.Z, 11.8f, 20);
    }

    [Fact]
    public void KillZoneEndsTheGame()
    {
        Play("move 10 1");
        Assert.True(Application.quit);
    }
}
