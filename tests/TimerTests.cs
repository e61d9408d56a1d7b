/*
 * Tests that the two free-coin countdowns kept in PlayerPrefs fall by one per second while the
 * home scene runs, lose the time spent away (read from EXIT_TIME) after a restart, stop at zero,
 * and drive the minute:second labels.
 */
using System;
using UnityEngine;
using Xunit;

public class TimerTests : SceneTest
{
    [Fact]
    public void FreeCoinTimersCountDownOncePerSecond()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);

        h.counter.FreeCoin_Disable();
        h.counter.FreeCoin_Disable_5_Min();
        Assert.Equal(1800f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME"));
        // From 1800 and 300 seconds, this run takes three off each, giving 1797 and 297.
        Engine.Run(3, 0.1f);
        Assert.Equal(1797f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME"));
        Assert.Equal(297f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2"));
    }

    [Fact]
    public void TimeAwayIsTakenOffAfterARestartAndStopsAtZero()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        h.counter.FreeCoin_Disable();
        h.counter.FreeCoin_Disable_5_Min();
        Engine.Quit();
        // As if the game had been quit 400 seconds ago.
        PlayerPrefs.SetString("EXIT_TIME", DateTime.Now.AddSeconds(-400).ToBinary().ToString());

        // The restart reads the EXIT_TIME set above, so 400 seconds come off: 1800 becomes 1400,
        // and 300 stops at 0.
        Engine.Reset();
        Scenes.LayHome();
        Engine.Frame(0.1f);
        Assert.Equal(1400f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2"));
        Engine.Run(1, 0.1f);
        Assert.Equal(1399f, PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME"));
    }

    [Fact]
    public void CountdownLabelsShowMinutesAndSecondsAndClearAtZero()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        // 150 seconds shows as "02:30", and the second timer at zero should blank the stale
        // "04:00".
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME", 150);
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2", 0);
        h.freeCoinTimer.text = "04:00";

        Engine.Frame(0.1f);
        Assert.Equal("02:30", h.spinTimer.text);
        Assert.Equal("", h.freeCoinTimer.text);
    }
}
