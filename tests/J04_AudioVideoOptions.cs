/*
 * Checks the options menu: on a 3440x1440 display the booted window is expected at 2580x1080. The
 * audio sliders set mixer levels and save their raw values, and the video buttons switch full
 * screen.
 */
using UnityEngine;
using Xunit;

public class J04_AudioVideoOptions : HostTest
{
	[Fact]
	public void J04_SlidersSetTheMixerAndAreSaved_ScreenModeAndResolutionClamp()
	{
		Screen.currentResolution = new Resolution { width = 3440, height = 1440, refreshRate = 60 };
		MenuLogic menu = Boot();
		Assert.Equal(1080, Screen.height);
		Assert.Equal(2580, Screen.width);

		Click("OptionsButton");
		Click("AudioButton");
		menu.MusicSlider.value = -40f; // the player moves the sliders
		menu.SFXSlider.value = -80f;
		float music, shots;
		menu.mixer.GetFloat("musicVol", out music);
		menu.mixer.GetFloat("shotsVol", out shots);
		// The mixer gets a mapped level, not the slider value: -40 gives -10 and -80 gives -72.
		Assert.Equal(-10f, music);
		Assert.Equal(-72f, shots);
		Assert.Equal(-40f, PlayerPrefs.GetFloat("SetMusic"));
		Assert.Equal(-80f, PlayerPrefs.GetFloat("SetSFX"));

		Click("BackButton");
		Click("VideoButton");
		Click("WindowedButton");
		Assert.False(Screen.fullScreen);
		Click("FullScreenButton");
		Assert.True(Screen.fullScreen);
	}
}
