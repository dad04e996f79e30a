/*
 * Builds the level selection list. Start restores the saved level from "urovnos" (or saves the
 * first entry), then creates one ButtonLevel tile per LevelContents entry under
 * PanelContentLevels. SelectedLevel is set before the tiles are made, so each tile's own refresh
 * already frames the right one. Clicking an affordable tile calls ChoiceLevel, which saves the
 * name and refreshes every tile, and ButtonStart later loads that saved name as a scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class LevelsMenu : MonoBehaviour
{
  [Serializable]
  public struct LevelContent
  {
    public Texture LevelTexture;
    public string LevelName;
    public int LevelPrice;
    public bool LevelOwned;
  }

  public List<LevelContent> LevelContents;
  public GameObject ButtonPrefab;
  public Transform PanelContentLevels;
  private List<ButtonLevel> m_ButtonLevels = new List<ButtonLevel>();

  public static string SelectedLevel
  {
    get;
    private set;
  }

  // Use this for initialization
  private void Start()
  {
    // A saved name that matches no entry leaves SelectedLevel as it was, since it is static and
    // survives scene loads.
    if (true == PlayerPrefs.HasKey("urovnos"))
    {
      string savedLevel = PlayerPrefs.GetString("urovnos");
      for (int i = 0; i < LevelContents.Count; ++i)
      {
        LevelContent li = LevelContents[i];
        if (li.LevelName == savedLevel)
        {
          SelectedLevel = li.LevelName;
          break;
        }
      }
    }
    else
    {
      // With no saved key the first entry is chosen, so LevelContents must not be empty.
      SelectedLevel = LevelContents[0].LevelName;
      PlayerPrefs.SetString("urovnos", SelectedLevel);
    }
    foreach (LevelContent lc in LevelContents)
    {
      GameObject tmpLevelButton = Instantiate(ButtonPrefab) as GameObject;
      tmpLevelButton.transform.SetParent(PanelContentLevels);
      // The scale is reset after reparenting so the tile keeps the prefab's size inside the panel.
      tmpLevelButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
      Button tmpLevelBtn = tmpLevelButton.GetComponent<Button>();
      ButtonLevel buttonLevel = tmpLevelButton.GetComponent<ButtonLevel>();
      buttonLevel.SetContent(lc.LevelTexture, lc.LevelName, lc.LevelPrice, lc.LevelOwned);
      m_ButtonLevels.Add(buttonLevel);
      // Each iteration declares its own buttonLevel, so every listener acts on its own tile.
      // Clicks on tiles the balance cannot cover are ignored.
      tmpLevelBtn.onClick.AddListener(() =>
      {
        if (true == buttonLevel.EnoughtMoney)
        {
          ChoiceLevel(buttonLevel.LevelName);
        }
      });
      tmpLevelButton.SetActive(true);
    }
  }

  public void ChoiceLevel(string levelName)
  {
    for (int i = 0; i < LevelContents.Count; ++i)
    {
      if (LevelContents[i].LevelName == levelName)
      {
        SelectedLevel = LevelContents[i].LevelName;
        break;
      }
    }
    // Saved even when no entry matched, in which case the previous selection is written again.
    PlayerPrefs.SetString("urovnos", SelectedLevel);
    foreach (ButtonLevel bl in m_ButtonLevels)
    {
      bl.RefreshFrame();
    }
  }
}
