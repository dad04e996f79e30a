/*
 * Background music player. Each frame, when nothing is playing, it starts a random clip once
 * without looping, and it keeps the source volume in line with the static Volume. Start loads
 * Volume from "vohulto", and a slider can change it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayList : MonoBehaviour
{
  public AudioSource AudioSourceComponent = null;
  public AudioClip[] AudioClips = null;

  public static int Volume
  {
    get;
    private set;
  }

  public void RandomPlay()
  {
    if ((null != AudioSourceComponent)
        && (0 < AudioClips.Length))
    {
      if (false == AudioSourceComponent.isPlaying)
      {
        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Length
        // - 1 can come up, including the last clip.
        AudioSourceComponent.clip = AudioClips[Random.Range(0, AudioClips.Length)];
        AudioSourceComponent.loop = false;
        AudioSourceComponent.Play();
      }
      if ((int)(AudioSourceComponent.volume * 100) != Volume)
      {
        // Volume runs from 0 to 100 and the source expects 0 to 1, so 40 becomes 0.4.
        AudioSourceComponent.volume = Volume * 0.01f;
      }
    }
  }

  public void ChangeVolume(Slider slider)
  {
    // The slider value is truncated to an int and is not saved here.
    PlayList.Volume = (int)slider.value;
  }

  // Use this for initialization
  private void Start()
  {
    PlayList.Volume = Mathf.Clamp(PlayerPrefs.GetInt("vohulto"), 0, 100);
  }

  // Update is called once per frame
  private void Update()
  {
    RandomPlay();
  }
}
