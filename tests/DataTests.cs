/*
 * Checks start-up loading of local data: plain PlayerPrefs values are copied into ObscuredPrefs,
 * an obscured value beats a plain one of the same key (30 over 20), and plain Noads becomes
 * Comprado and hides the ad.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest
{
	[Fact]
	public void Job1_LocalDataLoadedAndOldPlainPrefsMoved()
	{
		PlayerPrefs.SetInt("Score", 7);
		PlayerPrefs.SetInt("Dinero", 20);
		PlayerPrefs.SetInt("Personaje 3", 1);
		PlayerPrefs.SetInt("Noads", 1);
		Save("Dinero", 30);
		Start();
		Assert.Equal(7, (int)Scene.Data.Score);
		Assert.Equal(30, (int)Scene.Data.Dinero);
		Assert.Equal(1, (int)Scene.Data.Personajes[3]);
		// Slot 0 counts as owned even though it was never saved.
		Assert.Equal(1, (int)Scene.Data.Personajes[0]);
		Assert.Equal(1, (int)Scene.Data.Comprado);
		Assert.Equal(7, ObscuredPrefs.GetInt("Score", 0));
		Assert.Equal(1, ObscuredPrefs.GetInt("Personaje 3", 0));
		Assert.False(Shown("Ads1"));
	}
}
