/*
 * Points the data path at a new random temp folder and checks that Load leaves a volume alone when
 * nothing is saved there, and that Save then Load restores the saved values over later changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AudioConfigTests
{
	[Fact]
	public void SavedVolumesComeBackAndUnsavedKeysKeepTheirFields()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		AudioConfig.EffectsVolume = 0.25f;
		AudioConfig.Load();
		Assert.Equal(0.25f, AudioConfig.EffectsVolume);

		AudioConfig.Save();
		AudioConfig.EffectsVolume = 1;
		AudioConfig.MusicVolume = 0.5f;
		AudioConfig.Load();
		Assert.Equal(0.25f, AudioConfig.EffectsVolume);
		Assert.Equal(1f, AudioConfig.MusicVolume);
	}
}
