// The start: plays the Unity player (the scenes, built from src/ with blank placeholder art, and the
// frames) and lets the person at the console play the Android activity.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public const float frame = 0.02f;

    public static void register()
    {
        Application.levels["MainScene"] = () => new GameObject("MainScene").AddComponent<MainScene>().mainbackground = blank("mainbackground");
        Application.levels["Level1"] = level1;
        Application.levels["Win"] = () => new GameObject("Win").AddComponent<Win>().winbackground = blank("winbackground");
        Application.levels["Lose"] = () => new GameObject("Lose").AddComponent<Lose>().Losebackbround = blank("Losebackbround");
    }

    static Texture blank(string name)
    {
        return new Texture { name = name };
    }

    // A drawn object that collides, of the given size.
    static GameObject body(string name, float size, bool prefab = false)
    {
        GameObject g = new GameObject(name, prefab);
        g.transform.localScale = new Vector3(size, size, size);
        g.AddComponent<Renderer>();
        g.AddComponent<Collider>();
        return g;
    }

    static void level1()
    {
        GameObject explosion = new GameObject("explosion", true);
        Projectile shot = body("shot", 0.1f, true).AddComponent<Projectile>();
        shot.projectilespeed = 4;
        shot.mExplosion = explosion;
        Rocketf rocket = body("rocket", 0.2f, true).AddComponent<Rocketf>();
        rocket.Rocketspeed = 3;
        rocket.mReExplosion = explosion;
        Player player = body("ship", 0.3f).AddComponent<Player>();
        player.playerSpeed = 2;
        player.projectilePrefab = shot.gameObject;
        player.explosionPrefab = explosion;
        player.rocket = rocket.gameObject;
        for (int i = 1; i <= 4; i++)
        {
            GameObject meteor = body("meteor" + i, 0.5f);
            meteor.tag = "enemy";
            Enemy enemy = meteor.AddComponent<Enemy>();
            enemy.minspeed = 0.5f;
            enemy.maxspeed = 1.5f;
            enemy.addspeed = 0.1f;
        }
        GameObject enemy2 = new GameObject("enemy2");
        enemy2.AddComponent<Renderer>();
        enemy2.AddComponent<Enemy2>().enemyspeed = 1;
        new GameObject("stars").AddComponent<Stars>().StarsSpeed = 0.5f;
    }
}

public static class Program
{
    static void Main(string[] args)
    {
        Game.register();
        Application.LoadLevel(args.Length > 0 ? args[0] : "MainScene");
        run(0);
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Trim().Split(' ', 4);
            float seconds = 0;
            if (word[0] == "click")
            {
                GUI.pressed = word[1];
            }
            else if (word[0] == "key")
            {
                Input.anyKey = true;
            }
            else if (word[0] == "send" && word.Length == 4)
            {
                GameObject.Find(word[1])?.SendMessage(word[2], word[3]);
            }
            else if (word[0] == "wait")
            {
                seconds = float.Parse(word[1], CultureInfo.InvariantCulture);
            }
            run(seconds);
        }
    }

    // Runs two frames at least, so that a scene loaded in the first has started, then prints what
    // the screen shows and the activity's calls.
    static void run(float seconds)
    {
        for (int n = 0; n < 2 || n * Game.frame < seconds; n++)
        {
            Application.Frame(Game.frame);
        }
        Console.WriteLine(Application.loadedLevelName + ": " + string.Join(" | ", GUI.drawn));
        Console.WriteLine("  " + string.Join("  ", UnityEngine.Object.FindObjectsOfType<Renderer>().Where(r => r.enabled)
            .Select(r => r.name + string.Format(CultureInfo.InvariantCulture, " ({0:0.00}, {1:0.00})", r.transform.position.x, r.transform.position.y))));
        AndroidJavaObject.calls.ForEach(c => Console.WriteLine("  activity." + c));
        AndroidJavaObject.calls.Clear();
    }
}
