/*
 * CyvoDex keeps project-wide settings in static fields: languages, resolutions, banner method and
 * position, orientation and quality presets. StartParserScript reads availableLanguages after its
 * two config coroutines.
 */
using UnityEngine;

namespace DraviRa
{
    internal static class CyvoDex
    {
        public struct CustomQualitySetting
        {
            public int ram;
            public int qualityLevel;
            public int masterTextureLimit;
        }

        public struct banPos
        {
            /// <summary>
            /// Banner coordinates are held as strings, not numbers.
            /// </summary>
            public string x;
            public string y;
        }

        public static string[] availableLanguages;

        public static string[] resolutions;

        public static string bannerMethod;

        public static banPos bannerPosition;

        public static string orientation;

        public static bool _loaded;

        public static CustomQualitySetting[] customQualitySettings;


    }

	/// <summary>
	/// TypeJson names the two config kinds.
	/// </summary>
	public enum TypeJson
	{
		ProjectInfo
		,		
		BuildParams
	}

}
