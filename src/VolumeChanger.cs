/*
 * On arrow-key release, steps the shared effects volume by 0.25 within 0 to 1, applies it to this
 * object's audio source and saves it at once.
 */
using UnityEngine;

public class VolumeChanger : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            // From 0.25 a left press gives 0; another stays at 0 because of the clamp.
            AudioConfig.EffectsVolume = Mathf.Clamp01(AudioConfig.EffectsVolume - 0.25f);
            this.audio.volume = AudioConfig.EffectsVolume;
            AudioConfig.Save();
        }
        else if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            AudioConfig.EffectsVolume = Mathf.Clamp01(AudioConfig.EffectsVolume + 0.25f);
            this.audio.volume = AudioConfig.EffectsVolume;
            AudioConfig.Save();
        }
	}
}
