using UnityEngine;

/// <summary>
/// Build settings held in static fields; language is read by StartParserScript.
/// </summary>
public static class MBuildParams
{

	/// <summary>
	/// Bundle build 
	/// </summary>
	public static string bundle;

	public static string innerID;

	public static string platform;
	
	/// <summary>
	/// Intersected with CyvoDex.availableLanguages at start.
	/// </summary>
	public static string[] language;
	
	public static string payment;

	public static bool unlock;
	
	public static bool hasBanner;

	public static bool _loaded;
	
}                       
