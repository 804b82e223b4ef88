// Does the engine's part for the scripts in src/: lays out one level in code, feeds typed input and
// calls each script's Start and Update as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Play
{
    static HashSet<MonoBehaviour> started = new();

    public static void Level()
    {
        GameObject.scene.Clear();
        SceneManager.loaded = null;
        Add("Main Camera", "MainCamera", 0, 0f, 0f).AddComponent<Camera>();
        GameObject player = Add("Player", "Player", 0, 0f, 0f);
        player.AddComponent<CharacterController>();
        // The player carries the movement, a sound source and the footstep script; each script's
        // Start runs on the first Frame after it is added.
        player.AddComponent<Movement>();
        player.AddComponent<AudioSource>();
        player.AddComponent<FootstepToggle>();
        // Layer 8 is the one the stub's LayerMask names Targetting, so only the instruction and
        // the enemy sit on it.
        Add("Instruction", "instruction", 8, 0f, 0f);
        GameObject enemy = Add("Enemy", "Enemy", 8, 0f, 20f);
        enemy.AddComponent<CharacterController>();
        enemy.AddComponent<Renderer>();
        enemy.AddComponent<ParticleSystemRenderer>();
        enemy.AddComponent<MoveToPlayer>();
        enemy.AddComponent<LookAtPlayer>();
        // The two exits sit 20 units either side of the start along x, with the enemy 20 units
        // ahead along z.
        Add("Next Level", null, 0, -20f, 0f).AddComponent<NextLv>();
        Add("Exit", null, 0, 20f, 0f).AddComponent<Exit>();
    }

    static GameObject Add(string name, string tag, int layer, float x, float z)
    {
        GameObject g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.position = new Vector3(x, 1f, z);
        return g;
    }

    public static void Frame()
    {
        // The scripts are copied to a list first, so a script that destroys an object during
        // Update changes the scene without breaking this loop; objects added mid-frame join on the
        // next Frame.
        List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        // HashSet.Add is true only the first time it sees a script, so each script gets Start
        // once, and before its first Update; ToList runs those Adds before any Update is called.
        Call(scripts.Where(started.Add).ToList(), "Start");
        Call(scripts, "Update");
    }

    static void Call(List<MonoBehaviour> scripts, string method)
    {
        // Only non-public instance methods are searched, so every MonoBehaviour in the scene needs
        // a non-public Start and Update, or GetMethod gives null and Invoke throws.
        scripts.ForEach(s => s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s, null));
    }

    // Sets the axes and the head's yaw, then runs the frames, stopping once a scene is loaded.
    public static void Frames(int frames, float horizontal, float vertical, float yaw, float jump = 0f)
    {
        // The axes are static and persist until the next call overwrites them, so jump is reset to
        // 0 whenever it is left out.
        Input.axes["Horizontal"] = horizontal;
        Input.axes["Vertical"] = vertical;
        Input.axes["Jump"] = jump;
        Camera.main.transform.eulerAngles = new Vector3(0f, yaw, 0f);
        // The check runs before each frame, so a LoadScene ends the run early: 400 frames may stop
        // at, say, frame 300.
        for (int i = 0; i < frames && SceneManager.loaded == null; i++)
        {
            Frame();
        }
    }

    public static void Main()
    {
        Level();
        // Reading stops at end of input or once a script has asked for a scene.
        for (string line; SceneManager.loaded == null && (line = Console.ReadLine()) != null;)
        {
            // Each line holds frames, horizontal, vertical and yaw, then an optional jump,
            // separated by spaces, e.g. "50 0 1 90" walks 50 frames at yaw 90; fewer than four
            // numbers makes v[3] throw.
            float[] v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
            Frames((int)v[0], v[1], v[2], v[3], v.Length > 4 ? v[4] : 0f);
            GameObject player = GameObject.FindWithTag("Player"), enemy = GameObject.FindWithTag("Enemy");
            AudioSource steps = player.GetComponent<AudioSource>();
            Console.WriteLine($"player {player.transform.position} enemy {enemy.transform.position} {enemy.transform.eulerAngles.y:0.#}"
                + $" {enemy.GetComponent<Renderer>().material.color} muted {steps.mute} playing {steps.isPlaying}"
                + $" {Camera.main.cullingMask} {Camera.main.clearFlags}");
        }
        // Printed only when input stopped because a scene was asked for, not when input simply ran
        // out.
        if (SceneManager.loaded != null)
        {
            Console.WriteLine("scene " + SceneManager.loaded);
        }
    }
}
