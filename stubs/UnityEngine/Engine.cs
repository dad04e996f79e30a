// Stand-in for the Unity engine's player loop and its static services (time, input, application,
// cursor, audio listener, saved preferences, random numbers). Engine is the stand-in's own part,
// driven by the example and the tests; the rest keeps the engine's names.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
  /// <summary>
  /// Plays the engine's part: the scene's roots, frames, keys, and the level or quit asked for.
  /// </summary>
  public static class Engine
  {
    public static readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>
    /// The level asked for by Application.LoadLevel; the example loads it after the frame.
    /// </summary>
    public static string LevelToLoad
    {
      get;
      set;
    }

    public static bool QuitAsked
    {
      get;
      internal set;
    }

    /// <summary>
    /// Holds a key down for the next frame.
    /// </summary>
    public static void Press(KeyCode key)
    {
      Input.s_Pressed = key;
    }

    /// <summary>
    /// Calls Start on each active behaviour that has not started, then Update on each; a behaviour
    /// made active during the frame waits for the next one. Time moves by one frame.
    /// </summary>
    public static void RunFrame()
    {
      List<MonoBehaviour> running = new List<MonoBehaviour>();
      foreach (GameObject root in Roots.ToArray())
      {
        running.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
      }
      foreach (MonoBehaviour each in running)
      {
        if ((false == each.m_Started) && (true == each.isActiveAndEnabled))
        {
          each.m_Started = true;
          Call(each, "Start");
        }
      }
      foreach (MonoBehaviour each in running)
      {
        if ((true == each.m_Started) && (true == each.isActiveAndEnabled))
        {
          Call(each, "Update");
        }
      }
      ++Time.s_Frames;
      Input.s_Pressed = null;
    }

    /// <summary>
    /// Back to a clean start: no scene, no time, no saved preferences.
    /// </summary>
    public static void Reset()
    {
      Roots.Clear();
      Time.s_Frames = 0;
      Input.s_Pressed = null;
      LevelToLoad = null;
      QuitAsked = false;
      PlayerPrefs.DeleteAll();
      AudioListener.pause = false;
      Cursor.lockState = CursorLockMode.None;
      Cursor.visible = true;
      GoogleMobileAds.Api.BannerView.Shown.Clear();
    }

    internal static void Call(MonoBehaviour target, string method)
    {
      MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
      if (null != found)
      {
        found.Invoke(target, null);
      }
    }
  }

  public static class Time
  {
    internal static int s_Frames = 0;

    public static float deltaTime
    {
      get { return 1.0f / 30.0f; }
    }

    public static float realtimeSinceStartup
    {
      get { return s_Frames / 30.0f; }
    }
  }

  public enum KeyCode
  {
    None,
    Escape
  }

  public static class Input
  {
    internal static KeyCode? s_Pressed = null;

    public static bool GetKeyDown(KeyCode key)
    {
      return key == s_Pressed;
    }
  }

  public static class Application
  {
    public static void LoadLevel(string name)
    {
      Engine.LevelToLoad = name;
    }

    public static void Quit()
    {
      Engine.QuitAsked = true;
    }
  }

  public enum CursorLockMode
  {
    None,
    Locked
  }

  public static class Cursor
  {
    public static CursorLockMode lockState = CursorLockMode.None;
    public static bool visible = true;
  }

  public static class AudioListener
  {
    public static bool pause = false;
  }

  /// <summary>
  /// Saved preferences, kept in memory.
  /// </summary>
  public static class PlayerPrefs
  {
    private static readonly SortedDictionary<string, object> s_Values = new SortedDictionary<string, object>(StringComparer.Ordinal);

    /// <summary>
    /// Every saved key with its value, sorted by key; the stand-in's own, for the example's screen.
    /// </summary>
    public static IEnumerable<KeyValuePair<string, object>> All
    {
      get { return s_Values; }
    }

    public static bool HasKey(string key)
    {
      return s_Values.ContainsKey(key);
    }

    public static int GetInt(string key)
    {
      return (s_Values.TryGetValue(key, out object value) && (value is int number)) ? number : 0;
    }

    public static string GetString(string key)
    {
      return (s_Values.TryGetValue(key, out object value) && (value is string text)) ? text : string.Empty;
    }

    public static void SetInt(string key, int value)
    {
      s_Values[key] = value;
    }

    public static void SetString(string key, string value)
    {
      s_Values[key] = value;
    }

    public static void DeleteKey(string key)
    {
      s_Values.Remove(key);
    }

    public static void DeleteAll()
    {
      s_Values.Clear();
    }
  }

  public static class Random
  {
    private static readonly System.Random s_Random = new System.Random();

    /// <summary>
    /// A whole number from min up to, but not including, max.
    /// </summary>
    public static int Range(int min, int max)
    {
      return s_Random.Next(min, max);
    }
  }

  public static class Mathf
  {
    public static int Clamp(int value, int min, int max)
    {
      return Math.Clamp(value, min, max);
    }
  }
}
