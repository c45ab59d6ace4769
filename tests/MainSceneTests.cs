/*
 * Drives the Main scene, plus one Joystick scene, through typed commands and checks saved prefs,
 * static GameManager fields, label texts and component values. Each test starts from the fresh
 * save folder and free port that the Play base class sets up. The network test reads the client's
 * private receive buffer by reflection and captures console output to see the server and client
 * run.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests : Play
{
    /// <summary>
    /// Outfit buttons are addressed by appending an index and "/Use", e.g. Outfit + "2/Use" is
    /// "Canvas/Clothes/Outfit2/Use".
    /// </summary>
    const string Outfit = "Canvas/Clothes/Outfit";

    [Fact]
    public void OutfitShopBuysSelectsAndKeepsItsTable()
    {
        Open("Main");
        PlayerPrefs.SetInt("Money", 150);
        Do("tap " + Outfit + "2/Use");
        // Money drops from 150 to 30, so outfit 2 costs 120, the same price its label shows when
        // unbought in the next test.
        Assert.Equal(30, PlayerPrefs.GetInt("Money"));
        Assert.Equal("使用中", Text(Outfit + "2/Use/Text"));
        // Buying outfit 2 also moves the in-use label off outfit 0, so only one button shows it.
        Assert.Equal("使用", Text(Outfit + "0/Use/Text"));
        Do("tap " + Outfit + "1/Use");
        Assert.Equal(1, GameManager.clothesId);
        // Selecting outfit 1 leaves money at 30, so it costs nothing here.
        Assert.Equal(30, PlayerPrefs.GetInt("Money"));
        GameManager.clothesId = 0;
        Open("Main");
        // With the selection reset to 0, outfit 2 still shows the use label rather than a price,
        // so ownership survives reopening the scene.
        Assert.Equal("使用", Text(Outfit + "2/Use/Text"));
    }

    [Fact]
    public void UncoveredPriceAndMalformedTableKeepTheDefaults()
    {
        // Unparseable JSON in Clothes.txt must leave the default prices in place: 120 for outfit 2
        // and 100 for outfit 3.
        File.WriteAllText(SaveFile("Clothes.txt"), "{not json");
        PlayerPrefs.SetInt("Money", 50);
        Open("Main");
        Assert.Equal("120元", Text(Outfit + "2/Use/Text"));
        Do("tap " + Outfit + "3/Use");
        // 50 money cannot cover 100, so money, the price label and the selection all stay
        // unchanged.
        Assert.Equal(50, PlayerPrefs.GetInt("Money"));
        Assert.Equal("100元", Text(Outfit + "3/Use/Text"));
        Assert.Equal(0, GameManager.clothesId);
    }

    [Fact]
    public void CoinsAndBestKills()
    {
        PlayerPrefs.SetInt("Money", 12);
        PlayerPrefs.SetInt("Kill", 7);
        Open("Main");
        // Money is shown as "X" followed by the count, and best kills after a fixed prefix.
        Assert.Equal("X12", Text("Canvas/Money"));
        Assert.Equal("最高击杀：7", Text("Canvas/HighestKill"));
    }

    [Fact]
    public void SignInOncePerDay()
    {
        Open("Main");
        Do("tap Canvas/Sign/Claim");
        // Claiming leaves money at 5 and removes the panel; it stays gone after reopening on the
        // same day.
        Assert.Equal(5, PlayerPrefs.GetInt("Money"));
        Assert.Null(Find("Canvas/Sign"));
        Open("Main");
        Assert.Null(Find("Canvas/Sign"));
        // The day written is never today: days 1 to 27 give the next day, and day 28 gives 1, 29
        // gives 2, 30 gives 3 and 31 gives 4. A stored day different from today brings the panel
        // back.
        File.WriteAllText(SaveFile("Sign.txt"), (DateTime.Now.Day % 28 + 1).ToString());
        Open("Main");
        Assert.NotNull(Find("Canvas/Sign"));
    }

    [Fact]
    public void ContinueShowsWithASaveAndReadsIt()
    {
        Open("Main");
        Assert.Null(Find("Canvas/Continue"));
        // Continue only appears once the "Save" pref is set; tapping it sets isRead and opens the
        // loading scene.
        PlayerPrefs.SetInt("Save", 1);
        Open("Main");
        Do("tap Canvas/Continue");
        Assert.True(GameManager.isRead);
        Assert.Equal("Loding", Scene);
    }

    [Fact]
    public void NewGameLoadsThroughTheLoadingScreen()
    {
        // isRead starts true so the test proves New Game clears it.
        GameManager.isRead = true;
        Open("Main");
        Do("tap Canvas/NewGame", "wait 1");
        Assert.False(GameManager.isRead);
        Assert.Equal("Loding", Scene);
        // A label such as "45%" parses to 45. After one second it must be between 30 and 98, and
        // the bar's fillAmount must match 0.45 to one decimal place.
        int percent = int.Parse(Text("Canvas/Percent").TrimEnd('%'));
        Assert.InRange(percent, 30, 98);
        Assert.Equal(percent / 100f, Get<Image>("Canvas/Bar").fillAmount, 1);
        WaitFor("Game");
        // Back in the Game scene returns to Main.
        Do("tap Canvas/Back");
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void VolumeClickSoundAndExit()
    {
        Open("Main");
        Do("slide Canvas/Volume 40");
        // A slider value of 40 gives volume 0.4 on the GameManner object's AudioSource, compared
        // to three decimals.
        Assert.Equal(0.4f, Get<AudioSource>("GameManner").volume, 3);
        Assert.Contains("♪ click", Output(() => Do("tap Canvas/Pager/Right")));
        Do("tap Canvas/Exit");
        Assert.True(Engine.Quitting);
    }

    [Fact]
    public void PagerStopsAtBothEnds()
    {
        Open("Main");
        Do("tap Canvas/Pager/Left");
        // The pager clamps to pages 1 to 3: Left on page1 stays there, and three Rights stop at
        // page3.
        Assert.Equal("page1", Get<Image>("Canvas/Pager").sprite.name);
        Do("tap Canvas/Pager/Right", "tap Canvas/Pager/Right", "tap Canvas/Pager/Right");
        Assert.Equal("page3", Get<Image>("Canvas/Pager").sprite.name);
        Do("tap Canvas/Pager/Left");
        Assert.Equal("page2", Get<Image>("Canvas/Pager").sprite.name);
    }

    [Fact]
    public void RoomPanelsAndMapSize()
    {
        Open("Main");
        // Output keeps what opening the create panel prints out of the test log.
        Output(() => Do("tap Canvas/Net/ShowCreate", "tap Canvas/Net/CreateRoom/Bigger"));
        Assert.Null(Find("Canvas/Net/JoinRoom"));
        Assert.Equal("150", Text("Canvas/Net/CreateRoom/MapSize/Size"));
        Assert.Equal(0.75f, Get<Image>("Canvas/Net/CreateRoom/MapSize/Fill").fillAmount);
        // Two Smallers go from 150 to 50, so each step changes the size by 50.
        Do("tap Canvas/Net/CreateRoom/Smaller", "tap Canvas/Net/CreateRoom/Smaller");
        Assert.Equal("50", Text("Canvas/Net/CreateRoom/MapSize/Size"));
        Do("tap Canvas/Net/ShowJoin");
        Assert.Null(Find("Canvas/Net/CreateRoom"));
        Assert.NotNull(Find("Canvas/Net/JoinRoom"));
    }

    [Fact]
    public void ClientReceivesTheServersRoom()
    {
        // Client's private static buffer is cleared so that a nonzero first byte signals that the
        // server's room arrived.
        var bytes = (byte[])typeof(Client).GetField("bytes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Array.Clear(bytes);
        string printed = Output(() =>
        {
            Open("Main");
            Do("tap Canvas/Net/ShowCreate");
            // Polls up to 100 times 50 ms, 5 s in all, for the first byte.
            for (int i = 0; i < 100 && bytes[0] == 0; i++) System.Threading.Thread.Sleep(50);
        });
        Assert.Contains("4", printed.Split('\n', StringSplitOptions.TrimEntries));
        Assert.Contains("服务器开始监听", printed);
        Assert.Contains("客户端启动", printed);
        // The first zero byte marks the end of the received message, which must rebuild into a
        // Room.
        int length = Array.IndexOf(bytes, (byte)0);
        Assert.IsType<Room>(new NetTools().ByteToClass(bytes, length));
        int closed = Get<Server>("Canvas/Net/CreateRoom/Room").port;
        // The test expects a connection to the server's port to fail. Output waits until
        // "Exception" is printed, for up to 5 s.
        printed = Output(() => Get<Client>("Canvas/Net/CreateRoom/Room").OpenClient(closed), "Exception");
        Assert.Contains("SocketException", printed);
        Assert.DoesNotContain("连接成功", printed);
    }

    /// <summary>
    /// Has a public field but is not a type that ByteToClass rebuilds, so its round trip must give
    /// null.
    /// </summary>
    class Plain { public int a = 1; }

    [Fact]
    public void NetToolsRefusesUnknownAndUnserialisableTypes()
    {
        NetTools tools = new NetTools();
        // A type name that does not exist, a newline, then empty braces.
        byte[] unknown = System.Text.Encoding.UTF8.GetBytes("NoSuchType\n{}");
        Assert.Null(tools.ByteToClass(unknown, unknown.Length));
        byte[] plain = tools.ClassToByte(new Plain());
        Assert.Null(tools.ByteToClass(plain, plain.Length));
        Assert.Empty(tools.ClassToByte(null));
    }

    [Fact]
    public void VariableJoystickPushesTheRigidbody()
    {
        Open("Joystick");
        // Holding the joystick at (250, 150) for one second must push the player beyond x = 1
        // while z stays at 0; the position is the failure message.
        Do("down Canvas/Joystick 250 150", "wait 1");
        Vector3 position = Find("Player").transform.position;
        Assert.True(position.x > 1, position.ToString());
        Assert.Equal(0, position.z, 3);
        Assert.StartsWith("坐标:(", Text("Canvas/Position"));
    }
}
