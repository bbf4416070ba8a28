/*
 * Drives the example through the entry points a typed session uses, and checks what it prints,
 * what it shows and what it saves. Launch sets every writable static field back to the value
 * recorded before any test started the game, gives the prefs a file of their own and builds the
 * menu. Play then runs commands and returns the printed text followed by the screen. The tests
 * share the console and all that static state, so the assembly attribute turns off parallel runs,
 * and each test must call Launch before anything else.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, then the rules those rest on. Each launch is a fresh run
/// of the example as a new process would start it, with the test's own prefs file.
/// </summary>
public class GameTests
{
    /// <summary>The static fields of the game, the example and the stand-in as a new process has them.</summary>
    static readonly (FieldInfo field, object value)[] fresh = new[] { typeof(MEnu), typeof(Game), typeof(Engine) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own new temporary file, and
    /// an empty file reads as no saved keys.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();

    void Launch()
    {
        // PlayerPrefs' cache goes back to unread, so the next prefs read uses the file named
        // below.
        foreach (var (field, value) in fresh)
            field.SetValue(null, value);
        // This has to be set before prefs are first read, because the path is read only when the
        // cache loads.
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        // The menu's startup output is thrown away, and Play then switches to a writer of its own.
        Console.SetOut(TextWriter.Null);
        // Start, not Main, so nothing waits on console input.
        Game.Start();
    }

    /// <summary>Runs typed commands; returns what was printed and the screen after them.</summary>
    static string Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands)
            Game.Command(command);
        // The printed text comes first and the screen after it, so a Contains check matches in
        // either part.
        return output + Game.Screen();
    }

    static int Coins => PlayerPrefs.GetInt(GameManager.TotalCoin);

    /// <summary>
    /// Splitting on the part gives one more piece than there are matches: "a x a" split on "a"
    /// gives 3 pieces, so the count is 2.
    /// </summary>
    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void First_launch_locks_balloons_2_to_9_and_turns_sound_on_and_a_later_launch_keeps_saved_values()
    {
        Launch();
        var locks = new[] { GameManager.All_game2, GameManager.All_Game3, GameManager.All_game4, GameManager.All_game5, GameManager.All_game6, GameManager.All_game7, GameManager.All_game8, GameManager.All_game9 };
        Assert.All(locks, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
        Assert.Equal(1, PlayerPrefs.GetInt(GameManager.SoundToggleRise));

        // Turning the sound off is a change the second launch must find in the file, next to the
        // lock cleared and saved by hand.
        Play("tap OnClickMusics_btn");
        PlayerPrefs.SetInt(GameManager.All_game2, 0);
        PlayerPrefs.Save();
        Launch();
        Assert.Equal(0, PlayerPrefs.GetInt(GameManager.SoundToggleRise));
        Assert.Equal(0, PlayerPrefs.GetInt(GameManager.All_game2));
        Assert.Equal(1, PlayerPrefs.GetInt(GameManager.All_Game3));
    }

    [Fact]
    public void Sound_toggle_switches_icon_volume_and_saved_setting()
    {
        Launch();
        Assert.Contains("Audio_B: image SoundOff", Play("tap OnClickMusics_btn"));
        Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt(GameManager.SoundToggleRise)));
        Assert.Contains("Audio_B: image SoundOn", Play("tap OnClickMusics_btn"));
        Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt(GameManager.SoundToggleRise)));
    }

    [Fact]
    public void Play_shows_one_interstitial_and_loads_the_round_however_often_it_is_tapped()
    {
        Launch();
        var output = new StringWriter();
        Console.SetOut(output);
        // Both taps land before any frame runs, so the one scene load and the single ad are
        // settled by the one frame.
        Game.Tap("OnClickPlay");
        Game.Tap("OnClickPlay");
        Engine.Frame();
        Assert.Equal(1, Count(output.ToString(), "BalloonsAD interstitial"));
        Assert.Equal("PlayGame", Application.loadedLevelName);
    }

    [Fact]
    public void Rate_us_and_privacy_policy_open_their_addresses()
    {
        Launch();
        var output = Play("tap OnRateus", "tap privacy_Policy");
        Assert.Contains("Open URL: market://details?id=com.Balloons.risemat.goup", output);
        Assert.Contains("Open URL: http://privacy.example/policy.html", output);
    }

    [Fact]
    public void More_games_opens_from_its_button_or_a_second_escape_links_16_stores_and_answers_no_and_yes()
    {
        Launch();
        var opened = Play("tap ON_UIGame");
        Assert.Contains("Ad shown: video", opened);
        Assert.Contains("MoreGames: panel", opened);
        // These are all of UIgms' own public methods except the two answer buttons, which are the
        // same names Game registers.
        var stores = typeof(UIgms).GetMethods().Where(m => m.DeclaringType == typeof(UIgms) && m.Name != "Onyeclick" && m.Name != "OnNoclick");
        var links = Play(stores.Select(m => "tap " + m.Name).ToArray()).Split('\n').Where(l => l.StartsWith("Open URL: market://"));
        Assert.Equal(16, links.Distinct().Count());

        Assert.Contains("Menu: panel", Play("tap OnNoclick"));
        // The first Escape leaves the menu showing, and the second one opens the more-games panel.
        Assert.Contains("Menu: panel", Play("key Escape"));
        Assert.Contains("MoreGames: panel", Play("key Escape"));
        Play("tap Onyeclick");
        Assert.True(Game.quit);
    }

    [Fact]
    public void Coin_labels_on_the_menu_and_in_the_shop_show_the_saved_total()
    {
        Launch();
        // 2.1 s is 126 frames, which gets past the panel's 2-second loading time, so the video
        // pays before the relaunch.
        Play("tap ON_ClickRewarde", "wait 2.1");
        Launch();
        Assert.Contains("Coins: text \"$ 500\"", Game.Screen());
        Assert.Contains("ShopCoins: text \"$ 500\"", Play("tap balloon_Choice"));
    }

    [Fact]
    public void Shop_previews_a_locked_balloon_buys_it_at_its_exact_price_and_asks_for_a_selection_after()
    {
        Launch();
        Assert.Contains("Ad shown: video", Play("tap balloon_Choice"));
        // The shop's video pays 500 first, which is exactly balloon 2's price, so the purchase
        // leaves 0 coins.
        var preview = Play("tap ShowRewardedAd", "tap Balloons2");
        Assert.Contains("Preview: image Balloons_2", preview);
        Assert.Contains("Selected: text \"Unlock Coin 500\"", preview);

        var bought = Play("tap video_Check");
        Assert.Equal((0, 0), (Coins, PlayerPrefs.GetInt(GameManager.All_game2)));
        Assert.Contains("Sound: UnlockSound", bought);
        Assert.Contains("OrangeParticle(Clone)", bought);
        Assert.Contains("Pick2: image Balloons_2", bought);
        Assert.DoesNotContain("Lock2", bought);

        Assert.Contains("VideoMsg: text \"Select Balloons\"", Play("tap video_Check"));
        // 2.1 s outlasts both the message's 2-second life and the particles' 1-second lifetime.
        var later = Play("wait 2.1");
        Assert.DoesNotContain("VideoMsg", later);
        Assert.DoesNotContain("Particle(Clone)", later);
        Assert.Contains("Menu: panel", Play("tap BackMenu"));
    }

    [Fact]
    public void Choosing_an_unlocked_balloon_starts_the_round_with_its_look()
    {
        Launch();
        // 0 marks balloon 5 unlocked before the shop opens, so its pick shows while Pick3 stays
        // hidden and its button can't be found.
        PlayerPrefs.SetInt(GameManager.All_game5, 0);
        Assert.Contains("Pick5: image Balloons_5", Play("tap balloon_Choice"));
        Assert.Contains("No button Balloons_Selected_3 on screen", Play("tap Balloons_Selected_3"));
        // Scene loads take effect at the end of a frame, so a few frames are run before checking.
        Play("tap Balloons_Selected_5", "wait 0.1");
        Assert.Equal("PlayGame", Application.loadedLevelName);
        Assert.Equal("Balloons_5", GameObject.Find("Balloon").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Rewarded_videos_from_the_reward_panel_its_yes_button_and_the_shop_each_pay_500()
    {
        Launch();
        // After 1 s of the 2-second load the bar is about half full, and "filled 5" matches any
        // percentage in the fifties.
        Assert.Contains("LoadingBar: image none filled 5", Play("tap ON_ClickRewarde", "wait 1"));
        var paid = Play("wait 1.1");
        Assert.Contains("Ad shown: rewardedVideo", paid);
        Assert.Contains("Menu: panel", paid);
        Assert.Equal(500, Coins);
        Play("tap ON_ClickRewarde", "tap Yes_Clickbtn");
        Assert.Equal(1000, Coins);
        Play("tap balloon_Choice", "tap ShowRewardedAd");
        Assert.Equal(1500, Coins);
    }

    [Fact]
    public void Playing_follows_the_pointer_counts_score_advances_levels_spawns_and_scrolls()
    {
        Launch();
        // On the 540 by 960 screen a unit is 10/960 of a pixel, so x = (540 - 270) * 10/960 =
        // 2.8125 and y = (960 - 480) * 10/960 = 5.
        Play("tap OnClickPlay", "mouse 540 960");
        Assert.Equal(new Vector3(2.8125f, 5), GameObject.Find("Player").transform.position);

        var screen = Play("wait 12.5");
        // 12.5 s is 750 frames of 1/60 s, and the score is checked to be within 10 of that.
        Assert.InRange(playerScripts.score, 740, 760);
        Assert.Contains("Level: text \"2\"", screen);
        Assert.Contains("Banner2: text \"Level 2\"", screen);
        Assert.DoesNotContain("Banner1", screen);
        var obstacles = Engine.Live().Where(o => o.name == "Obstacle(Clone)").Select(o => o.transform.position).ToList();
        Assert.Equal(4, obstacles.Count(p => p.x == -2));
        Assert.Equal(2, obstacles.Count(p => p.x == 0));
        Assert.InRange(GameObject.Find("Background").transform.position.y, 17, 18);
    }

    [Fact]
    public void Game_over_slows_time_pays_the_score_and_shows_it_then_menu_returns()
    {
        Launch();
        Play("tap OnClickPlay");
        var hit = Play("wait 13.2");
        // From here each frame advances game time by only 0.3/60, so the later wait 5.1 (306
        // frames) covers about 1.53 scaled seconds.
        Assert.Equal(0.3f, Time.timeScale);
        Assert.Contains("Sound: Balloon", hit);
        Assert.Contains("BlueParticle(Clone)", hit);
        Assert.Contains("BalloonsAD interstitial", hit);
        Assert.DoesNotContain("Balloon: image", hit);
        Assert.Equal(playerScripts.score, Coins);

        var over = Play("wait 5.1");
        Assert.Contains("GameOver: panel", over);
        Assert.Contains($"LastScore: text \"Score {Coins}\"", over);
        Assert.Contains("NativeAd: text", over);
        Play("tap Back_Menu_btn");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void A_price_above_the_coins_buys_nothing_and_the_rising_text_floats_up_and_fades_as_set_up()
    {
        Launch();
        // The shop's video gives 500 coins, below balloon 3's price of 1000, so neither the coins
        // nor the lock change.
        Play("tap balloon_Choice", "tap ShowRewardedAd", "tap Balloons3", "tap video_Check");
        Assert.Equal((500, 1), (Coins, PlayerPrefs.GetInt(GameManager.All_Game3)));
        var rising = GameObject.Find("Rising(Clone)");
        // A second copy is given its own setup values, so the unset copy and the set one can be
        // compared after the same wait.
        var set = (GameObject)UnityEngine.Object.Instantiate(rising, Vector3.zero, Quaternion.identity);
        set.GetComponent<RisingText>().setup(10, 2f, 2f);
        Play("wait 1");
        Assert.InRange(rising.transform.position.y, -0.1f, 0.1f);
        Assert.InRange(rising.GetComponent<Renderer>().material.color.a, 0.6f, 0.8f);
        Assert.InRange(set.transform.position.y, 1.9f, 2.1f);
        Assert.InRange(set.GetComponent<Renderer>().material.color.a, 0.4f, 0.6f);
        Play("wait 2.5");
        Assert.Null(GameObject.Find("Rising(Clone)"));
    }

    [Fact]
    public void The_reward_panel_offline_shows_the_loading_message_and_returns_without_coins()
    {
        Launch();
        // With the network off, ads report not ready, so the loading message stays up and no video
        // pays.
        var waiting = Play("network off", "tap ON_ClickRewarde", "wait 2.1");
        Assert.Contains("Reward: panel", waiting);
        Assert.Contains("LoadingMsg: text \"Loading video...\"", waiting);
        Assert.Contains("Menu: panel", Play("wait 1.5"));
        Assert.Equal(0, Coins);
    }

    [Fact]
    public void A_game_over_pays_once_restart_starts_fresh_and_game_over_ads_alternate()
    {
        Launch();
        var first = Play("tap OnClickPlay", "wait 21");
        // Two losses happen within the 21 s round, but the coins still equal the score, so it was
        // paid once.
        Assert.Equal(2, Count(first, "Other Object touch You Lose\n"));
        Assert.Equal(playerScripts.score, Coins);
        Assert.Equal(2, Count(first, "BalloonsAD interstitial"));

        Play("tap Restart_btn", "wait 0.1");
        // 0.1 s is 6 frames, so a fresh score can only have reached single digits.
        Assert.InRange(playerScripts.score, 1, 10);
        Assert.Equal(1f, Time.timeScale);
        // On the second loss the game-over ad is the plain video rather than the interstitial, and
        // the third loss brings the interstitial back.
        var second = Play("wait 13.2", "wait 5.1", "tap Restart_btn", "wait 0.1");
        Assert.Contains("Ad shown: video", second);
        Assert.DoesNotContain("BalloonsAD interstitial", second);
        Assert.DoesNotContain("GameOver: panel", second);
        Assert.Contains("BalloonsAD interstitial", Play("wait 13.2"));
    }
}
