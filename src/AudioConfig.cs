/*
 * Holds three volume levels in static fields shared across scenes and saves them through
 * PlayerPrefs. Load keeps the current value for any key never saved, so the defaults of 1 stay.
 */
using UnityEngine;

public static class AudioConfig {

    public static float EffectsVolume = 1;
    public static float SpeechVolume = 1;
    public static float MusicVolume = 1;

    public static void Save()
    {
        PlayerPrefs.SetFloat("EffectsVolume", EffectsVolume);
        PlayerPrefs.SetFloat("SpeechVolume", SpeechVolume);
        PlayerPrefs.SetFloat("MusicVolume", MusicVolume);
    }

    public static void Load()
    {
        EffectsVolume = PlayerPrefs.GetFloat("EffectsVolume", EffectsVolume);
        SpeechVolume = PlayerPrefs.GetFloat("SpeechVolume", SpeechVolume);
        MusicVolume = PlayerPrefs.GetFloat("MusicVolume", MusicVolume);
    }

}
