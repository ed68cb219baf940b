/*
 * Drives the campaign and career-event menus end to end: each test loads the main menu with an
 * action that seeds PlayerPrefs, steps it with Game.Do commands (clicks named as class and member,
 * waits, swipes), then checks texts, active objects, button states and saved keys. The expected
 * figures follow one rule: the fee is 100 per level, the reward 300 per level with the doubled
 * amount in brackets, both halved on a replay, and payments come straight out of Money.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampaignTests
{
    /// <summary>
    /// The 0.1 s wait lets the campaign panel fill in its texts before the caller reads them.
    /// </summary>
    static void OpenCampaign(System.Action prefs = null)
    {
        Game.Load("MainMenu", prefs);
        Game.Do("click MainMenuMTM.campaignbt", "wait 0.1");
    }

    [Fact]
    public void CampaignStartsTheFirstLevelForItsFee()
    {
        OpenCampaign(() => PlayerPrefs.SetInt("fps", 45));
        Assert.Equal("Entry Fee 100 Cow Dollars", Game.Text("Campaign/entryfeetxt"));
        Assert.Equal("You will win 300 (600) Cow Dollars", Game.Text("Campaign/rewardtxt"));
        Assert.Equal("Tier 1", Game.Text("Campaign/tiertxt"));
        Assert.StartsWith("Welcome to MTL.", Game.Text("Campaign/instructiontxt"));
        // Level 2 is not completed on this fresh profile, so its start is locked with the reason
        // shown.
        Game.Do("click CampaignEditor.LevelRight", "wait 0.1");
        Assert.False(Game.Get<Button>("Campaign/startgame").interactable);
        Assert.Equal("You haven't completed the previous level.", Game.Text("Campaign/starttxt"));
        // Back on level 1, starting takes the 100 fee and saves stage and SkillLevel 1 before the
        // race button loads CheckPointMaster.
        Game.Do("click CampaignEditor.LevelLeft", "wait 0.1", "click CampaignEditor.StartGame");
        Assert.Equal(400, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("stage"));
        Assert.Equal(1, PlayerPrefs.GetInt("SkillLevel"));
        Assert.True(Game.Active("Campaign/StartRace"));
        Game.Do("click CampaignEditor.StartRacebt", "wait 0.1");
        Assert.Equal("CheckPointMaster", EngineHost.loadedScene);
        Assert.Equal(45, Application.targetFrameRate);
    }

    [Fact]
    public void FeeRewardAndSkillFollowTheLevelAndAReplayPaysHalf()
    {
        // LevelCompleted 5 is past level 3, so this is a replay: fee 300, reward 3 × 300 = 900
        // halved to 450.
        OpenCampaign(() => { PlayerPrefs.SetInt("LevelCompleted", 5); PlayerPrefs.SetInt("LevelNumber", 3); });
        Assert.Equal("Entry Fee 300 Cow Dollars", Game.Text("Campaign/entryfeetxt"));
        Assert.Equal("You will win 450 (900) Cow Dollars", Game.Text("Campaign/rewardtxt"));
        Assert.Equal("As you have completed this level already. The reward will be less.", Game.Text("Campaign/warning"));

        // Level 12 with LevelCompleted 12 is the newest level, so it pays in full: 12 × 300 =
        // 3600.
        OpenCampaign(() => { PlayerPrefs.SetInt("LevelCompleted", 12); PlayerPrefs.SetInt("LevelNumber", 12); PlayerPrefs.SetInt("Money", 5000); });
        Assert.Equal("Entry Fee 1200 Cow Dollars", Game.Text("Campaign/entryfeetxt"));
        Assert.Equal("You will win 3600 (7200) Cow Dollars", Game.Text("Campaign/rewardtxt"));
        // Starting leaves 5000 − 1200 = 3800 and stores the 3600 reward; level 12 gives stage and
        // SkillLevel 2.
        Game.Do("click CampaignEditor.StartGame");
        Assert.Equal(2, PlayerPrefs.GetInt("SkillLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
        Assert.Equal(3800, PlayerPrefs.GetInt("Money"));
        Assert.Equal(3600, PlayerPrefs.GetInt("Reward"));
    }

    [Fact]
    public void StartIsLockedOnlyWhenTheFeeIsOverTheMoney()
    {
        // Boundary: 99 is under the 100 fee, so start locks and a video is offered; exactly 100
        // unlocks it.
        OpenCampaign(() => PlayerPrefs.SetInt("Money", 99));
        Assert.False(Game.Get<Button>("Campaign/startgame").interactable);
        Assert.StartsWith("You haven't got enough Cow Dollars", Game.Text("Campaign/starttxt"));
        Assert.True(Game.Active("Campaign/watchvideo"));
        OpenCampaign(() => PlayerPrefs.SetInt("Money", 100));
        Assert.True(Game.Get<Button>("Campaign/startgame").interactable);
        Assert.False(Game.Active("Campaign/watchvideo"));
    }

    [Fact]
    public void SwipesStepTheLevelWithinOneToThirty()
    {
        OpenCampaign();
        Game.Do("swipe left");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("2", Game.Text("Campaign/levelnumbertxt"));
        Game.Do("swipe right");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNumber"));
        // Level 1 is the lower end, so a further right swipe stays there.
        Game.Do("swipe right");
        Assert.Equal(1, Game.Get<CampaignEditor>("Campaign").levelnumber);
        // A release 20 pixels from the press, a frame later, is too short a drag to count as a
        // swipe.
        EngineHost.MouseDown(new Vector3(960, 540, 0));
        EngineHost.Frame();
        EngineHost.MouseUp(new Vector3(940, 540, 0));
        Game.Do("wait 0.05");
        Assert.Equal(1, Game.Get<CampaignEditor>("Campaign").levelnumber);
        OpenCampaign(() => PlayerPrefs.SetInt("LevelNumber", 30));
        Game.Do("swipe left");
        Assert.Equal(30, Game.Get<CampaignEditor>("Campaign").levelnumber);
    }

    [Fact]
    public void MoneyFigureAnimatesOnceAfterAChange()
    {
        // ChangeMoney 1 makes the figure count up to 800 instead of jumping; the flag is cleared
        // at once, so the animation runs once.
        OpenCampaign(() => { PlayerPrefs.SetInt("ChangeMoney", 1); PlayerPrefs.SetInt("Money", 800); });
        Assert.NotEqual("Cow Dollars 800", Game.Text("Campaign/moneytxt"));
        Assert.Equal(0, PlayerPrefs.GetInt("ChangeMoney"));
        Game.Do("wait 2.1");
        Assert.Equal("Cow Dollars 800", Game.Text("Campaign/moneytxt"));
    }

    /// <summary>
    /// Opens the events list, then clicks the SpendMoney member named by button, which opens
    /// EventPanel for that event.
    /// </summary>
    static void OpenEvent(string button, System.Action prefs)
    {
        Game.Load("MainMenu", prefs);
        Game.Do("click MainMenuMTM.rewardbt", "click SpendMoney." + button);
    }

    [Fact]
    public void CareerEventsAppearInTurnAndAPickIsSaved()
    {
        // Owning both rookie events reveals the second rookie row and the first semi-pro event,
        // but not the next semi-pro one or the completed badge.
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("rookie1", 1); PlayerPrefs.SetInt("rookie2", 1); });
        Game.Do("click MainMenuMTM.rewardbt");
        Assert.True(Game.Active("Rewards/r2"));
        Assert.True(Game.Active("Rewards/sp1"));
        Assert.False(Game.Active("Rewards/sp2"));
        Assert.False(Game.Active("Rewards/gamecompleted"));
        Game.Do("click SpendMoney.semipro1");
        Assert.Equal(3, PlayerPrefs.GetInt("RewardPicked"));
        Assert.True(Game.Active("EventPanel"));
        // The first wait lets the panel finish opening; after quit the list returns at once and
        // the panel is gone 1.2 s later.
        Game.Do("wait 1.2", "click ScaleUpDownandOff.quit");
        Assert.True(Game.Active("Rewards"));
        Game.Do("wait 1.2");
        Assert.False(Game.Active("EventPanel"));
    }

    [Fact]
    public void OnlineEventsFollowTheLastProEventAndCompletionNeedsLevelThirtyOne()
    {
        // pro4 plus onlinepack4 shows the online challenges; the completed badge needs
        // LevelCompleted 31, not 30.
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("pro4", 1); PlayerPrefs.SetInt("onlinepack4", 1); PlayerPrefs.SetInt("LevelCompleted", 30); });
        Game.Do("click MainMenuMTM.rewardbt");
        Assert.True(Game.Active("Rewards/onlinechallenges"));
        Assert.True(Game.Active("Rewards/online1b"));
        Assert.False(Game.Active("Rewards/gamecompleted"));
        Game.Load("MainMenu", () => { PlayerPrefs.SetInt("onlinepack4", 1); PlayerPrefs.SetInt("LevelCompleted", 31); });
        Game.Do("click MainMenuMTM.rewardbt");
        Assert.True(Game.Active("Rewards/gamecompleted"));
    }

    [Fact]
    public void EventPanelSellsTheEventAndItStartsAtOnceForItsEntry()
    {
        // Buying rookie1 takes its 1000 price (2500 → 1500); starting the race later takes the
        // 1000 entry too, leaving 500.
        OpenEvent("rookie1", () => PlayerPrefs.SetInt("Money", 2500));
        Assert.Equal("Info, Rookie, Short Fun Race, 1 Lap", Game.Text("EventPanel/infotxt"));
        Assert.Equal("This will cost Cow Dollars      $ 1000", Game.Text("EventPanel/costtxt"));
        Assert.False(Game.Active("Rewards"));
        Game.Do("click ScaleUpDownandOff.buywithcowdollars");
        Assert.Equal(1500, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("rookie1"));
        Assert.True(Game.Active("EventPanel/startbutton"));
        Assert.False(Game.Active("EventPanel/buybutton"));
        Assert.Equal("Entry $1000", Game.Text("EventPanel/moneytxt"));
        Assert.Equal("Reward for winning $2000 ($4000)", Game.Text("EventPanel/costtxt"));
        Game.Do("wait 1.2");
        Assert.True(Game.Obj("EventPanel").transform.localScale.x >= 1);
        // Starting hides the panel and opens the truck picker, whose own start button loads
        // RaceFullClimb.
        Game.Do("click ScaleUpDownandOff.startreward", "click PickTruck.rightarrow", "wait 2");
        Assert.False(Game.Active("EventPanel"));
        Assert.True(Game.Active("CarSelectRig/startrewardraces"));
        Game.Do("click ScaleUpDownandOff.startsrewardrace EventPanel");
        Assert.Equal("RaceFullClimb", EngineHost.loadedScene);
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Reward"));
    }

    [Fact]
    public void StartingAnOwnedEventTakesTheEntryAndLoadsItsScene()
    {
        // An owned pro3 skips buying: its 4000 entry leaves 5000 − 4000 = 1000.
        OpenEvent("pro3", () => { PlayerPrefs.SetInt("Money", 5000); PlayerPrefs.SetInt("pro3", 1); });
        Assert.Equal("Entry $4000", Game.Text("EventPanel/moneytxt"));
        Game.Do("click ScaleUpDownandOff.startreward");
        Assert.True(Game.Get<PickTruck>("CarSelectRig").picking);
        Game.Do("click ScaleUpDownandOff.startsrewardrace");
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
        Assert.Equal(3, PlayerPrefs.GetInt("SkillLevel"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Reward"));
        // The −1 default proves SouthRace was written as 0, not just missing.
        Assert.Equal(0, PlayerPrefs.GetInt("SouthRace", -1));
        Assert.Equal("NorthRace", EngineHost.loadedScene);
    }

    [Fact]
    public void EventMoneyChecksAreStrict()
    {
        // Money equal to the 4000 entry is refused, so the menu stays loaded.
        OpenEvent("pro3", () => { PlayerPrefs.SetInt("Money", 4000); PlayerPrefs.SetInt("pro3", 1); });
        Game.Do("click ScaleUpDownandOff.startsrewardrace");
        Assert.Equal("Sorry you dont have enough money to enter this event.", Game.Text("EventPanel/nomoneytxt"));
        Assert.Equal("MainMenu", EngineHost.loadedScene);

        // With exactly 4000, buying pro3 neither happens nor shows the no-money notice; at 3999
        // the notice shows, then hides within 2.1 s.
        OpenEvent("pro3", () => PlayerPrefs.SetInt("Money", 4000));
        Game.Do("click ScaleUpDownandOff.buywithcowdollars");
        Assert.False(PlayerPrefs.HasKey("pro3"));
        Assert.False(Game.Active("EventPanel/nomoney"));

        OpenEvent("pro3", () => PlayerPrefs.SetInt("Money", 3999));
        Game.Do("click ScaleUpDownandOff.buywithcowdollars");
        Assert.True(Game.Active("EventPanel/nomoney"));
        Game.Do("wait 2.1");
        Assert.False(Game.Active("EventPanel/nomoney"));
        Assert.True(Game.Active("Rewards"));
        Assert.Equal(3999, PlayerPrefs.GetInt("Money"));
    }
}
