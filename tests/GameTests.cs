/*
 * Drives the game headlessly: each test resets the engine, starts the program, feeds it text
 * commands ("click", "key", "slide", "wait", "kill", "zoom") through Program.Do, and reads back
 * scene objects, UI text, PlayerPrefs and audio state. Program.Find looks up objects by name and
 * 1-based occurrence, and the helpers below wrap it. Because the engine, scenes and PlayerPrefs
 * are static, all tests share one state, so parallel runs are turned off and the constructor
 * clears that state before every test.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using GoogleMobileAds.Api;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and commands, and checks the rules it rests on.
/// </summary>
public class GameTests
{
  public GameTests()
  {
    // Runs before every test, so PlayerPrefs and scene state left by an earlier test cannot leak
    // into the next one.
    Engine.Reset();
    // A debug money value set by one test would otherwise change the saved "bubaku" in later
    // tests.
    Scenes.DebugMoney = null;
  }

  /// <summary>
  /// Start must come first; the commands then run in order against the scenes it loaded.
  /// </summary>
  private static void Play(params string[] commands)
  {
    Program.Start();
    foreach (string command in commands)
    {
      Program.Do(command);
    }
  }

  /// <summary>
  /// A non-null result from Program.Find counts as shown; k picks the k-th object with that name.
  /// </summary>
  private static bool Shown(string name, int k = 1)
  {
    return null != Program.Find(name, k);
  }

  private static string Text(string name)
  {
    return Program.Find(name, 1).GetComponent<Text>().text;
  }

  /// <summary>
  /// A tile's selection frame is its first child, so it counts as framed only while that child is
  /// active.
  /// </summary>
  private static bool Framed(string tile, int k)
  {
    return Program.Find(tile, k).transform.GetChild(0).gameObject.activeSelf;
  }

  [Fact]
  public void SplashOpensMenuOnMainMenuAndClearsFlag()
  {
    Play();
    Assert.Equal("Menu", Scenes.Current);
    Assert.True(Shown("PanelMainMenu"));
    Assert.False(Shown("PanelGameMenu"));
    Assert.False(PlayerPrefs.HasKey("splash"));
  }

  [Fact]
  public void MenuStartWritesDefaultsTakesDebugMoneyAndAsksForBanner()
  {
    Scenes.DebugMoney = 450;
    Play("click ButtonPlay");
    // DebugMoney 450 is expected to end as 4 in "bubaku", with the other keys at their first-run
    // values.
    Assert.Equal(new[] { 4, 1, 1, 100 }, new[] { PlayerPrefs.GetInt("bubaku"), PlayerPrefs.GetInt("qlt"), PlayerPrefs.GetInt("snd"), PlayerPrefs.GetInt("vohulto") });
    Assert.False(AudioListener.pause);
    // Exactly one banner must have been requested, and it must be at the bottom.
    Assert.Equal(AdPosition.Bottom, Assert.Single(BannerView.Shown).Position);
  }

  [Fact]
  public void MenuStartKeepsSavedSettingsAndPausesAudioWhenSoundIsOff()
  {
    PlayerPrefs.SetInt("qlt", 2);
    PlayerPrefs.SetInt("snd", 0);
    PlayerPrefs.SetInt("vohulto", 30);
    PlayerPrefs.SetInt("bubaku", 7);
    Play();
    Assert.Equal(new[] { 7, 2, 0, 30 }, new[] { PlayerPrefs.GetInt("bubaku"), PlayerPrefs.GetInt("qlt"), PlayerPrefs.GetInt("snd"), PlayerPrefs.GetInt("vohulto") });
    Assert.True(AudioListener.pause);
  }

  [Fact]
  public void EscapeGoesBackToMainMenuAndPlayReloadsMenuOnGameMenu()
  {
    Play("click ButtonSettings", "key escape");
    Assert.True(Shown("PanelMainMenu"));
    Assert.False(Shown("PanelSettings"));
    Assert.False(Shown("PanelExitDialog"));
    Program.Do("click ButtonPlay");
    Assert.Equal("Menu", Scenes.Current);
    Assert.True(Shown("PanelGameMenu"));
    Assert.False(Shown("PanelMainMenu"));
    Program.Do("key escape");
    Assert.True(Shown("PanelMainMenu"));
    Assert.False(Shown("PanelGameMenu"));
  }

  [Fact]
  public void GraphicsCyclesGoodHighLowGoodAndSavesQuality()
  {
    Play("click ButtonSettings");
    // Letters are spaced with trailing blanks, so "GOOD" is shown as "G O O D ".
    Assert.Equal("G O O D ", Text("State"));
    // The cycle goes GOOD (1), HIGH (2), LOW (0) and back to GOOD, saving each step to "qlt".
    Program.Do("click Graphics");
    Assert.Equal("H I G H ", Text("State"));
    Assert.Equal(2, PlayerPrefs.GetInt("qlt"));
    Program.Do("click Graphics");
    Assert.Equal("L O W ", Text("State"));
    Assert.Equal(0, PlayerPrefs.GetInt("qlt"));
    Program.Do("click Graphics");
    Assert.Equal("G O O D ", Text("State"));
  }

  [Fact]
  public void SoundTogglesOffAndOnAndPausesAudio()
  {
    Play("click ButtonSettings", "click Sound");
    // The second "State" label belongs to the sound row.
    Assert.Equal("O F F ", Program.Find("State", 2).GetComponent<Text>().text);
    Assert.Equal(0, PlayerPrefs.GetInt("snd"));
    Assert.True(AudioListener.pause);
    Program.Do("click Sound");
    Assert.Equal("O N ", Program.Find("State", 2).GetComponent<Text>().text);
    Assert.Equal(1, PlayerPrefs.GetInt("snd"));
    Assert.False(AudioListener.pause);
  }

  [Fact]
  public void VolumeSliderStartsAtSavedValueAndSetsVolumeLabelAndPrefs()
  {
    PlayerPrefs.SetInt("vohulto", 30);
    Play("click ButtonSettings");
    Assert.Equal(30.0f, Program.Find("Slider", 1).GetComponent<Slider>().value);
    Program.Do("slide Slider 40");
    Assert.Equal(40, PlayList.Volume);
    // The third "State" label shows the volume, and the audio source gets 40 / 100 = 0.4.
    Assert.Equal("4 0 ", Program.Find("State", 3).GetComponent<Text>().text);
    Assert.Equal(40, PlayerPrefs.GetInt("vohulto"));
    Assert.Equal(0.4f, Program.Find<AudioSource>().volume, 3);
  }

  [Fact]
  public void MusicPlaysClipAfterClipAtVolume()
  {
    Play();
    AudioSource music = Program.Find<AudioSource>();
    Assert.True(music.isPlaying);
    Assert.Equal(1.0f, music.volume);
    // After 31 seconds something must still be playing, so the music keeps going past the first
    // clip.
    Program.Do("wait 31");
    Assert.True(music.isPlaying);
  }

  [Fact]
  public void MoneyShowsSavedMoneyInHundreds()
  {
    PlayerPrefs.SetInt("bubaku", 7);
    Play("click ButtonPlay");
    // 7 saved in "bubaku" is shown as 7 × 100 = 700.
    Assert.Equal("$ 7 0 0 ", Text("Money"));
  }

  [Fact]
  public void LevelsShopShowsPricesRestoresAndSavesAffordableChoice()
  {
    PlayerPrefs.SetInt("bubaku", 3);
    PlayerPrefs.SetString("urovnos", "Hospital");
    Play("click ButtonPlay");
    // A saved level restores its frame even when, as here, its price is more than the 300 on hand.
    Assert.True(Framed("TileLevel(Clone)", 3));
    // The second tile shows no price label.
    Assert.Null(Program.Find("TileLevel(Clone)", 2).GetComponentInChildren<Text>());
    Assert.Equal("$ 1 0 0 0 ", Program.Find("TileLevel(Clone)", 3).GetComponentInChildren<Text>().text);
    // The Town tile can be afforded, so clicking it saves it and moves the frame.
    Program.Do("click TileLevel(Clone) 2");
    Assert.Equal("Town", PlayerPrefs.GetString("urovnos"));
    Assert.True(Framed("TileLevel(Clone)", 2));
    Assert.False(Framed("TileLevel(Clone)", 3));
  }

  [Fact]
  public void ShopIgnoresUnaffordableClicksAndUnknownSavedLevels()
  {
    PlayerPrefs.SetInt("bubaku", 3);
    Play("click ButtonPlay", "click TileLevel(Clone) 2", "click TileLevel(Clone) 3");
    Assert.Equal("Town", PlayerPrefs.GetString("urovnos"));
    Assert.False(Framed("TileLevel(Clone)", 3));
    // An unknown saved level leaves the selection on Town but does not overwrite the pref.
    PlayerPrefs.SetString("urovnos", "Moon");
    Program.Do("click ButtonBack");
    Program.Do("click ButtonPlay");
    Assert.Equal("Town", LevelsMenu.SelectedLevel);
    Assert.Equal("Moon", PlayerPrefs.GetString("urovnos"));
  }

  [Fact]
  public void WeaponsShopRestoresAndSavesAffordableChoice()
  {
    PlayerPrefs.SetInt("bubaku", 3);
    PlayerPrefs.SetString("lupara", "Rifle");
    Play("click ButtonPlay");
    Assert.True(Framed("TileWeapon(Clone)", 3));
    // Rifle costs 1500, which is more than 300, yet the saved choice is still framed.
    Assert.Equal("$ 1 5 0 0 ", Program.Find("TileWeapon(Clone)", 3).GetComponentInChildren<Text>().text);
    Program.Do("click TileWeapon(Clone) 2");
    Assert.Equal("Shotgun", PlayerPrefs.GetString("lupara"));
    Assert.True(Framed("TileWeapon(Clone)", 2));
    Assert.False(Framed("TileWeapon(Clone)", 3));
  }

  [Fact]
  public void StartLoadsSavedLevel()
  {
    PlayerPrefs.SetString("urovnos", "Town");
    Play("click ButtonPlay", "click ButtonStart");
    Assert.Equal("Town", Scenes.Current);
  }

  [Fact]
  public void RoundCountsDownPaysKillsAndReturnsToMenu()
  {
    // After 2 seconds the timer reads 7; "kill 2" pays 100 for the first kill and 300 for the
    // quick second one, so money reads 400.
    Play("click ButtonPlay", "click ButtonStart", "wait 2", "kill 2");
    Assert.Equal("T i m e :   7 ", Text("Timer"));
    Assert.Equal("$ 4 0 0 ", Text("Money"));
    Assert.True(Shown("DoubleKill"));
    Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    Program.Do("wait 0.5");
    // Half a second later the "DoubleKill" label is expected to be half faded.
    Assert.InRange(Program.Find("DoubleKill", 1).GetComponent<Text>().color.a, 0.4f, 0.6f);
    Program.Do("wait 8");
    Assert.Equal("Menu", Scenes.Current);
    // When the round ends, the 400 is saved as 4 in "bubaku".
    Assert.Equal(4, PlayerPrefs.GetInt("bubaku"));
    Assert.Equal("$ 4 0 0 ", Text("Money"));
    Assert.Equal(CursorLockMode.None, Cursor.lockState);
  }

  [Fact]
  public void KillWithinTenthOfSecondCountsThreeLaterOne()
  {
    // Two kills 0.1 seconds apart pay 100 each; the third kill with no wait pays 300, giving 500.
    Play("click ButtonPlay", "click ButtonStart", "wait 1", "kill", "wait 0.1", "kill");
    Assert.Equal("$ 2 0 0 ", Text("Money"));
    Assert.False(Shown("DoubleKill"));
    Program.Do("kill");
    Assert.Equal("$ 5 0 0 ", Text("Money"));
    Assert.True(Shown("DoubleKill"));
  }

  [Fact]
  public void PauseFreezesTimerAndExitToMenuPaysNothing()
  {
    Play("click ButtonPlay", "click ButtonStart", "kill", "key escape");
    string timer = Text("Timer");
    Program.Do("wait 3");
    Assert.True(Shown("ExitDialog"));
    Program.Do("click ButtonResume");
    // The timer must not change during the 3 seconds of pause.
    Assert.Equal(timer, Text("Timer"));
    Program.Do("key escape");
    Program.Do("click ButtonMenu");
    Assert.Equal("Menu", Scenes.Current);
    // Leaving through the pause menu keeps none of the kill money.
    Assert.Equal(0, PlayerPrefs.GetInt("bubaku"));
  }

  [Fact]
  public void ScopeShowsCrosshairWhileZooming()
  {
    Play("click ButtonPlay", "click ButtonStart", "zoom on");
    Assert.Equal("crosshair", Program.Find("Scope", 1).GetComponent<RawImage>().texture.name);
    Program.Do("zoom off");
    Assert.False(Shown("Scope"));
  }

  [Theory]
  [InlineData(0, false, false)]
  [InlineData(1, true, false)]
  [InlineData(2, true, true)]
  public void ImageEffectsFollowQuality(int quality, bool vignetteAndGrain, bool antialiasingAndContrast)
  {
    PlayerPrefs.SetInt("qlt", quality);
    Scenes.Load("Farm");
    Behaviour[] effects = { Program.Find<VignetteAndChromaticAberration>(), Program.Find<NoiseAndGrain>(), Program.Find<Antialiasing>(), Program.Find<ContrastStretch>() };
    bool[] expected = { vignetteAndGrain, vignetteAndGrain, antialiasingAndContrast, antialiasingAndContrast };
    for (int i = 0; i < effects.Length; ++i)
    {
      // Each effect starts opposite to the expected value, so the assert passes only if one frame
      // sets the flags from "qlt".
      effects[i].enabled = !expected[i];
    }
    Program.Frame();
    for (int i = 0; i < effects.Length; ++i)
    {
      Assert.Equal(expected[i], effects[i].enabled);
    }
  }

  [Fact]
  public void ExitShowsDialogOnEscapeAndQuitsOnNextFrame()
  {
    Play("key escape");
    Assert.True(Shown("PanelExitDialog"));
    // The click is invoked directly. The quit request is expected only on the following frame, not
    // during the click.
    Program.Find("ButtonYes", 1).GetComponent<Button>().onClick.Invoke();
    Assert.False(Engine.QuitAsked);
    Program.Frame();
    Assert.True(Engine.QuitAsked);
  }
}
