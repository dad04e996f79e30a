// Stand-in for the Unity engine's object model (Object, GameObject, Transform, components), only
// the members that the game's scripts and the example call. It is not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
  /// <summary>
  /// Base of everything with a name.
  /// </summary>
  public class Object
  {
    public virtual string name { get; set; }

    /// <summary>
    /// Copies a game object with its children and components, names the copy NAME(Clone) and
    /// wakes the copy's behaviours at once.
    /// </summary>
    public static Object Instantiate(Object original)
    {
      GameObject source = original as GameObject;
      GameObject copy = source.Copy();
      copy.name = source.name + "(Clone)";
      foreach (MonoBehaviour each in copy.GetComponentsInChildren<MonoBehaviour>())
      {
        Engine.Call(each, "Awake");
      }
      return copy;
    }
  }

  /// <summary>
  /// A part of a game object.
  /// </summary>
  public class Component : Object
  {
    internal GameObject m_GameObject = null;

    public GameObject gameObject
    {
      get { return m_GameObject; }
    }

    public Transform transform
    {
      get { return m_GameObject.transform; }
    }

    public override string name
    {
      get { return m_GameObject.name; }
      set { m_GameObject.name = value; }
    }

    public T GetComponent<T>() where T : class
    {
      return m_GameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>() where T : class
    {
      return m_GameObject.GetComponentInChildren<T>();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
    {
      return m_GameObject.GetComponentsInChildren<T>(includeInactive);
    }

    /// <summary>
    /// A copy of this component for another game object; parts that must not be shared are
    /// renewed by Renew.
    /// </summary>
    internal Component CopyTo(GameObject owner)
    {
      Component copy = (Component)base.MemberwiseClone();
      copy.m_GameObject = owner;
      copy.Renew();
      return copy;
    }

    internal virtual void Renew()
    {
    }
  }

  /// <summary>
  /// A component that can be switched on and off.
  /// </summary>
  public class Behaviour : Component
  {
    public bool enabled = true;

    public bool isActiveAndEnabled
    {
      get { return (true == enabled) && (true == base.gameObject.activeInHierarchy); }
    }
  }

  /// <summary>
  /// A script; the engine calls its Start once and then its Update each frame.
  /// </summary>
  public class MonoBehaviour : Behaviour
  {
    internal bool m_Started = false;
  }

  /// <summary>
  /// An object of the scene: a transform, components and an active flag.
  /// </summary>
  public class GameObject : Object
  {
    private readonly List<Component> m_Components = new List<Component>();
    private bool m_Active = true;

    public GameObject(string name)
    {
      base.name = name;
      this.transform = new Transform();
      this.transform.m_GameObject = this;
      Engine.Roots.Add(this);
    }

    public Transform transform
    {
      get;
      private set;
    }

    public bool activeSelf
    {
      get { return m_Active; }
    }

    public bool activeInHierarchy
    {
      get { return (true == m_Active) && ((null == transform.parent) || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
      m_Active = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component.m_GameObject = this;
      m_Components.Add(component);
      return component;
    }

    public T GetComponent<T>() where T : class
    {
      foreach (Component each in m_Components)
      {
        if (each is T found)
        {
          return found;
        }
      }
      return null;
    }

    /// <summary>
    /// The first T on this object or its active children, depth first.
    /// </summary>
    public T GetComponentInChildren<T>() where T : class
    {
      T[] all = GetComponentsInChildren<T>();
      return (0 < all.Length) ? all[0] : null;
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
    {
      List<T> found = new List<T>();
      Collect(found, includeInactive);
      return found.ToArray();
    }

    private void Collect<T>(List<T> found, bool includeInactive) where T : class
    {
      if ((false == includeInactive) && (false == m_Active))
      {
        return;
      }
      foreach (Component each in m_Components)
      {
        if (each is T component)
        {
          found.Add(component);
        }
      }
      for (int i = 0; i < transform.childCount; ++i)
      {
        transform.GetChild(i).gameObject.Collect(found, includeInactive);
      }
    }

    internal GameObject Copy()
    {
      GameObject copy = new GameObject(base.name);
      copy.m_Active = m_Active;
      copy.transform.localScale = transform.localScale;
      foreach (Component each in m_Components)
      {
        copy.m_Components.Add(each.CopyTo(copy));
      }
      for (int i = 0; i < transform.childCount; ++i)
      {
        transform.GetChild(i).gameObject.Copy().transform.SetParent(copy.transform);
      }
      return copy;
    }
  }

  /// <summary>
  /// Place of a game object in the tree.
  /// </summary>
  public class Transform : Component
  {
    private readonly List<Transform> m_Children = new List<Transform>();
    public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);

    public Transform parent
    {
      get;
      private set;
    }

    public int childCount
    {
      get { return m_Children.Count; }
    }

    public Transform GetChild(int index)
    {
      return m_Children[index];
    }

    public void SetParent(Transform newParent)
    {
      if (null == parent)
      {
        Engine.Roots.Remove(base.gameObject);
      }
      else
      {
        parent.m_Children.Remove(this);
      }
      parent = newParent;
      if (null == parent)
      {
        Engine.Roots.Add(base.gameObject);
      }
      else
      {
        parent.m_Children.Add(this);
      }
    }
  }
}
