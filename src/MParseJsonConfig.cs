/*
 * Reads two JSON config files from the StreamingAssets folder and copies their values into the
 * static CyvoDex and MBuildParams holders. Each coroutine parses its file through Open and turns
 * JSON string arrays into string[] through Strings. It sets the holder's _loaded flag last and
 * ends without yielding, so it finishes inside the StartCoroutine call that starts it. A missing
 * file throws from the read and leaves _loaded unset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DraviRa;

/// <summary>
/// Reads ProjectInfo.json and BuildParams.json from StreamingAssets into CyvoDex and MBuildParams.
/// </summary>
public class MParseJsonConfig : MonoBehaviour {

	/// <summary>
	/// When true, each coroutine logs one line with every value it read.
	/// </summary>
	public bool printDebug;

	public IEnumerator CoroutineOpenProjectInfo()
	{
		JSONObject json = Open(TypeJson.ProjectInfo);
		CyvoDex.availableLanguages = Strings(json.GetField("availableLanguages"));
		CyvoDex.resolutions = Strings(json.GetField("resolutions"));
		CyvoDex.bannerMethod = json.GetField("bannerMethod").str;
		JSONObject bannerPosition = json.GetField("bannerPosition");
		CyvoDex.bannerPosition.x = bannerPosition.GetField("x").str;
		CyvoDex.bannerPosition.y = bannerPosition.GetField("y").str;
		CyvoDex.orientation = json.GetField("orientation").str;
		List<JSONObject> settings = json.GetField("customQualitySettings").list;
		// A new array sized to the file's list replaces any earlier one; an empty list gives an
		// empty array.
		CyvoDex.customQualitySettings = new CyvoDex.CustomQualitySetting[settings.Count];
		for (int i = 0; i < settings.Count; i++) {
			// The cast cuts the float toward zero, so a value of 2048.7 gives 2048.
			CyvoDex.customQualitySettings[i].ram = (int)settings[i].GetField("ram").n;
			CyvoDex.customQualitySettings[i].qualityLevel = (int)settings[i].GetField("qualityLevel").n;
			CyvoDex.customQualitySettings[i].masterTextureLimit = (int)settings[i].GetField("masterTextureLimit").n;
		}
		// Set only after every field, so code that checks _loaded never sees half-filled settings.
		CyvoDex._loaded = true;

		if (printDebug)
			Debug.Log("ProjectInfo: availableLanguages " + string.Join(",", CyvoDex.availableLanguages) + "; resolutions " + string.Join(",", CyvoDex.resolutions)
				+ "; bannerMethod " + CyvoDex.bannerMethod + "; bannerPosition " + CyvoDex.bannerPosition.x + "," + CyvoDex.bannerPosition.y
				+ "; orientation " + CyvoDex.orientation + "; customQualitySettings " + CyvoDex.customQualitySettings.Length);
		yield break;
	}

	public IEnumerator CoroutineOpenBuildParams()
	{
		JSONObject json = Open(TypeJson.BuildParams);
		MBuildParams.bundle = json.GetField("bundle").str;
		MBuildParams.innerID = json.GetField("innerID").str;
		MBuildParams.platform = json.GetField("platform").str;
		MBuildParams.language = Strings(json.GetField("language"));
		MBuildParams.payment = json.GetField("payment").str;
		MBuildParams.unlock = json.GetField("unlock").b;
		MBuildParams.hasBanner = json.GetField("hasBanner").b;
		MBuildParams._loaded = true;

		if (printDebug)
			Debug.Log("BuildParams: bundle " + MBuildParams.bundle + "; innerID " + MBuildParams.innerID + "; platform " + MBuildParams.platform
				+ "; language " + string.Join(",", MBuildParams.language) + "; payment " + MBuildParams.payment
				+ "; unlock " + MBuildParams.unlock + "; hasBanner " + MBuildParams.hasBanner);
		yield break;
	}

	static JSONObject Open(TypeJson type)
	{
		// The path is the enum member's name plus .json, so TypeJson.BuildParams reads
		// BuildParams.json.
		return new JSONObject(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, type + ".json")));
	}

	static string[] Strings(JSONObject array)
	{
		// Takes each element's str in order; an empty array gives an empty string[].
		string[] strings = new string[array.list.Count];
		for (int i = 0; i < strings.Length; i++)
			strings[i] = array.list[i].str;
		return strings;
	}
}
