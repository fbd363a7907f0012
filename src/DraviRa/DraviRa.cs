/*
 * Static holders for build parameters: available languages, resolutions, banner method and
 * position, orientation, and per-RAM quality settings, plus a flag marking whether they are
 * loaded.
 */
using UnityEngine;

namespace DraviRa
{
	public enum TypeJson
	{
		ProjectInfo,
		BuildParams
	}

	static class BuildParams
	{
		public static string[] availableLanguages = null;
		public static string[] resolutions;
		public static string  bannerMethod;
		public static banPos  bannerPosition;
		public static string  orientation;
		public struct banPos
		{
				public string x;
				public string y;
		}
		public static bool _loaded = false;

		public  static CustomQualitySetting[] customQualitySettings = null;
		public struct CustomQualitySetting
		{
			public int ram ;
			public int qualityLevel;
			public int masterTextureLimit;
		}
	}
}
