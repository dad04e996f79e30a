// Stand-in for the Unity engine's UI widgets and events: only the members that the game's scripts
// and the example call. Nothing is drawn; the example prints the widgets' state instead.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
  /// <summary>
  /// A list of calls made in the order they were added.
  /// </summary>
  public class UnityEvent<T>
  {
    private readonly List<Action<T>> m_Calls = new List<Action<T>>();

    public void AddListener(Action<T> call)
    {
      m_Calls.Add(call);
    }

    public void Invoke(T argument)
    {
      foreach (Action<T> call in m_Calls.ToArray())
      {
        call(argument);
      }
    }
  }

  public class UnityEvent : UnityEvent<bool>
  {
    public void AddListener(Action call)
    {
      base.AddListener((bool unused) => call());
    }

    public void Invoke()
    {
      base.Invoke(true);
    }
  }
}

namespace UnityEngine.UI
{
  using UnityEngine.Events;

  public class Text : MonoBehaviour
  {
    public string text = string.Empty;
    public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
  }

  public class Image : MonoBehaviour
  {
  }

  public class RawImage : MonoBehaviour
  {
    public Texture texture = null;
  }

  /// <summary>
  /// Holds a value; a new value is told to onValueChanged.
  /// </summary>
  public class Slider : MonoBehaviour
  {
    public UnityEvent<float> onValueChanged = new UnityEvent<float>();
    private float m_Value = 0.0f;

    public float value
    {
      get { return m_Value; }
      set
      {
        if (m_Value != value)
        {
          m_Value = value;
          onValueChanged.Invoke(value);
        }
      }
    }
  }

  /// <summary>
  /// Calls onClick when clicked; a copy starts with no calls.
  /// </summary>
  public class Button : MonoBehaviour
  {
    public UnityEvent onClick = new UnityEvent();

    internal override void Renew()
    {
      onClick = new UnityEvent();
    }
  }
}
