/*
 * Checks that a chosen language persists: Spanish is picked, the engine is reset and PlayerPrefs
 * reloaded. The rebooted menu must then show Spanish titles, sprites, score text and prompts.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J05_Language : HostTest
{
	[Fact]
	public void J05_ChosenLanguageIsSavedRestoredAndApplied()
	{
		// A temporary file gives PlayerPrefs a real backing store, so the reload after the reset
		// reads what this run wrote.
		PlayerPrefs.filePath = Path.GetTempFileName();
		PlayerPrefs.SetInt("LevelState24", 1);
		PlayerPrefs.SetInt("LevelState0", 7);
		Boot();
		Click("OptionsButton");
		Click("LanguageButton");
		Click("SpanishButton");
		Click("BackButton");
		Assert.Equal(7, PlayerPrefs.GetInt("LevelState1"));

		// A restart reads the saved choice.
		Engine.Reset();
		PlayerPrefs.Reload();
		MenuLogic menu = Boot();
		// The file is deleted once the reload has read it.
		File.Delete(PlayerPrefs.filePath);
		Assert.Equal(7, LanguageEvents.current.languageIndex);
		Click("OptionsButton");
		Assert.Equal("Opciones", GameObject.Find("OptionsTitle").GetComponent<Text>().text);
		Assert.Equal("AudioButton13", GameObject.Find("AudioButton").transform.Find("Label").GetComponent<Image>().sprite.name);
		Click("BackButton");
		Click("EndlessButton");
		Assert.Equal("Puntaje alto: Ola 7", GameObject.Find("HighScore").GetComponent<Text>().text);
		menu.PressToContinueText.SetActive(true);
		Assert.Equal("Pulsa Espacio", menu.PressToContinueText.GetComponent<Prompts>().topMesh.text);
	}
}
