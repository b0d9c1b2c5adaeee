/*
 * Drives the scene end to end, one job per test. Each test calls Start, feeds command strings to
 * Run, then checks open popups, the score and level texts, the map's children, component state and
 * the console output captured in output. Start keeps PlayerPrefs, so a test that starts more than
 * once sees what earlier starts stored, and values set before Start (PlayerPrefs keys,
 * DataStoreAge data) shape the loaded scene. Ad outcomes are picked through static flags such as
 * Vungle.noFill and Vungle.skipVideo, which the base constructor resets for each test, so a test
 * that sets one clears it before later steps that expect a video.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, run through the scene as a user's commands run it.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void FirstStartOpensTutorialLaterStartReviewNoneAfterDontAskAgain()
    {
        // The first start shows the tutorial over the menu; the second start below sees what this
        // one stored and asks for a review instead.
        Start();
        Assert.True(IsOpen<PopupMenu>() && IsOpen<PopupTutorial>());
        Assert.False(IsOpen<PopupReview>());

        Start();
        Assert.False(IsOpen<PopupTutorial>());
        Assert.True(IsOpen<PopupReview>());
        // DontAskAgain has to be remembered across the next Start for the third check to hold.
        Run("press PopupReview.DontAskAgain");

        Start();
        Assert.False(IsOpen<PopupReview>());
    }

    [Fact]
    public void NormalRunSpawnsALayoutRaisesScoreAndLevelAndShowsANotice()
    {
        Start();
        // 99 frames at the default 0.02 s are 1.98 s of play, so the score reads 09 and no layout
        // has spawned yet.
        Run("press PopupMenu.Play", "frames 99");
        Assert.Equal("09", Score);
        Assert.Equal("00/10", Level);
        Assert.Equal(0, Map.childCount);

        // Two more frames (2.02 s) pass the first level step: the level text turns 01/10, a layout
        // of two obstacles appears on the map and a notice shows 1.
        Run("frames 2");
        Assert.Equal("01/10", Level);
        Assert.Equal(2, Map.childCount);
        var y = Map.GetChild(0).position.y;
        var notice = (LevelNoticeView)Object.FindObjectOfType(typeof(LevelNoticeView), false);
        Assert.Equal("1", notice.GetComponent<Text>().text);

        // After 151 frames in all the score reads 15, and the first obstacle sits lower than where
        // it was recorded.
        Run("frames 50");
        Assert.Equal("15", Score);
        Assert.True(Map.GetChild(0).position.y < y);

        // At 100 frames a second the background still scrolls by the drop speed: 2 of the screen's 10 units a second,
        // over a UV height of two screens.
        var background = Find<ScrollBackground>().GetComponent<RawImage>();
        var uvY = background.uvRect.y;
        // 100 frames of 0.01 s make 1 s; 2 units of a 10-unit screen is 0.2 screens, and over a UV
        // height of two screens that is 0.1.
        Engine.frameTime = 0.01f;
        Run("frames 100");
        Assert.Equal(uvY + 0.1f, background.uvRect.y, 3);
    }

    [Fact]
    public void RunsReportToTheirOwnBoardsAndTheLeaderboardButtonShowsThem()
    {
        Start();
        // The normal run ends after 40 frames with score 4; PlayToGameOver clears noFill on
        // return, so it is set again to keep the cave run's hit on the game-over popup, whose
        // LeaderBoard button is pressed last.
        PlayToGameOver(40);
        Vungle.noFill = true;
        Run("press PopupGameOver.CaveMode", "frames 90", "hit", "press PopupGameOver.LeaderBoard");

        // The printout lists each board's scores sorted high to low and comma-joined; \b keeps 4
        // from matching inside a number such as 14, and the last pattern checks the cave score 9
        // stayed off the normal board.
        Assert.Matches(@"leaderboard_normal: [\d, ]*\b4\b", output.ToString());
        Assert.Matches(@"leaderboard_cave: [\d, ]*\b9\b", output.ToString());
        Assert.DoesNotMatch(@"leaderboard_normal: [\d, ]*\b9\b", output.ToString());
    }

    [Fact]
    public void ObstacleEventsMoveTheirObstacles()
    {
        Start();
        // Spawn returns the obstacle after OnSpaw, so these velocities are the ones spawning set:
        // a plain block falls at 2 units a second and Slow at 1 with gravity off.
        Assert.Equal(new Vector2(0, -2), Spawn("Block", 0, 6).Rb2D.velocity);
        var slow = Spawn("Slow", 1, 5.05f);
        Assert.Equal(new Vector2(0, -1), slow.Rb2D.velocity);
        var drifter = Spawn("Drifter", 3.2f, 0);
        Assert.Equal(new Vector2(1.5f, -2), drifter.Rb2D.velocity);
        var fallerHigh = Spawn("Faller", -1, 6);
        var fallerLow = Spawn("Faller", 1, -3.5f);
        var bumper = Spawn("Bumper", 0, 3);
        var launcher = Spawn("Launcher", -2, 3.05f);
        var thrower = Spawn("Thrower", 2, 2.05f);
        var randomLauncher = Spawn("RandomLauncher", 0, -4);
        var rocket = Spawn("Rocket", 0, -1.97f);
        Assert.Equal(0, slow.Rb2D.gravityScale);
        // Calls the bumper's collision handler directly with an empty Collision2D, since nothing
        // has hit it.
        bumper.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());

        Run("frames 3");
        Assert.Equal(1, slow.Rb2D.gravityScale);
        // Moving right at 1.5 units a second from 3.2 for 0.06 s would reach only about 3.29, so
        // an x below -2.8 means the drifter was carried to the left side.
        Assert.True(drifter.transform.position.x < -2.8f);
        // The two fallers differ only by height: the one spawned at 6 keeps gravity off while the
        // one at -3.5 has turned it on.
        Assert.Equal(0, fallerHigh.Rb2D.gravityScale);
        Assert.Equal(1, fallerLow.Rb2D.gravityScale);
        Assert.Equal(1, bumper.Rb2D.gravityScale);
        Assert.Equal(1, launcher.Rb2D.gravityScale);
        Assert.True(launcher.Rb2D.velocity.y < -3 && launcher.Rb2D.velocity.x > 0.5f);
        Assert.Equal(-2, thrower.Rb2D.velocity.x, 3);
        Assert.Equal(1, randomLauncher.Rb2D.gravityScale);
        Assert.True(randomLauncher.Rb2D.angularVelocity >= 100);
        Assert.True(rocket.Rb2D.velocity.y > 0);

        // 300 frames bound the wait to 6 s of play, so a rocket that never goes inactive fails the
        // assertion below instead of looping forever.
        for (int i = 0; i < 300 && rocket.gameObject.activeInHierarchy; i++)
        {
            Run("frames 1");
        }
        Assert.False(rocket.gameObject.activeInHierarchy);
        var bullets = 0;
        for (int i = 0; i < Map.childCount; i++)
        {
            // Instantiate names copies with a (Clone) suffix, so the rocket's bullets are counted
            // by that name among the map's children.
            bullets += Map.GetChild(i).name == "Bullet(Clone)" ? 1 : 0;
        }
        Assert.Equal(10, bullets);
    }

    [Fact]
    public void KeeperDraggedOntoAHangingObstacleMakesItFall()
    {
        Start();
        var hanger = Spawn("Hanger", 0, 2.5f);
        // The drag's screen point puts the keeper at (0, 2.5), the hanger's own spot; after one
        // frame the hanger is still a kinematic body.
        Run("drag 540 1440", "frames 1");
        Assert.Equal(new Vector3(0, 2.5f, 0), Globals.instance.keeper.transform.position);
        Assert.Equal(RigidbodyType2D.Kinematic, hanger.Rb2D.bodyType);

        Run("touch 0", "frames 10");
        // After the touch and 10 frames it is dynamic and already falling faster than 2.5 units a
        // second.
        Assert.Equal(RigidbodyType2D.Dynamic, hanger.Rb2D.bodyType);
        Assert.True(hanger.Rb2D.velocity.y < -2.5f);
    }

    [Fact]
    public void HitExplodesStopsTheRunRecordsItAndOffersOneSecondChanceWhenAVideoIsReady()
    {
        Start();
        // 120 frames give score 12, the value the leaderboard report below carries.
        PlayToGameOver(120);
        Assert.False(Globals.instance.mainCharacter.m_animate.gameObject.activeSelf);
        Assert.True(Globals.instance.characterExplosion.gameObject.activeSelf);
        // The flash is the only active Image while the shop is closed.
        Assert.NotNull(Object.FindObjectOfType(typeof(Image), false));
        Assert.True(IsOpen<PopupGameOver>());
        Assert.False(IsOpen<PopupGamePlay>() || IsOpen<PopupSecondChance>());
        Assert.Equal(1, Globals.instance.gamePlayData.GameOverCount);
        Assert.Equal(1, Globals.instance.playerDataResult.GetLevelPlay());
        Assert.Contains("Reported score 12 to leaderboard_normal", output.ToString());
        Assert.Contains("[Handheld] vibrate", output.ToString());
        Run("frames 50");
        Assert.Equal("12", Score);
        // 50 frames later the score text still holds the finished run's 12 and the flash Image is
        // gone.
        Assert.Null(Object.FindObjectOfType(typeof(Image), false));

        // With noFill back to false a video is ready, so this run's hit opens the second chance
        // instead of game over.
        Run("press PopupGameOver.Play", "frames 160", "hit");
        Assert.True(IsOpen<PopupSecondChance>());
        Assert.False(IsOpen<PopupGameOver>());
        // A hit after continuing opens game over, not another second chance.
        Run("press PopupSecondChance.Continue", "frames 10", "hit");
        Assert.True(IsOpen<PopupGameOver>());
        Assert.False(IsOpen<PopupSecondChance>());
    }

    [Fact]
    public void SecondChanceResumesAfterAWatchedVideoElseOpensGameOver()
    {
        Start();
        // Default flags leave a video ready, so the hit after 380 frames opens the second chance;
        // the layouts on the map are recorded first.
        Run("press PopupMenu.Play", "frames 380");
        var played = Enumerable.Range(0, Map.childCount).Select(i => Map.GetChild(i).name).ToList();
        Run("hit", "press PopupSecondChance.Continue");
        Assert.True(IsOpen<PopupGamePlay>());
        Assert.True(Globals.instance.mainCharacter.m_animate.gameObject.activeSelf);
        // Continuing clears the map but keeps the score: at one point per 10 frames, as in the
        // other runs, 38 from 380 frames plus 2 from the next 20 reads 40.
        Assert.Equal(0, Map.childCount);
        Run("frames 20");
        Assert.Equal("40", Score);
        // The resumed run goes on to the next layout rather than one it has played.
        Run("frames 260");
        Assert.Equal("03/10", Level);
        Assert.DoesNotContain(Map.GetChild(0).name, played);

        Run("press PopupGameOver.Play", "frames 160", "hit");
        // skipVideo makes the video end unwatched, so Continue goes to game over rather than
        // resuming.
        Vungle.skipVideo = true;
        Run("press PopupSecondChance.Continue");
        Assert.True(IsOpen<PopupGameOver>());
        Assert.False(IsOpen<PopupGamePlay>());

        Vungle.skipVideo = false;
        // Letting the countdown end without pressing Continue also leads to game over.
        Run("press PopupGameOver.Play", "frames 160", "hit", "press PopupSecondChance.OnEndCountDown");
        Assert.True(IsOpen<PopupGameOver>());
        Assert.False(IsOpen<PopupSecondChance>());
    }

    [Fact]
    public void GameOverPlayClearsTheMapAndPlayAtSpecialLevelStartsAtTheSuggestedLevel()
    {
        // Written before Start so the scene finds it stored when it loads; PlayAtSpecialLevel
        // below starts from level 02.
        DataStoreAge.SetData("GameOverData", new List<GameOverData> { new GameOverData(3, 2) });
        Start();
        PlayToGameOver(120);
        // Kept so the layout after the special start can be told apart from this run's first one.
        var firstLayout = Map.GetChild(0).name;
        Assert.Equal(2, Map.childCount);
        Run("press PopupGameOver.Play");
        Assert.Equal(0, Map.childCount);
        Assert.Equal("00", Score);
        Assert.True(IsOpen<PopupGamePlay>());

        Vungle.noFill = true;
        // With noFill the hit opens game over, whose PlayAtSpecialLevel starts a run at level 02
        // and closes the popup.
        Run("frames 50", "hit", "press PopupGameOver.PlayAtSpecialLevel");
        Assert.Equal("02/10", Level);
        Assert.False(IsOpen<PopupGameOver>());
        // 101 frames (2.02 s) reach the next level step, as in a normal run, and the new layout
        // differs from the first run's.
        Run("frames 101");
        Assert.Equal("03/10", Level);
        Assert.NotEqual(firstLayout, Map.GetChild(0).name);
    }

    [Fact]
    public void ShopDrawsLockedSkinsBlackAndASnapSelectsOnlyUnlockedSkins()
    {
        // One recorded game over before Start: the first two skins are drawn white and the last
        // two, still locked, black.
        PlayerPrefs.SetInt("GameOverCount", 1);
        Start();
        Run("press PopupMenu.Shop", "frames 60");
        var content = Find<ListSkinContent>().transform;
        var colors = new List<Color>();
        for (int i = 0; i < content.childCount; i++)
        {
            colors.Add(content.GetChild(i).GetComponent<Image>().color);
        }
        Assert.Equal(new[] { Color.white, Color.white, Color.black, Color.black }, colors);

        // The first swipe snaps to Ruby, which is unlocked, so it becomes the current skin and the
        // character's sprite.
        Run("swipe -12", "frames 60");
        Assert.Equal("Ruby", Globals.instance.shopManager.CurrentSkin.Id);
        Assert.Equal("Ruby", Find<MainCharacterSkinView>().GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Unlocked", Find<ShopDetailView>().GetComponent<Text>().text);

        // The next swipe lands on a locked skin: the selection stays Ruby and the detail text
        // counts the games still needed.
        Run("swipe -12", "frames 60");
        Assert.Equal("Ruby", Globals.instance.shopManager.CurrentSkin.Id);
        Assert.Equal("Play 2 more games to unlock", Find<ShopDetailView>().GetComponent<Text>().text);
    }

    [Fact]
    public void SkinUnlockedByAGameOverSlidesItsNoticeIn()
    {
        Start();
        var notice = Find<SkinUnlockNoticeView>().GetComponent<RectTransform>();
        // The game over at 20 frames unlocks a skin, and its notice's vertical anchored position
        // is checked to whole units as it slides.
        PlayToGameOver(20);
        Run("frames 100");
        Assert.Equal(-100, notice.anchoredPosition.y, 0);
        Run("frames 350");
        Assert.Equal(200, notice.anchoredPosition.y, 0);
    }

    [Fact]
    public async Task RemoteSkinConfigIsReadFromTheURLAndFallsBackWhenTheRequestFails()
    {
        var listener = new HttpListener();
        // Port 20000 plus the process id mod 20000 falls in 20000 to 39999, spreading test
        // processes over different ports.
        var prefix = "http://127.0.0.1:" + (20000 + System.Environment.ProcessId % 20000) + "/";
        listener.Prefixes.Add(prefix);
        listener.Start();
        // The server thread answers one request and ends; awaiting it makes sure the reply was
        // sent before any frames run.
        var serve = Task.Run(() =>
        {
            var context = listener.GetContext();
            var body = System.Text.Encoding.UTF8.GetBytes("{\"link_unlock\":\"https://example.com/special\",\"enable\":1}");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        });
        Start(prefix + "config.json");
        await serve;
        listener.Stop();
        Run("frames 1", "press PopupOpenSpecialLink.Open", "press PopupOpenSpecialLink.ClickOpenLink");
        Assert.Equal(1, Globals.instance.shopManager.GetRemoteConfig().enable);
        Assert.Contains("open URL: https://example.com/special", output.ToString());
        Assert.True(Globals.instance.gamePlayData.ClickedShopRemoteLink);

        // The listener is stopped, so this start's request fails and the config falls back to
        // enable 0 and an empty link.
        Start(prefix + "config.json");
        Run("frames 1");
        Assert.Equal(0, Globals.instance.shopManager.GetRemoteConfig().enable);
        Assert.Equal("", Globals.instance.shopManager.GetRemoteConfig().link_unlock);
    }

    [Fact]
    public void ReviewAndFacebookPopupsSetTheirFlagsAndOpenTheirLinks()
    {
        Start();
        // Both popups close once their link opens, and the Rated and LikeFacebook flags are set.
        Run("press PopupReview.Open", "press PopupReview.Review", "press PopupFacebook.Open", "press PopupFacebook.Like");
        Assert.True(Globals.instance.gamePlayData.Rated && Globals.instance.gamePlayData.LikeFacebook);
        Assert.False(IsOpen<PopupReview>() || IsOpen<PopupFacebook>());
        Assert.Contains("open URL: https://example.com/app/android", output.ToString());
        Assert.Contains("open URL: https://example.com/facebook", output.ToString());
    }

    [Fact]
    public void BannerHidesDuringPlayInterstitialsFollowTheirRatiosAndNoAdsStopsThem()
    {
        // Two recorded game overs before Start; 160 menu frames run before Play, which hides the
        // banner.
        PlayerPrefs.SetInt("GameOverCount", 2);
        Start();
        Run("frames 160", "press PopupMenu.Play");
        Assert.Contains("banner admob-banner-placeholder hidden", output.ToString());
        var shown = new List<string>();
        // Four rounds of hit, Continue, hit, each ending in game over; the fourth buys no ads
        // first.
        for (int i = 0; i < 4; i++)
        {
            if (i == 3)
            {
                Find<PopupGameOver>().BuyNoAdsComplete();
            }
            // Clearing the captured output limits each round's record to the ads logged in that
            // round.
            output.GetStringBuilder().Clear();
            Run("frames 10", "hit", "press PopupSecondChance.Continue", "frames 10", "hit");
            var ads = Regex.Matches(output.ToString(), @"\[(\w+)\] interstitial").Select(match => match.Groups[1].Value);
            var banner = output.ToString().Contains("banner admob-banner-placeholder shown") ? "banner" : "";
            // Appending the banner entry gives an empty string when nothing was logged, the fourth
            // round's expected entry.
            shown.Add(string.Join(" ", ads.Append(banner)));
            Run("press PopupGameOver.Play");
        }
        // The first three rounds alternate between two networks' interstitials, each with a second
        // interstitial and the banner shown again; after no-ads nothing is logged.
        Assert.Equal(new[] { "Chartboost AdMob banner", "Vungle AdMob banner", "Chartboost AdMob banner", "" }, shown);
    }
}
