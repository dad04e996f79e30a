/*
 * Writes the saved balance onto this object's Text at start. A stored "bubaku" of 7 shows "$ 7 0 0
 * ", and a missing key counts as 0.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowMoney : MonoBehaviour
{
  // Use this for initialization
  private void Start()
  {
    int bubaku = 0;
    if (true == PlayerPrefs.HasKey("bubaku"))
    {
      bubaku = PlayerPrefs.GetInt("bubaku");
    }
    Text bubakuText = base.gameObject.GetComponent<Text>();
    if (null != bubakuText)
    {
      bubakuText.text = AllGameInit.StringSpaceHelper("$" + bubaku*100);
    }
  }
}
