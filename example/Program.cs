/*
 * Runs the game as a text session: an optional first argument sets the menu's debug start money,
 * then the splash loads and one frame runs, and each line read from standard input is echoed,
 * carried out by Do and followed by a print of the scene. Do acts on the scene through clicks,
 * slider values, a key or static calls, then runs frames through Frame, which also performs any
 * scene change asked for during a frame. Find and Screen walk the same list from Active, so only
 * objects the screen lists can be clicked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: starts with the splash, reads the player's commands from standard
/// input, runs frames, loads the scenes asked for and prints the screen after each command.
/// </summary>
public static class Program
{
  public static void Main(string[] args)
  {
    if (0 < args.Length)
    {
      // This parse is outside Do's handler, so a non-numeric argument throws before any scene
      // exists.
      Scenes.DebugMoney = int.Parse(args[0], CultureInfo.InvariantCulture);
    }
    Start();
    Console.Write(Screen());
    string line;
    // Ends at end of input or as soon as a command's frames ask to quit, and that command then
    // prints quit instead of the screen.
    while ((false == Engine.QuitAsked) && (null != (line = Console.ReadLine())))
    {
      Console.WriteLine("> " + line);
      Do(line);
      Console.Write((true == Engine.QuitAsked) ? "quit\n" : Screen());
    }
  }

  /// <summary>
  /// Loads the splash and runs frames until the menu it loads has run its first frame.
  /// </summary>
  public static void Start()
  {
    Scenes.Load("Splash");
    Frame();
  }

  /// <summary>
  /// Runs one command of the player, then at least one frame.
  /// </summary>
  public static void Do(string line)
  {
    // Runs of spaces are ignored, and missing words become empty strings, so a blank line falls
    // through to the unknown-command message.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string verb = (0 < words.Length) ? words[0] : string.Empty;
    string first = (1 < words.Length) ? words[1] : string.Empty;
    string second = (2 < words.Length) ? words[2] : string.Empty;
    // Every command, one that failed included, is followed by at least this one frame; only wait
    // raises the count.
    int frames = 1;
    try
    {
      switch (verb)
      {
      case "click":
        GameObject target = Find(first, (string.Empty == second) ? 1 : int.Parse(second));
        Say(null == target, "nothing here called " + first);
        // An object found without a Button is clicked silently, because the null-conditional calls
        // just skip it.
        target?.GetComponent<Button>()?.onClick.Invoke();
        break;
      case "slide":
        Slider slider = Find(first, 1)?.GetComponent<Slider>();
        Say(null == slider, "no slider here called " + first);
        if (null != slider)
        {
          // An empty or non-numeric value throws FormatException; setting the value it already
          // holds fires no listener.
          slider.value = float.Parse(second, CultureInfo.InvariantCulture);
        }
        break;
      case "key":
        Say("escape" != first, "no key called " + first);
        // The key is held only for the next frame, since each frame clears it.
        Engine.Press(("escape" == first) ? KeyCode.Escape : KeyCode.None);
        break;
      case "wait":
        // Seconds become frames at 30 per second, rounded and at least one: wait 2 runs 60 frames,
        // and wait 0.01 rounds 0.3 to 0 yet still runs one.
        frames = Math.Max(1, (int)Math.Round(float.Parse(first, CultureInfo.InvariantCulture) * 30.0f));
        break;
      case "kill":
        // The count defaults to one; zero or a negative count kills nothing.
        for (int i = (string.Empty == first) ? 1 : int.Parse(first); 0 < i; --i)
        {
          GameManager.ZombieDeath();
        }
        break;
      case "zoom":
        GunHanddle gunHanddle = Find<GunHanddle>();
        Say(null == gunHanddle, "no gun here");
        if (null != gunHanddle)
        {
          // Any word but on, an empty one included, turns zooming off.
          gunHanddle.CurrentGun.Zooming = ("on" == first);
        }
        break;
      default:
        Say(true, "unknown command: " + line);
        break;
      }
    }
    catch (FormatException)
    {
      Say(true, "not a number in: " + line);
    }
    for (int i = 0; (i < frames) && (false == Engine.QuitAsked); ++i)
    {
      Frame();
    }
  }

  private static void Say(bool when, string message)
  {
    if (true == when)
    {
      Console.WriteLine(message);
    }
  }

  /// <summary>
  /// Runs a frame, then loads each scene asked for and runs its first frame.
  /// </summary>
  public static void Frame()
  {
    Engine.RunFrame();
    // The request is cleared before loading, so a level asked for in the new scene's first frame
    // is taken on the next pass; an unknown name is reported, the current scene stays and no extra
    // frame runs.
    while ((null != Engine.LevelToLoad) && (false == Engine.QuitAsked))
    {
      string level = Engine.LevelToLoad;
      Engine.LevelToLoad = null;
      if (true == Scenes.Load(level))
      {
        Engine.RunFrame();
      }
      else
      {
        Console.WriteLine("no scene called " + level);
      }
    }
  }

  /// <summary>
  /// The K-th active object called name, in tree order, or null.
  /// </summary>
  public static GameObject Find(string name, int k)
  {
    foreach (GameObject each in Active())
    {
      // k drops only on a name match, so k = 2 returns the second match (2 → 1 → 0); a k of zero
      // or less never reaches zero and gives null.
      if ((name == each.name) && (0 == --k))
      {
        return each;
      }
    }
    return null;
  }

  public static T Find<T>() where T : class
  {
    // The first T by root order, then depth first within a root, with inactive subtrees skipped.
    foreach (GameObject root in Engine.Roots)
    {
      T found = root.GetComponentInChildren<T>();
      if (null != found)
      {
        return found;
      }
    }
    return null;
  }

  /// <summary>
  /// The scene, its active objects with what they show, the music, cursor, banner and saved prefs.
  /// </summary>
  public static string Screen()
  {
    StringBuilder screen = new StringBuilder("scene: " + Scenes.Current + "\n");
    foreach (GameObject each in Active())
    {
      // Two spaces per ancestor show the depth.
      for (Transform up = each.transform.parent; null != up; up = up.parent)
      {
        screen.Append("  ");
      }
      screen.Append(each.name);
      Text text = each.GetComponent<Text>();
      RawImage picture = each.GetComponent<RawImage>();
      Slider slider = each.GetComponent<Slider>();
      if (null != text)
      {
        screen.Append(": \"" + text.text + "\"");
      }
      if (null != picture)
      {
        screen.Append(": [" + ((null == picture.texture) ? "none" : picture.texture.name) + "]");
      }
      if (null != slider)
      {
        screen.Append(": " + slider.value.ToString(CultureInfo.InvariantCulture));
      }
      screen.Append("\n");
    }
    AudioSource music = Find<AudioSource>();
    // The music shown is the first active AudioSource; a stopped or finished clip prints none.
    screen.Append("music: " + ((null != music && music.isPlaying) ? music.clip.name + " at " + music.volume.ToString("0.00", CultureInfo.InvariantCulture) : "none"));
    screen.Append((true == AudioListener.pause) ? ", audio paused" : ", audio on");
    screen.Append("; cursor: " + ((CursorLockMode.Locked == Cursor.lockState) ? "locked" : "free"));
    screen.Append("; banners:" + ((0 == BannerView.Shown.Count) ? " none" : string.Empty));
    foreach (BannerView banner in BannerView.Shown)
    {
      screen.Append(" " + banner.Size + " at " + banner.Position);
    }
    screen.Append("\nprefs:");
    foreach (KeyValuePair<string, object> pref in PlayerPrefs.All)
    {
      screen.Append(" " + pref.Key + "=" + pref.Value);
    }
    return screen.Append("\n\n").ToString();
  }

  private static List<GameObject> Active()
  {
    List<GameObject> found = new List<GameObject>();
    foreach (GameObject root in Engine.Roots)
    {
      Walk(root, found);
    }
    return found;
  }

  private static void Walk(GameObject node, List<GameObject> found)
  {
    // An inactive object hides its whole subtree whatever its children's own flags say.
    if (true == node.activeSelf)
    {
      found.Add(node);
      for (int i = 0; i < node.transform.childCount; ++i)
      {
        Walk(node.transform.GetChild(i).gameObject, found);
      }
    }
  }
}
