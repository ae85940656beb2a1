// The editor's part: builds the scene, then runs frames for typed lines.
using System;
using UnityEngine;

Game.Build();
// Stops when input ends, since ReadLine then gives null, or once a script has called
// Application.Quit.
while (!Application.quit && Console.ReadLine() is string line)
    Game.Play(line);

public static class Game
{
    public static GameObject Build()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.AddComponent<GunController>().sound = player.AddComponent<AudioSource>();
        var zombie = new GameObject("Zombie");
        // Taken out of the scene, the zombie is never ticked, collided with or hit by a raycast,
        // so it only serves as the original that is handed to Spawner.enemy and returned for the
        // tests to clone.
        Engine.scene.Remove(zombie);
        zombie.AddComponent<UnityEngine.AI.NavMeshAgent>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<SphereCollider>();
        var target = zombie.AddComponent<Target>();
        target.hurtSound = zombie.AddComponent<AudioSource>();
        target.dieSound = zombie.AddComponent<AudioSource>();
        zombie.AddComponent<ZombieController>();
        var zone = new GameObject("KillZone") { position = new Vector3(10, 0, 0) };
        zone.AddComponent<Collider>().radius = 2;
        zone.AddComponent<KillZone>();
        new GameObject("Spawner") { position = new Vector3(0, 0, 20) }.AddComponent<Spawner>().enemy = zombie;
        return zombie;
    }

    public static void Play(string line)
    {
        var words = line.Split(' ');
        // Frame clears Input.down after the one frame below, so each fire line counts as a single
        // press.
        if (words[0] == "fire")
            Input.down = "Fire1";
        if (words[0] == "move")
            GameObject.FindGameObjectWithTag("Player").position = new Vector3(float.Parse(words[1]), 0, float.Parse(words[2]));
        // With the default deltaTime of 0.02, wait N runs frames while i < N / 0.02, so wait 1
        // gives 50 frames and wait 0.01 still gives one; any other line, fire and move included,
        // runs exactly one frame.
        float frames = words[0] == "wait" ? float.Parse(words[1]) / Time.deltaTime : 1;
        for (int i = 0; i < frames && !Application.quit; i++)
            Engine.Frame();
        foreach (var o in Engine.scene)
            if (o.GetComponent<Target>() is Target target)
                Console.WriteLine($"{o.name} {o.position} health {target.health}");
    }
}
