/*
 * Tests the menu and zone that Host builds. Each test opens them by sending Start, drives them
 * with SendMessage and Time.Pass, then checks saved values, button states, texts, previews and the
 * loaded scene. The constructor zeroes the shared static state before every test, and the assembly
 * attribute stops tests from running side by side on that state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one. Without it, a saved
    /// flag, a carousel index or a loaded scene from one test would carry into the next.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        level_manager.index = 0;
        level_manager.indexb = 0;
        Application.LoadLevel(0);
    }

    static level_manager OpenMenu()
    {
        var menu = Host.BuildMenu();
        menu.gameObject.SendMessage("Start");
        return menu;
    }

    static int[] Where<T>(T[] items, System.Func<T, bool> test) =>
        Enumerable.Range(0, items.Length).Where(i => test(items[i])).ToArray();

    [Fact]
    public void Zone_PlayerSwapsTheObjectsAndPlaysTheSound_OtherTagsChangeNothing()
    {
        var zone = Host.BuildZone();
        zone.gameObject.SendMessage("OnTriggerEnter", new GameObject("enemy") { tag = "Enemy" }.AddComponent<Collider>());
        Assert.False(zone.Activated.activeSelf);
        Assert.True(zone.Deactivated.activeSelf);
        Assert.False(zone.source.isPlaying);

        zone.gameObject.SendMessage("OnTriggerEnter", new GameObject("player") { tag = "Player" }.AddComponent<Collider>());
        Assert.True(zone.Activated.activeSelf);
        Assert.False(zone.Deactivated.activeSelf);
        Assert.True(zone.source.isPlaying);
    }

    [Fact]
    public void MenuOpening_ResetsTheLevelAndTurnsPlayAndLoadingOff()
    {
        // 9 is saved first so the test shows that Start overwrites it with 1.
        PlayerPrefs.SetInt("level", 9);
        var menu = OpenMenu();
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.False(menu.ply_btn.interactable);
        Assert.False(menu.ply_btn_ani.GetComponent<Animator>().enabled);
        Assert.False(menu.loading.activeSelf);
    }

    [Fact]
    public void Unlocking_EachFlagOpensTheNextButton_TextShowsTheHighestFinishedLevel()
    {
        PlayerPrefs.SetString("ten", "true");
        PlayerPrefs.SetString("thirty_one", "true");
        PlayerPrefs.SetString("thirty_three", "true");
        var menu = OpenMenu();
        // The flags ten, thirty_one and thirty_three open 11, 32 and 34, one past each; buttons 1
        // and 31 are already open from BuildMenu.
        Assert.Equal(new[] { 1, 11, 31, 32, 34 }, Where(menu.lev_btns, b => b.interactable));
        // Child 0 is the "lock" object BuildMenu adds, and only the three newly opened buttons
        // have it hidden.
        Assert.Equal(new[] { 11, 32, 34 }, Where(menu.lev_btns, b => !b.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal("33.3 % Completed", menu.com1.text);
        Assert.Equal("15 % Completed", menu.com2.text);
    }

    [Fact]
    public void ChoosingALevel_SavesItAndTurnsPlayOn()
    {
        var menu = OpenMenu();
        menu.gameObject.SendMessage("level", 12);
        Assert.Equal(12, PlayerPrefs.GetInt("level"));
        Assert.True(menu.ply_btn.interactable);
        Assert.True(menu.ply_btn_ani.GetComponent<Animator>().enabled);
    }

    /// <summary>
    /// The mismatched rows expect 0, which is also the index the constructor sets, so they pass
    /// whether no scene loads or scene 0 does.
    /// </summary>
    [Theory]
    [InlineData(30, "no men land", 1)]
    [InlineData(31, "army base", 2)]
    [InlineData(31, "no men land", 0)]
    [InlineData(30, "army base", 0)]
    public void Playing_ShowsLoadingAndLoadsTheCampaignsSceneAfterSevenSeconds(int level, string enviro, int scene)
    {
        PlayerPrefs.SetString("enviro", enviro);
        var menu = OpenMenu();
        menu.gameObject.SendMessage("level", level);
        menu.gameObject.SendMessage("Play_Game");
        Assert.True(menu.loading.activeSelf);
        // Passing 6.9 then 0.2 seconds brackets the seven-second delay: nothing has loaded at 6.9,
        // and the load has run by 7.1. Schedule adds the delay to the clock as it stands at
        // Play_Game, so time left on the clock by earlier tests does not matter.
        Time.Pass(6.9f);
        Assert.Equal(0, Application.loadedLevel);
        Time.Pass(0.2f);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.True(menu.loading.activeSelf);
    }

    [Theory]
    [InlineData("next", "previous", false)]
    [InlineData("nextb", "previousb", true)]
    public void Carousel_StepsToEachEndLocksThatArrowAndKeepsItsPreviewWhenTheMenuReopens(string next, string previous, bool second)
    {
        var menu = OpenMenu();
        void Shows(int preview, bool leftOn, bool rightOn)
        {
            Assert.Equal(new[] { preview }, Where(second ? menu.gunsb : menu.guns, p => p.activeSelf));
            Assert.Equal(leftOn, (second ? menu.leftb : menu.left).interactable);
            Assert.Equal(rightOn, (second ? menu.rightb : menu.right).interactable);
        }
        // last is the final preview index, 2 of the 3 guns or 1 of the 2 gunsb. The loop runs last
        // + 1 times, one step more than needed, so it also shows that a step past the end changes
        // nothing.
        var last = second ? 1 : 2;
        for (var i = 0; i <= last; i++)
            menu.gameObject.SendMessage(next);
        Shows(last, true, false);
        // A fresh menu's previews start on 0, so seeing last here means the position is kept
        // outside the new menu's objects.
        menu = OpenMenu();
        Shows(last, true, false);
        for (var i = 0; i <= last; i++)
            menu.gameObject.SendMessage(previous);
        Shows(0, false, true);
    }
}
