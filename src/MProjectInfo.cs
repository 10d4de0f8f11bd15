using UnityEngine;

public static class MProjectInfo
{

	/// <summary>
	/// Only build languages also listed here end up in use.
	/// </summary>
	public static string[] availableLanguages;
	
	public static string[] resolutions;
	
	public static string bannerMethod;

	public struct banPos
	{
		public string x;
		public string y;
	}
	
	public static banPos bannerPosition;

	public static string orientation;
	
	public static bool _loaded;
};                               
