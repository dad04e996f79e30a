/*
 * Runs one timed mission. Start resets the static kill counters, applies the stored quality level
 * to the camera image effects and finds the GunHanddle. Update then drives the scope overlay, the
 * double-kill banner, the countdown and money labels, cursor locking and the Escape exit dialog
 * each frame. Other code reports kills through the static ZombieDeath, which shares those counters
 * with Update. When the elapsed real time reaches MissionLength, the kills are added to the
 * "bubaku" balance and the Menu scene loads.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour
{
  public GameObject ExitDialog = null;
  public GameObject Scope = null;
  public GameObject TimerOnScreen = null;
  public GameObject ManyOnScreen = null;
  public GameObject DoubleKill = null;
  [Range(10, 120)] public int MissionLength = 10;
  /// <summary>
  /// These are static so ZombieDeath can be called without an instance; Start resets them each time
  /// a mission begins.
  /// </summary>
  private static int ZombiesKilled = 0;
  private static float ZombiesKilledTime = 0.0f;
  private static float DoubleKillTimer = 0.0f;
  /// <summary>
  /// Length of the double-kill banner in seconds, and also the divisor for its fade.
  /// </summary>
  private static float DOUBLE_KILL_TIME = 1.0f;
  private float m_LevelStartTime = 0.0f;
  private float m_MissionLength = 0.0f;
  private GunHanddle m_GunHanddle = null;

  public static bool IsExitDialogShown
  {
    get;
    private set;
  }

  // Use this for initialization
  private void Start()
  {
    ZombiesKilled = 0;
    ZombiesKilledTime = 0.0f;
    DoubleKillTimer = 0.0f;
    m_LevelStartTime = Time.realtimeSinceStartup;
    m_MissionLength = this.MissionLength;
    if (true == PlayerPrefs.HasKey("qlt"))
    {
      // Low turns off all four effects, Good keeps vignette and noise but turns off antialiasing
      // and contrast stretch, and High turns all four on. Only the first component of each type
      // under this object is touched, and nothing changes when the key is absent.
      E_Quality quality = (E_Quality)PlayerPrefs.GetInt("qlt");
      switch (quality)
      {
      case E_Quality.Low:
        VignetteAndChromaticAberration vignetteAndChromaticAberration = base.gameObject.GetComponentInChildren<VignetteAndChromaticAberration>();
        if (null != vignetteAndChromaticAberration)
        {
          vignetteAndChromaticAberration.enabled = false;
        }
        NoiseAndGrain noiseAndGrain = base.gameObject.GetComponentInChildren<NoiseAndGrain>();
        if (null != noiseAndGrain)
        {
          noiseAndGrain.enabled = false;
        }
        Antialiasing antialiasing = base.gameObject.GetComponentInChildren<Antialiasing>();
        if (null != antialiasing)
        {
          antialiasing.enabled = false;
        }
        ContrastStretch contrastStretch = base.gameObject.GetComponentInChildren<ContrastStretch>();
        if (null != contrastStretch)
        {
          contrastStretch.enabled = false;
        }
        break;
      case E_Quality.Good:
        VignetteAndChromaticAberration vignetteAndChromaticAberration1 = base.gameObject.GetComponentInChildren<VignetteAndChromaticAberration>();
        if (null != vignetteAndChromaticAberration1)
        {
          vignetteAndChromaticAberration1.enabled = true;
        }
        NoiseAndGrain noiseAndGrain1 = base.gameObject.GetComponentInChildren<NoiseAndGrain>();
        if (null != noiseAndGrain1)
        {
          noiseAndGrain1.enabled = true;
        }
        Antialiasing antialiasing1 = base.gameObject.GetComponentInChildren<Antialiasing>();
        if (null != antialiasing1)
        {
          antialiasing1.enabled = false;
        }
        ContrastStretch contrastStretch1 = base.gameObject.GetComponentInChildren<ContrastStretch>();
        if (null != contrastStretch1)
        {
          contrastStretch1.enabled = false;
        }
        break;
      case E_Quality.High:
        VignetteAndChromaticAberration vignetteAndChromaticAberration2 = base.gameObject.GetComponentInChildren<VignetteAndChromaticAberration>();
        if (null != vignetteAndChromaticAberration2)
        {
          vignetteAndChromaticAberration2.enabled = true;
        }
        NoiseAndGrain noiseAndGrain2 = base.gameObject.GetComponentInChildren<NoiseAndGrain>();
        if (null != noiseAndGrain2)
        {
          noiseAndGrain2.enabled = true;
        }
        Antialiasing antialiasing2 = base.gameObject.GetComponentInChildren<Antialiasing>();
        if (null != antialiasing2)
        {
          antialiasing2.enabled = true;
        }
        ContrastStretch contrastStretch2 = base.gameObject.GetComponentInChildren<ContrastStretch>();
        if (null != contrastStretch2)
        {
          contrastStretch2.enabled = true;
        }
        break;
      }
    }
    if (null != DoubleKill)
    {
      DoubleKill.SetActive(false);
    }
    m_GunHanddle = base.GetComponent<GunHanddle>();
  }

  // Update is called once per frame
  private void Update()
  {
    if ((null != ExitDialog)
        && (true == ExitDialog.activeSelf))
    {
      IsExitDialogShown = true;
      // Adds each frame's deltaTime to the start time, which offsets the real time spent with the
      // dialog open. The countdown and the mission end are held back by that amount.
      m_LevelStartTime = m_LevelStartTime + Time.deltaTime;
      return;
    }
    IsExitDialogShown = false;
    if ((null != m_GunHanddle) && (null != Scope))
    {
      // Shows the current gun's zoom crosshair only while the gun zooms and has one; otherwise the
      // overlay is hidden.
      Gun gun = m_GunHanddle.CurrentGun;
      if ((true == gun.Zooming) && (null != gun.CrosshairZoom))
      {
        RawImage image = Scope.GetComponent<RawImage>();
        image.texture = gun.CrosshairZoom;
        Scope.SetActive(true);
      }
      else
      {
        Scope.SetActive(false);
      }
    }
    // Seconds since the last kill; ZombieDeath reads this and resets it.
    ZombiesKilledTime = ZombiesKilledTime + Time.deltaTime;
    if (null != DoubleKill)
    {
      if (0.0f < DoubleKillTimer)
      {
        DoubleKill.SetActive(true);
        Text doubleKillText = DoubleKill.GetComponent<Text>();
        Color color = doubleKillText.color;
        // DoubleKillTimer counts down from DOUBLE_KILL_TIME, so alpha rises from 0 to 1: with 0.25
        // s left, alpha is 0.75. Once the timer reaches zero or below, the banner is hidden.
        color.a = 1.0f - (DoubleKillTimer / DOUBLE_KILL_TIME);
        doubleKillText.color = color;
      }
      else
      {
        DoubleKill.SetActive(false);
      }
    }
    DoubleKillTimer = DoubleKillTimer - Time.deltaTime;
    // Locks and hides the cursor on every frame of play. This is skipped while the exit dialog is
    // open because of the early return above.
    if (Cursor.lockState != CursorLockMode.Locked)
    {
      Cursor.lockState = CursorLockMode.Locked;
      Cursor.visible = false;
    }
    // Timer
    if (null != TimerOnScreen)
    {
      Text timerText = TimerOnScreen.GetComponent<Text>();
      if (null != timerText)
      {
        // The int cast truncates the remaining seconds: a length of 60 with 12.7 s elapsed leaves
        // 47.3, which shows as 47.
        timerText.text = AllGameInit.StringSpaceHelper("Time: " + ((int)(m_MissionLength - (Time.realtimeSinceStartup - m_LevelStartTime))).ToString());
      }
    }
    // Zombies killed
    if (null != ManyOnScreen)
    {
      Text moneyText = ManyOnScreen.GetComponent<Text>();
      if (null != moneyText)
      {
        // The HUD shows kills times 100, while the mission end stores the raw kill count.
        // ShowMoney and the menu tiles multiply it back by 100.
        moneyText.text = AllGameInit.StringSpaceHelper("$" + ((ZombiesKilled) * 100).ToString());
      }
    }
    if (Input.GetKeyDown(KeyCode.Escape)
        && (null != ExitDialog))
    {
      ExitDialog.SetActive(true);
      IsExitDialogShown = true;
    }
    // Mission end frees the cursor for the menu, adds this mission's kills to the saved balance
    // and loads Menu.
    if ((Time.realtimeSinceStartup - m_LevelStartTime) >= m_MissionLength)
    {
      Cursor.lockState = CursorLockMode.None;
      Cursor.visible = true;
      int bubaku = 0;
      if (true == PlayerPrefs.HasKey("bubaku"))
      {
        bubaku = PlayerPrefs.GetInt("bubaku");
      }
      PlayerPrefs.SetInt("bubaku", bubaku + ZombiesKilled);
      Application.LoadLevel("Menu");
    }
  }

  public void ExitToMenu()
  {
    Application.LoadLevel("Menu");
  }

  /// <summary>
  /// A kill within 0.1 s of the previous one counts 3 and starts the double-kill banner; any other
  /// kill counts 1. Because Start sets the gap to 0, a kill in the first 0.1 s of a mission also
  /// counts 3.
  /// </summary>
  public static void ZombieDeath()
  {
    if (ZombiesKilledTime < 0.1f)
    {
      ZombiesKilled = ZombiesKilled + 3;
      DoubleKillTimer = DOUBLE_KILL_TIME;
    }
    else
    {
      ZombiesKilled = ZombiesKilled + 1;
    }
    ZombiesKilledTime = 0.0f;
  }
}
