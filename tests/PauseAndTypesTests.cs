/*
 * Checks the pause menu's time and volume handling, the restart and reward options, and a status
 * helper from the games library. Each restart or reward test starts with `Race`, which loads the
 * South race with 500 money, a 100 entry fee and a 300 reward, then lets 1.5 s run. A restart is
 * detected by the scene's time since load dropping below 0.1 s. Because every `Race` call reloads
 * through `Game.Load`, the web proxy is reset to the closed port each time.
 */
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PauseAndTypesTests
{
    /// <summary>
    /// The optional callback runs after the defaults, so it can override any of them.
    /// </summary>
    static void Race(System.Action prefs = null)
    {
        Game.Load("SouthRace", () =>
        {
            PlayerPrefs.SetInt("SkillLevel", 1); PlayerPrefs.SetInt("Money", 500); PlayerPrefs.SetInt("EntryFee", 100); PlayerPrefs.SetInt("Reward", 300);
            if (prefs != null) prefs();
        });
        Game.Do("wait 1.5");
    }

    /// <summary>
    /// `Race` has already run 1.5 s, so a time since load under 0.1 s can only follow a fresh
    /// reload of the same scene.
    /// </summary>
    static bool Reloaded() { return EngineHost.loadedScene == "SouthRace" && Time.timeSinceLevelLoad < 0.1f; }

    [Fact]
    public void PauseStopsTimeAndResumeBringsItBack()
    {
        Race();
        Assert.True(Game.Active("PauseMenu/showmessage"));
        // Pausing sets time scale and listener volume to 0, so `Time.time` stays frozen through a
        // 1 s wait. Pausing again restores both to 1.
        Game.Do("wait 2", "click PauseMenu.Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Game.Active("PauseMenu/MainMenu"));
        float time = Time.time;
        Game.Do("wait 1");
        Assert.Equal(time, Time.time);
        Game.Do("click PauseMenu.Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Game.Active("PauseMenu/MainMenu"));
        Game.Do("click PauseMenu.MainMenubt");
        Assert.Equal("MainMenu", EngineHost.loadedScene);
    }

    [Fact]
    public void RestartNeedsThePageCheckUnlessAdvertsArePaid()
    {
        Race();
        // The closed proxy gives no reply, so a restart shows the no-internet notice and does not
        // reload.
        Game.Do("click PauseMenu.Restart");
        Assert.True(Game.Active("PauseMenu/nointernet"));
        Assert.False(Reloaded());

        Race();
        Game.Proxy("<html itemtype=\"http://schema.org/WebPage\">");
        Game.Do("click PauseMenu.Restart");
        Assert.True(Reloaded());
        Assert.Equal(1, Advertisement.shown);

        // With the paid-adverts key saved, the restart reloads and shows no advert, even though
        // the proxy is still closed.
        Race(() => PlayerPrefs.SetInt("paidadverts03_04_17", 1));
        Game.Do("click PauseMenu.Restart");
        Assert.True(Reloaded());
        Assert.Equal(0, Advertisement.shown);
    }

    [Fact]
    public void RestartAndPayTakesTheFeeOnlyFromMoreMoneyThanTheFee()
    {
        Race();
        // 500 − 100 fee = 400 saved, then the race reloads.
        Game.Do("click PauseMenu.RestartAndPay");
        Assert.Equal(400, PlayerPrefs.GetInt("Money"));
        Assert.True(Reloaded());
        // Money equal to the fee is refused: the notice shows and the 100 stays.
        Race(() => PlayerPrefs.SetInt("Money", 100));
        Game.Do("click PauseMenu.RestartAndPay");
        Assert.True(Game.Active("PauseMenu/nocowdollars"));
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        Assert.False(Reloaded());
    }

    [Fact]
    public void RestartAndSkipSpendsASkip()
    {
        Race();
        Game.Do("click PauseMenu.RestartAndSkip");
        Assert.True(Game.Active("PauseMenu/noskipmessage"));
        Race(() => PlayerPrefs.SetInt("advertskip", 2));
        Game.Do("click PauseMenu.RestartAndSkip");
        Assert.Equal(1, PlayerPrefs.GetInt("advertskip"));
        Assert.True(Reloaded());
    }

    [Fact]
    public void SkipOrWatchForARewardAddsItOnce()
    {
        Race(() => PlayerPrefs.SetInt("advertskip", 1));
        // One skip is spent and the 300 reward is added once (500 → 800) before returning to the
        // main menu.
        Game.Do("click PauseMenu.SkipAndReward", "wait 0.5");
        Assert.Equal(800, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("advertskip"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);
        Race();
        // Watching an advert gives the same 800 and counts one advert shown.
        Game.Do("click PauseMenu.WatchAndReward", "wait 0.5");
        Assert.Equal(800, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, Advertisement.shown);
        Race();
        // Without a skip, the reward is refused and money stays at 500.
        Game.Do("click PauseMenu.SkipAndReward");
        Assert.True(Game.Active("PauseMenu/noskipmessage"));
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
    }

    [Theory]
    [InlineData(ResponseStatus.Success, true)]
    [InlineData(ResponseStatus.SuccessWithStale, true)]
    [InlineData(ResponseStatus.InternalError, false)]
    [InlineData((ResponseStatus)0, false)]
    public void OnlyPositiveStatusesAreSuccesses(ResponseStatus status, bool success)
    {
        Assert.Equal(success, CommonTypesUtil.StatusIsSuccess(status));
    }
}
