/*
 * Shared base for scene tests: each instance gets its own save folder, resets the static flags
 * tests change, and publishes a free loopback port in GAME_PORT. Helpers wrap the game's Program
 * entry points for opening scenes and running commands, and find objects by path. Output captures
 * console text while an action runs, then waits for expected text. The Game-scene helpers spawn
 * enemies and fill bag slots directly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test runs the game from the start, with typed commands, in a save folder of its own.</summary>
public abstract class Play : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        // Save files such as Clothes.txt and Sign.txt land in this folder, which SaveFile resolves
        // against.
        Application.persistentDataPath = folder;
        GameManager.clothesId = 0;
        GameManager.isRead = false;
        Engine.Quitting = false;
        // Binding port 0 lets the OS pick a free loopback port. The listener is stopped after the
        // port is published so the game can bind that port itself.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Environment.SetEnvironmentVariable("GAME_PORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
        listener.Stop();
    }

    public void Dispose()
    {
        // Only IOException is swallowed, so a folder still in use does not fail the test.
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    protected string SaveFile(string name) => Path.Combine(folder, name);
    protected static void Open(string scene) => Program.Start(scene);
    protected static void Do(params string[] commands) { foreach (string c in commands) Program.Command(c); }
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string path) => GameObject.Find(path);
    protected static T Get<T>(string path) where T : class => GameObject.Find(path).GetComponent<T>();
    protected static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

    /// <summary>Runs half seconds until the scene is open.</summary>
    protected static void WaitFor(string scene)
    {
        // At most 40 half-second steps, 20 s of game time, before the assertion reports the wrong
        // scene.
        for (int i = 0; i < 40 && Scene != scene; i++) Do("wait 0.5");
        Assert.Equal(scene, Scene);
    }

    /// <summary>What the game prints while the action runs, then until the text holds (at most 5 s).</summary>
    protected static string Output(Action action, string until = null)
    {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        // TextWriter.Synchronized locks on the wrapper itself, so locking it below keeps game
        // threads from writing while the buffer is read.
        TextWriter synchronized = TextWriter.Synchronized(output);
        Console.SetOut(synchronized);
        try
        {
            action();
            // With no until text the loop never runs. Otherwise it polls every 50 ms for at most 5
            // s.
            for (int i = 0; i < 100 && until != null; i++)
            {
                lock (synchronized) if (output.ToString().Contains(until)) break;
                System.Threading.Thread.Sleep(50);
            }
        }
        finally { Console.SetOut(old); }
        // The text is returned even if until never appeared; the caller's assertions decide.
        return output.ToString();
    }

    // The Game scene.
    protected static 属性 Player => Get<属性>("人物_0");
    protected static Transform Enemies => Find("敌人父对象").transform;
    protected static BagId Slot(int i) => Get<GameManager>("GameManner").bag.Bag[i];

    /// <summary>Opens the Game scene and clears its first wave.</summary>
    protected static void Game()
    {
        Open("Game");
        // Destroy only takes effect at the end of a frame, so one frame is run before the test
        // goes on.
        foreach (Transform enemy in Enemies) UnityEngine.Object.Destroy(enemy.gameObject);
        Engine.Frame();
    }

    protected static GameObject Monster(float x, float y, int hp = 6)
    {
        // Copies the spawner's Mouster prefab under the enemies parent, then overrides its Hp.
        GameObject monster = Spawn(Get<刷怪>("刷怪机").Mouster, x, y, Enemies);
        monster.GetComponent<Attack>().Hp = hp;
        return monster;
    }

    protected static GameObject Spawn(GameObject prefab, float x, float y, Transform parent = null) =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity, parent);

    protected static void Put(float x, float y) => Find("人物_0").transform.position = new Vector3(x, y, 0);

    protected static void Fill(int i, int id, int num, BagId.GoodsType type = BagId.GoodsType.物品)
    {
        // Writes straight into slot i and marks it filled; the sprite is named "item" plus the id,
        // e.g. "item3".
        BagId slot = Slot(i);
        slot.id = id;
        slot.num = num;
        slot.goodsType = type;
        slot.isNone = false;
        slot.sprite = new Sprite("item" + id);
    }
}
