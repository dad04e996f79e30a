/*
 * Builds each scene in code: every new GameObject joins the engine's roots as it is made, and Add
 * nests it, so the order of construction is the order of the tree, of each frame's calls and of
 * the printed screen. Load checks the name, clears the roots and runs the builder for the splash,
 * the menu or the levels, which all share one layout. The helpers each make one kind of widget and
 * wire clicks straight to the game's behaviour methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Builds the game's scenes in code, wired as the scene files would wire them. Pictures and clips
/// are blank placeholders named for what they show.
/// </summary>
public static class Scenes
{
  /// <summary>
  /// Each name pairs with the price at the same index, so Town costs 300 and Rifle 1500; BuildMenu
  /// reads both arrays by the length of the name array.
  /// </summary>
  public static readonly string[] Levels = { "Farm", "Town", "Hospital" };
  private static readonly int[] LevelPrices = { 0, 300, 1000 };
  private static readonly string[] Weapons = { "Pistol", "Shotgun", "Rifle" };
  private static readonly int[] WeaponPrices = { 0, 300, 1500 };

  /// <summary>
  /// The menu's debug start money, or null for none.
  /// </summary>
  public static int? DebugMoney = null;

  /// <summary>
  /// Set only when a load succeeds, so after an unknown name it still names the scene shown.
  /// </summary>
  public static string Current
  {
    get;
    private set;
  }

  /// <summary>
  /// Replaces the scene with the one named; false, and nothing changes, when there is none.
  /// </summary>
  public static bool Load(string name)
  {
    // Array.IndexOf gives -1 for a name outside Levels, so only Splash, Menu and the three levels
    // pass.
    if (("Splash" != name) && ("Menu" != name) && (0 > Array.IndexOf(Levels, name)))
    {
      return false;
    }
    // The roots must be cleared before building, since each new object adds itself to them; the
    // old objects are not destroyed, only no longer reached by frames or the screen.
    Engine.Roots.Clear();
    Current = name;
    if ("Splash" == name)
    {
      new GameObject("Splash").AddComponent<SplashScreen>();
    }
    else if ("Menu" == name)
    {
      BuildMenu();
    }
    else
    {
      // All three levels get the same objects; only Current tells them apart.
      BuildLevel();
    }
    return true;
  }

  private static void BuildMenu()
  {
    // Made before the canvas and moved under it later, Music ends up as the canvas's last child,
    // after the four panels.
    GameObject music = new GameObject("Music");
    PlayList playList = music.AddComponent<PlayList>();
    playList.AudioSourceComponent = music.AddComponent<AudioSource>();
    playList.AudioClips = new AudioClip[] { new AudioClip("music-dark", 20.0f), new AudioClip("music-chase", 25.0f), new AudioClip("music-calm", 30.0f) };

    GameObject canvas = new GameObject("Canvas");
    AllGameInit init = canvas.AddComponent<AllGameInit>();
    if (null != DebugMoney)
    {
      init.DebugUseInitMoney = true;
      init.DebugInitMoney = DebugMoney.Value;
    }
    // Nothing is hidden here; all four panels start active.
    GameObject mainMenu = Panel(canvas, "PanelMainMenu");
    GameObject gameMenu = Panel(canvas, "PanelGameMenu");
    GameObject settings = Panel(canvas, "PanelSettings");
    GameObject exitDialog = Panel(canvas, "PanelExitDialog");
    music.transform.SetParent(canvas.transform);

    ChangeSceneButton play = Add(mainMenu, "ButtonPlay").AddComponent<ChangeSceneButton>();
    play.PanelName = "Menu";
    play.BackButtonReaction = false;
    OnClick(play.gameObject, play.ChangeScene);
    OnClick(Add(mainMenu, "ButtonSettings"), () => Show(settings, mainMenu));
    MainMenuExit exit = Add(mainMenu, "ButtonExit").AddComponent<MainMenuExit>();
    exit.ExitDialog = exitDialog;
    OnClick(exit.gameObject, exit.Exit);

    Label(gameMenu, "Money", string.Empty).gameObject.AddComponent<ShowMoney>();
    LevelsMenu levels = Add(gameMenu, "Levels").AddComponent<LevelsMenu>();
    // The tile prefab is kept out of the tree, and the contents follow the array order: Farm 0,
    // Town 300, Hospital 1000.
    levels.ButtonPrefab = Tile<ButtonLevel>("TileLevel");
    levels.PanelContentLevels = levels.transform;
    levels.LevelContents = new List<LevelsMenu.LevelContent>();
    for (int i = 0; i < Levels.Length; ++i)
    {
      levels.LevelContents.Add(new LevelsMenu.LevelContent { LevelTexture = Picture(Levels[i]), LevelName = Levels[i], LevelPrice = LevelPrices[i] });
    }
    WeaponsMenu weapons = Add(gameMenu, "Weapons").AddComponent<WeaponsMenu>();
    weapons.ButtonPrefab = Tile<ButtonWeapon>("TileWeapon");
    weapons.PanelContentWeapon = weapons.transform;
    weapons.WeaponContents = new List<WeaponsMenu.WeaponContent>();
    for (int i = 0; i < Weapons.Length; ++i)
    {
      weapons.WeaponContents.Add(new WeaponsMenu.WeaponContent { WeaponTexture = Picture(Weapons[i]), WeaponName = Weapons[i], WeaponPrice = WeaponPrices[i] });
    }
    ButtonStart start = Add(gameMenu, "ButtonStart").AddComponent<ButtonStart>();
    OnClick(start.gameObject, start.LaunchGamePlay);
    Back(gameMenu, mainMenu);

    GraphicsSettingsButton graphics = Setting(settings, "Graphics").AddComponent<GraphicsSettingsButton>();
    OnClick(graphics.gameObject, graphics.ChangeGraphicsSettings);
    SoundSettingsButton sound = Setting(settings, "Sound").AddComponent<SoundSettingsButton>();
    OnClick(sound.gameObject, sound.ChangeSoundSettings);
    VolumeButtonSettings volume = Setting(settings, "Volume").AddComponent<VolumeButtonSettings>();
    Slider slider = Add(volume.gameObject, "Slider").AddComponent<Slider>();
    // Runs only on a real change of value: the playlist reads the slider first, then the setting's
    // own ChangeVolume runs.
    slider.onValueChanged.AddListener((float value) =>
    {
      playList.ChangeVolume(slider);
      volume.ChangeVolume();
    });
    Back(settings, mainMenu);

    // Yes calls the same Exit as the main menu's button; No only hides the dialog.
    OnClick(Add(exitDialog, "ButtonYes"), exit.Exit);
    OnClick(Add(exitDialog, "ButtonNo"), () => exitDialog.SetActive(false));
  }

  private static void BuildLevel()
  {
    GameObject player = new GameObject("Player");
    GameManager manager = player.AddComponent<GameManager>();
    GunHanddle gunHanddle = player.AddComponent<GunHanddle>();
    gunHanddle.CurrentGun = Add(player, "Gun").AddComponent<Gun>();
    gunHanddle.CurrentGun.CrosshairZoom = Picture("crosshair");
    GameObject camera = Add(player, "Camera");
    camera.AddComponent<VignetteAndChromaticAberration>();
    camera.AddComponent<NoiseAndGrain>();
    camera.AddComponent<Antialiasing>();
    camera.AddComponent<ContrastStretch>();

    // A second root, so the HUD prints after the player and its children.
    GameObject hud = new GameObject("HUD");
    manager.TimerOnScreen = Label(hud, "Timer", string.Empty).gameObject;
    manager.ManyOnScreen = Label(hud, "Money", string.Empty).gameObject;
    manager.DoubleKill = Label(hud, "DoubleKill", "DOUBLE KILL").gameObject;
    manager.Scope = Add(hud, "Scope");
    // The scope starts without a texture and prints as [none] until one is set.
    manager.Scope.AddComponent<RawImage>();
    GameObject exitDialog = Add(hud, "ExitDialog");
    // While inactive, the dialog and its two buttons are left off the screen and cannot be
    // clicked.
    exitDialog.SetActive(false);
    manager.ExitDialog = exitDialog;
    OnClick(Add(exitDialog, "ButtonMenu"), manager.ExitToMenu);
    OnClick(Add(exitDialog, "ButtonResume"), () => exitDialog.SetActive(false));
  }

  private static GameObject Add(GameObject parent, string name)
  {
    GameObject made = new GameObject(name);
    // SetParent takes the object back out of the roots and appends it as the parent's last child,
    // so siblings keep the order they were added in.
    made.transform.SetParent(parent.transform);
    return made;
  }

  private static GameObject Panel(GameObject canvas, string name)
  {
    GameObject panel = Add(canvas, name);
    panel.AddComponent<Image>();
    return panel;
  }

  private static Text Label(GameObject parent, string name, string text)
  {
    Text label = Add(parent, name).AddComponent<Text>();
    label.text = text;
    return label;
  }

  private static Texture Picture(string name)
  {
    return new Texture { name = name };
  }

  private static void OnClick(GameObject target, Action call)
  {
    // Each call adds another Button, and clicking reaches only the first Button an object has.
    target.AddComponent<Button>().onClick.AddListener(call);
  }

  /// <summary>
  /// Shows one panel and hides another, as a click wired in the scene does.
  /// </summary>
  private static void Show(GameObject shown, GameObject hidden)
  {
    shown.SetActive(true);
    hidden.SetActive(false);
  }

  /// <summary>
  /// A back button: its click goes back to the main menu, Escape goes through ChangeSceneButton.
  /// </summary>
  private static void Back(GameObject panel, GameObject mainMenu)
  {
    ChangeSceneButton back = Add(panel, "ButtonBack").AddComponent<ChangeSceneButton>();
    // Holds the main menu panel's name, PanelMainMenu.
    back.PanelName = mainMenu.name;
    OnClick(back.gameObject, () => Show(mainMenu, panel));
  }

  /// <summary>
  /// A setting: a "Text" label and a state text.
  /// </summary>
  private static GameObject Setting(GameObject panel, string name)
  {
    GameObject setting = Add(panel, name);
    // The label shows the name in capitals, such as GRAPHICS; the state starts empty.
    Label(setting, "Text", name.ToUpperInvariant());
    Label(setting, "State", string.Empty);
    return setting;
  }

  /// <summary>
  /// A shop tile prefab, kept out of the scene: the frame first, then the picture and the price.
  /// </summary>
  private static GameObject Tile<T>(string name) where T : MonoBehaviour, new()
  {
    GameObject tile = new GameObject(name);
    // Taken out of the roots, the prefab is never run, found or printed, while its children stay
    // attached beneath it.
    Engine.Roots.Remove(tile);
    Add(tile, "Frame").AddComponent<Image>();
    Add(tile, "Picture").AddComponent<RawImage>();
    Label(tile, "Price", string.Empty);
    tile.AddComponent<Button>();
    tile.AddComponent<T>();
    return tile;
  }
}
