/*
 * Runs the start scene for two seconds, then checks the menu opened with both settings loaded, ten
 * languages and English chosen.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
	[Fact]
	public void Start_reads_the_settings_chooses_the_language_and_goes_on_to_the_menu()
	{
		Do("wait 2");

		Assert.Equal("menu", Scene);
		Assert.True(DraviRa.CyvoDex._loaded && MBuildParams._loaded);
		Assert.Equal(10, DraviRa.CyvoDex.availableLanguages.Length);
		Assert.Equal("EN", MBuildParams.language[0]);
		Assert.Equal("EN", Words.Localization);
		Assert.Equal(Words.options, Text("OptionsMenuLabel"));
	}
}
