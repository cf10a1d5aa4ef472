/*
 * xUnit tests that drive the game's scripts through the stub engine, just as the example does.
 * Build runs in the field initializer, and xUnit makes a new instance for each test, so each test
 * starts at clock 0 ms with the text "Hi". Clicks go through Example.Click and time through
 * Engine.Run in 10 ms frames. The checks read activeSelf, the AudioSource, the Animators, the Text
 * and the scene index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Example;

// One class: the tests run one by one, each on a fresh scene.
public class JobTests
{
    Dictionary<string, GameObject> o = Build("Hi");

    bool Shown(string name) => o[name].activeSelf;

    // Clicks, a frame after each, then checks what is shown and hidden.
    void Steps(string clicks, string shown, string hidden)
    {
        // A frame after each click lets Update react before the next click.
        foreach (var click in clicks.Split(' '))
        {
            Click(o, click);
            Engine.Run(0);
        }
        // The object's name is the assert message, so a failure says which object was wrong.
        Assert.All(shown.Split(' '), name => Assert.True(Shown(name), name));
        Assert.All(hidden.Split(' '), name => Assert.False(Shown(name), name));
    }

    [Fact]
    public void IntroShowsTheLogo()
    {
        // Build's frame was at 0 ms, so these runs leave the clock at 1000, 4490 and 4500 ms: the
        // logo must still be shown at 4490 and gone at 4500.
        Engine.Run(1);
        Assert.True(Shown("logo") && introcotrol.starton);
        Engine.Run(3.49f);
        Assert.True(Shown("logo"));
        Engine.Run(0.01f);
        Assert.False(introcotrol.starton || Shown("logo") || Shown("pal"));
    }

    [Fact]
    public void PlayLoadsScene1()
    {
        // No frame runs before this check; the scene index must be 0 at 990 ms and 1 at 1000 ms.
        Click(o, "play");
        Assert.True(Shown("loa"));
        Engine.Run(0.99f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.01f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void QiutQuits()
    {
        var quit = false;
        // The stub's Quit raises quitting, so this handler sees the quit.
        Application.quitting += () => quit = true;
        Click(o, "qiut");
        Assert.True(quit);
    }

    [Fact]
    public void MusicChangesTrackAndPlaysASecondLater()
    {
        var source = o["mysiccontrol"].GetComponent<AudioSource>();
        // The expected track after each click: nextlen wraps from track4 to track1, and nextxuong
        // from track1 back to track4; each track stays paused for 0.99 s and plays at 1 s.
        foreach (var (click, track) in new[] { ("tamdung", "track1"), ("nextlen", "track2"), ("nextlen", "track3"),
                     ("nextlen", "track4"), ("nextlen", "track1"), ("nextxuong", "track4") })
        {
            Click(o, click);
            Engine.Run(0.99f);
            Assert.Equal((track, false), (source.clip.name, source.isPlaying));
            Engine.Run(0.01f);
            Assert.True(source.isPlaying);
        }
        // tamdung and chay take effect at once, with no frame run.
        Click(o, "tamdung");
        Assert.False(source.isPlaying);
        Click(o, "chay");
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void SliderSetsTheVolume()
    {
        var volume = o["mysiccontrol"].GetComponent<VolumeValueChange>();
        // Sets the slider and then passes its value, as a value-changed event would.
        volume.SetVolume(volume.audioSrc.value = 0.3f);
        Assert.Equal(0.3f, volume.audil.volume);
    }

    [Fact]
    public void NextTurnsThePages()
    {
        // Each Steps call carries on from the state the one before left.
        Steps("next", "hdpal1 vang10", "hdpal0");
        Steps("next", "hdpal2 vang11", "hdpal1 vang10");
        Steps("next", "hdpal3 vang0", "hdpal2 vang11 palchan");
        Steps("next next next next", "hdmain", "hdpal0");
        Steps("next next", "hdpal1", "hdmain");
    }

    [Fact]
    public void ShopStepsLeadFromMarkerToMarker()
    {
        Steps("next next next vaoshop", "update0 vang1", "hdpal3 vang0");
        Steps("skill1 buy1", "vang3", "update0 vang1 vang2");
        Steps("yes1 yes1", "vang3", "update1");
        Steps("yes1", "update1 vang4", "vang3");
        Steps("skill2 buy2", "vang6", "update1 vang4 vang5");
        Steps("yes2 yes2 yes2", "update2 vang7", "vang6");
        Steps("skill3 buy3", "vang9", "update2 vang7 vang8");
        Steps("yes3 yes3", "vang9", "update3 vongx");
        Steps("yes3", "update3 vongx vang11", "vang9");
        Steps("xX", "vang13 update4 hdpal7", "update3 vongx");
        var hd = o["huongdancontrol"].GetComponent<huongdancontrol>();
        // Both counters must be back at 0 at this point.
        Assert.Equal((0f, 0f), (hd.indexyes, hd.indexhd));
        Steps("nextteindo skillclick", "vang16", "hdpal7 vang13 update4 vang14 update5");
    }

    [Fact]
    public void AnmmmEndsTheTutorial()
    {
        o["vang16"].SetActive(true);
        o["anmmm"].SetActive(true);
        Engine.Run(0);
        Steps("next", "anmmm", "vang16 hdpal1");
        // This uses the stub's bool conversion, so it checks that the object was destroyed.
        Assert.False(o["huongdancontrol"]);
    }

    [Fact]
    public void LightsFollowDatacontrolSang()
    {
        foreach (var sang in new[] { true, false })
        {
            datacontrol.sang = sang;
            Engine.Run(0);
            Assert.All(Lights, light => Assert.Equal(sang, o[light].GetComponent<Animator>().GetBool("sang")));
        }
    }

    [Fact]
    public void TypewriterAddsACharacterEachDelay()
    {
        // Checked every 0.1 s: one more character each time, then "Hi" stays once it is complete.
        foreach (var text in new[] { "", "H", "Hi", "Hi" })
        {
            Assert.Equal(text, o["textwriting"].GetComponent<Text>().text);
            Engine.Run(0.1f);
        }
        // An empty text stays empty even after a second of frames.
        o = Build("");
        Engine.Run(1);
        Assert.Equal("", o["textwriting"].GetComponent<Text>().text);
    }
}
