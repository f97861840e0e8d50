/*
 * Plays a parking round on the object named Screendetails by setting its parked and crashed flags,
 * clicking GUI points and stepping frames; the water components read the same parked flags. The
 * constructor lays out the scene the round uses. That scene has a 1280 by 720 design size, button
 * GUIStyles and Playbutton and Pausebutton sprites whose textures carry those names. It also holds
 * a Player-tagged Truck_3 with a Rigidbody, a 4 by 4 by 10 TriggerCargoBounds box, an Item-tagged
 * box and a SpawnedObject. Click stores the point in GUI.click and runs one frame so OnGUI sees
 * it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The parking round on "Screendetails", and the waters that read its parking flags.
public class GameTests
{
    readonly game round;
    readonly GameObject item;

    public GameTests()
    {
        Engine.Reset();
        round = new GameObject("Screendetails").AddComponent<game>();
        round.originalWid = 1280;
        round.originalHeig = 720;
        round.pausebutton = new GUIStyle();
        round.playagainbutton = new GUIStyle();
        round.homebutton = new GUIStyle();
        round.moregamesbutton = new GUIStyle();
        round.timestyle = new GUIStyle();
        foreach (string name in new[] { "Playbutton", "Pausebutton" })
        {
            new GameObject(name).AddComponent<SpriteRenderer>().sprite = new Sprite { texture = new Texture2D(1, 1) { name = name } };
        }
        new GameObject("Truck_3") { tag = "Player" }.AddComponent<Rigidbody>();
        new GameObject("TriggerCargoBounds").AddComponent<BoxCollider>().size = new Vector3(4, 4, 10);
        item = new GameObject("Item") { tag = "Item" };
        item.AddComponent<BoxCollider>();
        new GameObject("SpawnedObject");
    }

    static bool Drawn(string text) => GUI.drawn.Exists(drawn => drawn.text == text);

    static void Click(float x, float y)
    {
        GUI.click = new Vector2(x, y);
        Engine.Frame(0.02f);
    }

    [Fact]
    public void ClockCountsDownFromTheTrucksNameAndStopsAtZero()
    {
        // At 1920 by 1080 the expected 1665 and 105 are 1.5 times 1110 and 70, the ratio of this
        // screen to the 1280 by 720 design size.
        Screen.width = 1920;
        Screen.height = 1080;
        Engine.Frame(0.02f);
        Assert.Contains(GUI.drawn, drawn => drawn.text == "Time\n3 : 0" && drawn.rect.x == 1665 && drawn.rect.y == 105);
        // After 0.02 + 60.5 s, 180 - 60.52 = 119.48 s remain, shown as 1 : 59. Another 120 s runs
        // past zero, and the clock is no longer drawn.
        Engine.Frame(60.5f);
        Assert.True(Drawn("Time\n1 : 59"));
        Engine.Frame(120);
        Assert.DoesNotContain(GUI.drawn, drawn => drawn.text.StartsWith("Time"));

        // Out of time, the clock stays away and a parked round does not finish.
        round.carParked = round.trailerParked = true;
        Engine.Frame(0.02f);
        Assert.DoesNotContain(GUI.drawn, drawn => drawn.text.StartsWith("Time"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CargoLeavingTheTriggerBoundsCrashesTheRound()
    {
        Engine.Frame(0.02f);
        Assert.False(round.crashed);
        // The bounds box is 10 long in z, so an item at z = 6 is past its half-length of 5 from
        // the origin where both objects stand.
        item.transform.position = new Vector3(0, 0, 6);
        Engine.Frame(0.02f);
        Assert.True(round.crashed);
    }

    [Fact]
    public void PauseStopsTheClockAndItsMenuLeadsHomeToTheStoreAndBackToPlay()
    {
        Engine.Frame(0.02f);
        Assert.Equal("Pausebutton", round.pausebutton.normal.background.name);
        // The click lands just inside the pause button's corner. The 30 s frame that follows
        // passes while paused, so the clock shows only the 0.04 s counted before: 2 : 59.
        Click(1280 - 148 + 1, 528 + 1);
        Engine.Frame(30);
        Assert.True(round.ispaused);
        Assert.True(Drawn("Time\n2 : 59") && Drawn("Home") && Drawn("More\nGames") && Drawn("Play\nAgain"));
        // Home asks for the homepage level and sets the time scale back to 1. The button below it
        // opens the store link.
        Click(1031, 301);
        Assert.Equal("homepage", Application.levelAsked);
        Assert.Equal(1, Time.timeScale);
        Click(1031, 450);
        Assert.StartsWith("https://play.google.com/store/apps/developer", Application.urlOpened);

        // The click at y 560 ends the pause, and the next frame draws an element at y 550 and
        // gives the pause button the Playbutton texture. A click at y 660 restores the Pausebutton
        // texture and removes that element.
        Click(1031, 560);
        Assert.False(round.ispaused);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0.02f);
        Assert.Contains(GUI.drawn, drawn => drawn.rect.y == 550);
        Assert.Equal("Playbutton", round.pausebutton.normal.background.name);
        Click(1031, 660);
        Engine.Frame(0.02f);
        Assert.Equal("Pausebutton", round.pausebutton.normal.background.name);
        Assert.DoesNotContain(GUI.drawn, drawn => drawn.rect.y == 550);
    }

    [Fact]
    public void ParkedRoundFreezesThePlayerPlacesTheObjectsAndStopsTime()
    {
        GameObject vehicle = new GameObject("Car_1") { tag = "Vehicle" };
        Engine.Frame(0.02f);
        round.carParked = round.trailerParked = true;
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        // Finishing freezes all three rotation axes of Truck_3, moves SpawnedObject and the
        // Vehicle-tagged Car_1 to fixed local positions, stops time, sets showads and draws three
        // buttons at x = 1030.
        Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, GameObject.Find("Truck_3").GetComponent<Rigidbody>().constraints);
        Assert.Equal(new Vector3(-3f, 0.5f, 1f), GameObject.Find("SpawnedObject").transform.localPosition);
        Assert.Equal(new Vector3(-7.4f, 0.8f, 0.1f), vehicle.transform.localPosition);
        Assert.Equal(0, Time.timeScale);
        Assert.True(round.showads);
        Assert.Equal(3, GUI.drawn.Count(drawn => drawn.rect.x == 1030));

        // The finish menu: Home and More Games as in the pause menu, Play Again reloads the level.
        Click(1031, 301);
        Assert.Equal("homepage", Application.levelAsked);
        Assert.Equal(1, Time.timeScale);
        Click(1031, 450);
        Assert.StartsWith("https://play.google.com/store/apps/developer", Application.urlOpened);
        // Play Again asks for whatever level Application.loadedLevel names, here 2, and sets the
        // time scale back to 1.
        Application.loadedLevel = 2;
        Click(1031, 560);
        Assert.Equal(2, Application.levelAsked);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NoFinishWhileTheTrailerIsOutOrAfterACrash()
    {
        Engine.Frame(0.02f);
        // Only the car parked does not finish the round, and with both parked a crash still blocks
        // it.
        round.carParked = true;
        Engine.Frame(0.02f);
        Assert.Equal(1, Time.timeScale);
        round.trailerParked = true;
        round.crashed = true;
        Engine.Frame(0.02f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(round.showads);
    }

    [Fact]
    public void LoadNewLevelRunsTimeAgainAndReloadsTheLevel()
    {
        Application.loadedLevel = 2;
        Time.timeScale = 0;
        round.LoadNewLevel();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Application.levelAsked);
    }

    [Fact]
    public void ChangeWaterShowsTheNextWaterEachFrameUntilParked()
    {
        GameObject[] waters = { new GameObject("Water1"), new GameObject("Water2"), new GameObject("Water3") };
        waters[1].SetActive(false);
        waters[2].SetActive(false);
        new GameObject("Waters").AddComponent<ChangeWater>().waters = waters;
        // Water1 starts as the only active water. Each frame shows the next one in turn, wrapping
        // from index 2 back to 0.
        foreach (int shown in new[] { 1, 2, 0, 1 })
        {
            Engine.Frame(0.02f);
            Assert.Equal(new[] { shown }, Enumerable.Range(0, 3).Where(index => waters[index].activeSelf));
        }
        // Once parked, the cycle stays on the water it last showed, index 1.
        round.carParked = round.trailerParked = true;
        Engine.Frame(0.02f);
        Assert.True(waters[1].activeSelf);
    }

    [Fact]
    public void WaterMovementSetsTheWaveOffsetUntilParked()
    {
        GameObject sea = new GameObject("Sea");
        sea.transform.position = new Vector3(0, 0, 8);
        Material material = sea.AddComponent<MeshRenderer>().material;
        WaterMovement wave = sea.AddComponent<WaterMovement>();
        wave.waveScale = 4;
        Engine.Frame(0.5f);
        // Cos(2 + pi / 2) * l - 0.5 * k * 40, with l from 10 to 29 and k from 1 to 49.
        float swing = Mathf.Cos(2 + Mathf.PI / 2);
        Assert.Equal(2, wave.alpha);
        Assert.InRange(material.GetFloat("_WaveOffset"), swing * 29 - 980, swing * 10 - 20);
        round.carParked = round.trailerParked = true;
        // After parking, an offset set by hand survives a frame, so WaterMovement no longer writes
        // it.
        material.SetFloat("_WaveOffset", 1);
        Engine.Frame(0.5f);
        Assert.Equal(1, material.GetFloat("_WaveOffset"));
    }
}
