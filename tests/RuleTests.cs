/*
 * Checks single rules under the jobs: the level shuffle, the game-over tally, the speed-up and its
 * reset, skin lookups, notice reuse, the slide menu's steps, the snap to the centre and off-screen
 * removal. Most tests start the scene and call managers through Globals.instance or Find directly
 * rather than through commands; the first two build their components without starting the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void RandomDataShufflesOnlyWithinGroupsOfFive()
    {
        var resource = ScriptableObject.CreateInstance<LevelDataResource>();
        // Twelve levels form groups 0 to 4, 5 to 9 and 10 to 11; each group must hold its own
        // names in some order, the last being the remainder of two.
        resource.data = Enumerable.Range(0, 12).Select(i => new LevelData { name = i.ToString() }).ToArray();
        var order = resource.RandomData().Select(level => int.Parse(level.name)).ToArray();
        Assert.Equal(Enumerable.Range(0, 5), order.Take(5).OrderBy(i => i));
        Assert.Equal(Enumerable.Range(5, 5), order.Skip(5).Take(5).OrderBy(i => i));
        Assert.Equal(Enumerable.Range(10, 2), order.Skip(10).OrderBy(i => i));
        resource.data = new LevelData[0];
        // An empty array gives an empty result, not an error.
        Assert.Empty(resource.RandomData());
    }

    [Fact]
    public void PlayerDataTallyIsKeptAndSuggestsTheMeanLevelFromTwentyGameOvers()
    {
        var result = new GameObject("Result").AddComponent<PlayerDataResult>();
        result.Init();
        for (int i = 0; i < 19; i++)
        {
            // 15 game overs at level 4 and 4 at level 8 make 19, one short of the twenty needed.
            result.OnGameOver(i < 15 ? 4 : 8);
        }
        Assert.False(result.CanStatistical());

        var restarted = new GameObject("Result").AddComponent<PlayerDataResult>();
        // A fresh component sees the 19 after Init, so the tally is stored outside the object; one
        // more makes 20, with mean (15×4 + 5×8)/20 = 5.
        restarted.Init();
        restarted.OnGameOver(4);
        Assert.True(restarted.CanStatistical());
        Assert.Equal(5, restarted.GetLevelPlay());
    }

    [Fact]
    public void LevelsWrappingSpeedTimeUpAndAResetRestoresIt()
    {
        Start();
        Run("press PopupMenu.Play");
        // After this skip time still runs at 1; the next one wraps the level text to 01/10 and
        // speeds time to 1.1.
        Globals.instance.mapManager.SkipLevel(4);
        Assert.Equal(1f, Time.timeScale);
        Globals.instance.mapManager.SkipLevel(1);
        Assert.Equal(1.1f, Time.timeScale, 5);
        Assert.Equal("01/10", Level);

        Vungle.noFill = true;
        // A game over and a new run reset the time scale to 1.
        Run("hit", "press PopupGameOver.Play");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ShopRefusesALockedSkinAndAnUnknownSavedId()
    {
        Start();
        var ghost = Globals.instance.skinDataResource.skins.Last();
        // The last skin is locked here, so SetSkin throws and Classic stays current.
        Assert.Throws<Exception>(() => Globals.instance.shopManager.SetSkin(ghost));
        Assert.Equal("Classic", Globals.instance.shopManager.CurrentSkin.Id);

        // A saved id that names no skin makes CurrentSkin throw on the next start, with the id in
        // the message.
        PlayerPrefs.SetString("CurrentSkinId", "Renamed");
        Start();
        var error = Assert.Throws<Exception>(() => Globals.instance.shopManager.CurrentSkin);
        Assert.Equal("Cannot Find Skin With Id:Renamed", error.Message);
    }

    [Fact]
    public void LevelNoticeReusesHiddenViewsAndClonesWhileAllShow()
    {
        Start();
        var notices = Find<LevelNotice>().transform;
        // Two level rises with no hidden view to reuse clone a second view.
        Globals.instance.gamePlayData.IncreaseLevel();
        Globals.instance.gamePlayData.IncreaseLevel();
        Assert.Equal(2, notices.childCount);

        Run("frames 300");
        Assert.False(notices.GetChild(0).gameObject.activeSelf || notices.GetChild(1).gameObject.activeSelf);
        // Both views have hidden after 300 frames (6 s), so two more rises reuse them: the count
        // stays 2 and both show.
        Globals.instance.gamePlayData.IncreaseLevel();
        Globals.instance.gamePlayData.IncreaseLevel();
        Assert.Equal(2, notices.childCount);
        Assert.True(notices.GetChild(0).gameObject.activeSelf && notices.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void SlideMenuStepsToItsHeightAndBack()
    {
        Start();
        var rect = Find<SlideMenu>().GetComponent<RectTransform>();
        // Opening grows the height 50 per frame: 50 after 1, 250 after 5, stopping at 300 after
        // 10.
        Run("press SlideMenu.Switch", "frames 1");
        Assert.Equal(50, rect.rect.height);
        Run("frames 4");
        Assert.Equal(250, rect.rect.height);
        Run("frames 5");
        Assert.Equal(300, rect.rect.height);

        // Closing shrinks by the same step, 300 minus 2×50 gives 200; deactivating the menu sets
        // the height to 0.
        Run("press SlideMenu.Switch", "frames 2");
        Assert.Equal(200, rect.rect.height);
        rect.gameObject.SetActive(false);
        Assert.Equal(0, rect.rect.height);
    }

    [Fact]
    public void SnapScrollRectSnapsToTheItemNearestTheCentre()
    {
        Start();
        Run("press PopupMenu.Shop", "frames 100");
        var snap = Find<SnapScrollRect>();
        var content = Find<ListSkinContent>().transform;
        Assert.Equal(0, content.GetChild(0).position.x, 2);

        // A -460 drag ends nearest the third item, whose detail text shows as soon as the drag
        // ends, with no game over recorded.
        snap.OnBeginDrag(new PointerEventData());
        snap.OnDrag(new PointerEventData { delta = new Vector2(-460, 0) });
        snap.OnEndDrag(new PointerEventData());
        Assert.Equal("Play 3 more games to unlock", Find<ShopDetailView>().GetComponent<UnityEngine.UI.Text>().text);
        Run("frames 200");
        Assert.Equal(0, content.GetChild(2).position.x, 2);

        // Moving the popups' parent 2 units right moves the snap target with it, so the centre is
        // taken from the current layout, not a fixed x.
        Find<PopupManager>().transform.parent.position = new Vector3(2, 0, 0);
        Run("frames 200");
        Assert.Equal(2, content.GetChild(2).position.x, 2);
    }

    [Fact]
    public void DestroyWhenOutScreenCountsTheTopExitOnlyAfterComingOnScreen()
    {
        Start();
        var bullet = Spawn("Bumper", 0, 7);
        // Spawned above the screen at y=7 and held still, it stays active because it has not yet
        // been on screen.
        bullet.Rb2D.velocity = Vector2.zero;
        Run("frames 5");
        Assert.True(bullet.gameObject.activeInHierarchy);

        // Once it has been on screen at y=0, going back above the top removes it within one frame.
        bullet.Rb2D.position = new Vector2(0, 0);
        Run("frames 1");
        bullet.Rb2D.position = new Vector2(0, 7);
        Run("frames 1");
        Assert.False(bullet.gameObject.activeInHierarchy);

        // Off the left side at x=-4 it goes at once: the top exit is the one that waits for the
        // object to have been on screen.
        var offLeft = Spawn("Bumper", -4, 7);
        Run("frames 1");
        Assert.False(offLeft.gameObject.activeInHierarchy);
    }
}
