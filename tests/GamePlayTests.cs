/*
 * Plays whole runs through the host's script steps and checks what the game prints, shows and
 * saves, from landing and jumping through pickups, deaths and rockets to game over, pause and the
 * shield timer. Each test calls StartRun, often with a callback that seeds saved data, then moves
 * time on with "wait" steps and looks for sounds and music in the text that Run returns. Items,
 * spikes, rockets and pets are placed by hand at Ahead offsets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Takes the first pooled item whose ActionObj is false, so First throws when every item is in
    /// use. The category is set after CreateNewItem, so it replaces any category that call set; the
    /// tests use 0 for an apple, 3 for a shield and 4 for wings.
    /// </summary>
    static GameObject Pickup(int category, float ahead = 2)
    {
        ItemCollectObject item = ItemCollectControl.instance.lstPool.First(i => !i.ActionObj());
        item.CreateNewItem(Ahead(ahead));
        item.category = category;
        return item.gameObject;
    }

    /// <summary>
    /// The idle spike is found before CreateNewSpikeBomer runs, so the returned object is the
    /// placed one only when that call also takes the first idle entry.
    /// </summary>
    static GameObject Spike(float ahead = 2)
    {
        SpikeBomerObject spike = SpikeBomerControl.instance.lstPool.First(i => !i.ActionObj());
        SpikeBomerControl.instance.CreateNewSpikeBomer(Ahead(ahead, 0.5f));
        return spike.gameObject;
    }

    static int Spawned() => ItemCollectControl.instance.lstPool.Count(i => i.ActionObj())
        + SpikeBomerControl.instance.lstPool.Count(s => s.ActionObj()) + ZombiesPlayerControl.instance.lstZombiesPlayer.Count(z => z.ActionObj());

    /// <summary>
    /// Steps 0.02 s at a time until Ahead(0).x reaches x; the 2000-step cap, 40 s of game time,
    /// ends the loop if it never does.
    /// </summary>
    void RunTo(float x)
    {
        for (int i = 0; i < 2000 && Ahead(0).x < x; i++) Run("wait 0.02");
    }

    /// <summary>
    /// Runs at most 500 steps, 10 s of game time, stops after the step whose text brings "end
    /// game", and returns all text gathered.
    /// </summary>
    string RunUntilTheGameEnds()
    {
        string printed = "";
        for (int i = 0; i < 500 && !printed.Contains("end game"); i++) printed += Run("wait 0.02");
        return printed;
    }

    [Fact]
    public void ARunStartsWithARunnerPerOwnedPetAndTheStoredFood()
    {
        AdmobControl.instance.showInterstitial();
        string printed = StartRun(() =>
        {
            DataGame.AddInventoryPet(3);
            DataGame.setI("Keyinventorycollectitem0", 4);
        });
        Assert.Contains("music MX_GamePlay 1", printed);
        // Pet 0, owned from the start, plus pet 3 gives two runners, one of them showing model 3.
        Assert.Equal(2, Runners().Count);
        Assert.Contains(Runners(), r => r.lstPlayerModel[3].activeSelf);
        Assert.Equal(new[] { 0f, 30f }, new[] { "Ground0", "Ground1" }.Select(g => Find(g).transform.position.x));
        Assert.Equal(new[] { "x4", "x0", "x0", "Score: 0" }, new[] { "Apple", "Bread", "Cheese", "Score" }.Select(TextOf));
        Assert.Equal("interstitial shown\n", Printed(AdmobControl.instance.showInterstitial));
    }

    [Fact]
    public void RunnersLandRunJumpTwiceAndTheCameraFollows()
    {
        StartRun();
        // The first 0.6 s covers the drop onto the ground, marked by the landing sound.
        Assert.Contains("sound FX_ColliderGround 1", Run("wait 0.6"));
        PlayerObject runner = Runners()[0];
        float x = runner.transform.position.x;
        Run("wait 0.5");
        Assert.True(runner.transform.position.x > x + 2.5f);
        Assert.True(PlayerControl.instance.SpeedRun > 300);
        // The camera stays 4 ahead of the runner in x, to 3 decimal places, and the score text
        // shows the distance run.
        Assert.Equal(runner.transform.position.x + 4, Find("Main Camera").transform.position.x, 3);
        Assert.Equal("Score: " + Utils.DistancePlayer, TextOf("Score"));
        Assert.True(Utils.DistancePlayer > 0);
        Assert.Contains("sound FX_Jump 1", Run("down", "wait 0.5"));
        Assert.True(runner.transform.position.y > 1.5f);
        // A second press while airborne plays the double jump; releasing and waiting brings the
        // landing sound and the RUN state back.
        Assert.Contains("sound FX_DoubleJump 1", Run("up", "down", "wait 0.2"));
        Assert.Contains("sound FX_ColliderGround 1", Run("up", "wait 0.5"));
        Assert.Equal((int)Constraints.STATE_PLAYER.RUN, runner.statePlayer);
    }

    [Fact]
    public void AThirdTapInTheAirDoesNothing()
    {
        StartRun();
        Run("wait 0.6");
        // Three presses 0.3 s apart after landing: only the first two make a sound, so each sound
        // appears exactly once.
        string printed = Run("down", "wait 0.3", "up", "down", "wait 0.3", "up", "down", "wait 0.3");
        Assert.Equal(1, Times(printed, "sound FX_Jump 1"));
        Assert.Equal(1, Times(printed, "sound FX_DoubleJump 1"));
    }

    [Fact]
    public void TheTrackIsLaidAheadFilledAndClearedBehind()
    {
        StartRun();
        Run("wait 0.6");
        PlayerControl.instance.ActionWings();
        RunTo(12);
        // By x = 12 the third ground piece sits at 60, 30 past Ground1, and three things are in
        // action on the track.
        Assert.Equal(60, Find("Ground2").transform.position.x);
        Assert.Equal(3, Spawned());
        RunTo(30);
        Assert.False(Shown("Ground0"));
        RunTo(42);
        Assert.Equal(90, Find("Ground0").transform.position.x);
        Assert.True(Shown("Ground0"));
        RunTo(62);
        Assert.False(Shown("Enviroment0"));
        PlayerControl.instance.ActionWings();
        RunTo(120);
        PlayerControl.instance.ActionWings();
        RunTo(182);
        Assert.Equal(360, Find("Enviroment0").transform.position.x);
        Assert.True(Shown("Enviroment0"));
    }

    [Fact]
    public void FoodShieldsAndWingsArePickedUp()
    {
        StartRun();
        Run("wait 0.6");
        Pickup(0);
        // An apple plays its sound, adds one to the stored count and gives a score of 2.
        Assert.Contains("sound FX_CollectApple 1", Run("wait 0.5"));
        Assert.Equal("x1", TextOf("Apple"));
        Assert.Equal(1, DataGame.getI("Keyinventorycollectitem0"));
        Assert.Equal(2, Utils.ScoreCurrent);
        Pickup(3);
        Assert.Contains("sound FX_CollectShield 1", Run("wait 0.5"));
        Assert.True(Runners()[0].shieldModel.activeSelf);
        Spike();
        // With the shield on, the spike and the rocket both explode and nobody dies; together with
        // the shield pickup they take the score from 2 to 8, and the wings later take it to 11.
        RocketControl.instance.rocketObj.ActionShow(Ahead(3, 1));
        string printed = Run("wait 0.5");
        Assert.Contains("sound FX_BombExplosion 1", printed);
        Assert.Contains("sound FX_RocketExlosion 1", printed);
        Assert.DoesNotContain("FX_PlayerDie", printed);
        Assert.Equal(8, Utils.ScoreCurrent);
        Pickup(4);
        Assert.Contains("sound FX_CollectWings 1", Run("wait 0.5"));
        Run("wait 1");
        Assert.True(Runners()[0].wingModel.activeSelf);
        Assert.True(Runners()[0].transform.position.y > 2);
        Assert.Equal(11, Utils.ScoreCurrent);
    }

    [Fact]
    public void AWaitingPetJoinsTheLine()
    {
        StartRun();
        Run("wait 0.6");
        // Pet 5 waits 2 ahead. Collecting it plays its sound and leaves nothing in action, and it
        // joins as a runner within 1.5 of Ahead(0), for a score of 3.
        ZombiesPlayerControl.instance.CreateNewZombiesPlayer(Ahead(2, 0.5f), 5);
        Assert.Contains("sound FX_CollectZombie 1", Run("wait 0.5"));
        Assert.Equal(0, Spawned());
        Assert.Equal(2, Runners().Count);
        Assert.Contains(Runners(), r => r.lstPlayerModel[5].activeSelf && System.Math.Abs(r.transform.position.x - Ahead(0).x) < 1.5f);
        Assert.Equal(3, Utils.ScoreCurrent);
        Run("key S");
        Assert.Equal(3, Runners().Count);
    }

    [Fact]
    public void SpikeBombsKillUnlessInTestModeAndLeftoversAreCleared()
    {
        StartRun();
        // Key S adds a second runner, so a single death still leaves one runner for the Single
        // check.
        Run("wait 0.6", "key S", "wait 0.4");
        GameObject item = Pickup(0, -6), spike = Spike(-6);
        Run("wait 1");
        Assert.False(item.activeSelf || spike.activeSelf);
        Run("set GamePlayManager isTest true");
        Spike();
        Assert.DoesNotContain("FX_PlayerDie", Run("wait 0.5"));
        Run("set GamePlayManager isTest false");
        Spike();
        Assert.Contains("sound FX_PlayerDie 1", Run("wait 0.5"));
        Assert.Single(Runners());
        Assert.Equal(6, Utils.ScoreCurrent);
    }

    [Fact]
    public void RocketsComeFromSixtySecondsOnAndKillARunner()
    {
        StartRun();
        Run("wait 0.6", "key S", "wait 0.4");
        RocketControl.instance.rocketObj.ActionShow(Ahead(3, 1));
        Assert.Contains("sound FX_RocketExlosion 1", Run("wait 0.5"));
        Assert.Single(Runners());
        Assert.False(Shown("Rocket"));
        // Counted from StartRun returning, 0.6 + 0.4 + 0.5 + 58.3 = 59.8 s pass with no flight
        // sound and 60.0 s brings one; the next comes after 89.8 s and by 90.0 s, 30 s later.
        Assert.DoesNotContain("FX_RocketFly", Run("wait 58.3"));
        Assert.Contains("sound FX_RocketFly 1", Run("wait 0.2"));
        Assert.DoesNotContain("FX_RocketFly", Run("wait 29.8"));
        Assert.Contains("sound FX_RocketFly 1", Run("wait 0.2"));
    }

    [Fact]
    public void RunnersDieOnFallingOrDroppingBehind()
    {
        StartRun();
        Run("wait 0.6", "key S", "wait 0.4");
        PlayerObject front = Runners()[0], back = Runners()[1];
        // A runner moved 9 behind Ahead(0) dies within two frames; the front runner then falls
        // below y 0, and its death ends the game.
        back.transform.position = Ahead(-9);
        Assert.Contains("sound FX_PlayerDie 1", Run("wait 0.04"));
        Assert.False(back.gameObject.activeSelf);
        Assert.Contains("sound FX_PlayerDie 1", RunUntilTheGameEnds());
        Assert.Empty(Runners());
        Assert.True(front.transform.position.y < 0);
    }

    [Fact]
    public void GameOverShowsAndSavesTheBeatenHighScore()
    {
        StartRun(() => DataGame.setI("HIGHT_SCORE", 5));
        RunUntilTheGameEnds();
        Assert.False(Shown("PanelGameOver"));
        Assert.Contains("sound FX_GameOver 1", Run("wait 2"));
        // The final score is ScoreCurrent plus the distance cut to an int; beating 5 saves it as
        // the new high score.
        int score = Utils.ScoreCurrent + (int)Utils.DistancePlayer;
        Assert.True(score > 5);
        Assert.Equal("Score: " + score, TextOf("GameOverScore"));
        Assert.Equal("High Score: " + score, TextOf("GameOverHighScore"));
        Assert.Equal(score, DataGame.getI("HIGHT_SCORE"));
        Assert.Equal("sound FX_ButtonClick 1\n", Run("send PanelGameOver ButtonShare"));
        Assert.Contains("music MX_GamePlay 1", Run("send PanelGameOver ButtonReload", "wait 0.1"));
        Assert.Single(Runners());
        Assert.False(Shown("PanelGameOver"));
    }

    [Fact]
    public void AHighScoreNotBeatenIsKeptAndReported()
    {
        StartRun(() => DataGame.setI("HIGHT_SCORE", 999999));
        RunUntilTheGameEnds();
        Run("wait 2");
        Assert.Equal("High Score: 999999", TextOf("GameOverHighScore"));
        Assert.Equal(999999, DataGame.getI("HIGHT_SCORE"));
        Assert.Contains("music MX_GameMenu 1", Run("send PanelGameOver ButtonMenu", "wait 0.1"));
        Assert.Contains("leaderboard 0: best 999999", Run("send PanelMain ButtonLeaderboard"));
    }

    [Fact]
    public void PauseFreezesTheRunAndSavesTheVolumes()
    {
        StartRun(() => DataGame.setF("DATA_SOUND", 0.6f));
        Run("wait 0.6");
        Assert.Contains("music paused", Run("send PanelGameMain ButtonPause"));
        Vector3 at = Runners()[0].transform.position;
        Run("wait 1");
        // Exact equality needs no movement at all; Engine.Frame skips FixedUpdate and Physics.Step
        // whenever Time.timeScale is 0.
        Assert.Equal(at, Runners()[0].transform.position);
        // Each slider value is saved when SetSoundMusic is sent; the sound volume keeps its seeded
        // 0.6 until its own slider changes.
        Run("set PauseMusic value 0.3", "send PanelPause SetSoundMusic");
        Assert.Equal(new[] { 0.3f, 0.6f }, new[] { DataGame.getF("DATA_MUSIC"), DataGame.getF("DATA_SOUND") });
        Run("set PauseSound value 0.5", "send PanelPause SetSoundMusic");
        Assert.Equal(new[] { 0.3f, 0.5f }, new[] { DataGame.getF("DATA_MUSIC"), DataGame.getF("DATA_SOUND") });
        Assert.Contains("music resumed 0.3", Run("send PanelPause ButtonResume", "wait 0.6"));
        Assert.False(Shown("PanelPause"));
        Assert.True(Runners()[0].transform.position.x > at.x);
        Assert.Contains("music MX_GameMenu 0.3", Run("send PanelGameMain ButtonPause", "send PanelPause ButtonMenu", "wait 0.1"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ASecondShieldRestartsItsFifteenSeconds()
    {
        StartRun();
        PlayerControl.instance.ActionShield();
        Run("wait 10");
        PlayerControl.instance.ActionShield();
        // The first shield would run out at 15 s, inside this 14.9 s wait. Still being on at 24.9
        // s and off by 25.1 s shows the second shield restarted the 15 s at 10 s.
        Run("wait 14.9");
        Assert.True(PlayerControl.instance.isShield);
        Run("wait 0.2");
        Assert.False(PlayerControl.instance.isShield);
        Assert.False(Find("Player0").GetComponent<PlayerObject>().shieldModel.activeSelf);
    }
}
