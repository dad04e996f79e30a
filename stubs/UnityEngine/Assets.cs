// Stand-in for the Unity engine's value types, assets and audio: only the members that the game's
// scripts and the example call. Nothing is drawn or heard; a clip only lasts its length.
using System;

namespace UnityEngine
{
  public struct Vector3
  {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }
  }

  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }

    public static Color red
    {
      get { return new Color(1.0f, 0.0f, 0.0f, 1.0f); }
    }

    public static Color yellow
    {
      get { return new Color(1.0f, 0.92f, 0.016f, 1.0f); }
    }
  }

  /// <summary>
  /// A picture; only its name is kept.
  /// </summary>
  public class Texture : Object
  {
  }

  /// <summary>
  /// A sound of a given length in seconds.
  /// </summary>
  public class AudioClip : Object
  {
    public AudioClip(string name, float length)
    {
      base.name = name;
      this.length = length;
    }

    public float length
    {
      get;
      private set;
    }
  }

  /// <summary>
  /// Plays one clip at a time; a clip that does not loop stops after its length.
  /// </summary>
  public class AudioSource : Behaviour
  {
    public AudioClip clip = null;
    public bool loop = false;
    public float volume = 1.0f;
    private float m_StartTime = 0.0f;
    private bool m_Played = false;

    public bool isPlaying
    {
      get
      {
        return (true == m_Played) && (null != clip)
          && ((true == loop) || (Time.realtimeSinceStartup - m_StartTime < clip.length));
      }
    }

    public void Play()
    {
      m_Played = true;
      m_StartTime = Time.realtimeSinceStartup;
    }
  }

  [AttributeUsage(AttributeTargets.Field)]
  public class RangeAttribute : Attribute
  {
    public RangeAttribute(float min, float max)
    {
    }
  }
}
