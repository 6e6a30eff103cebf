/*
 * Exposes the app's version numbers, build number, build type and platform strings as static
 * properties. The version parts are parsed lazily from Application.version on the first read of
 * VerMJ, VerMN1 or VerMN2 and then cached. BuildNo, BuildType, IsTestBuild and ThirdParty only
 * return loaded values after LoadBuildInfo has run. The platform strings are fixed to Android and
 * Google Play values.
 */
using System;
using UnityEngine;

public static class Build
{
	public const string BuildType_devtest = "devtest";
	public const string BuildType_devrel = "devrel";
	public const string BuildType_qatest = "qatest";
	public const string BuildType_live = "live";

	/// <summary>
	/// Set only after all three parts parse, so a failed parse stays false and the next read parses
	/// and throws again.
	/// </summary>
	private static bool _versionParsed;
	private static int _verMJ;
	private static int _verMN1;
	private static int _verMN2;
	private static int _buildNo;
	private static string _buildType;

	private static Meta.BuildInfo.ThirdPartyInfo _thirdParty;


	public static int VerMJ{get{ParseVersion();return _verMJ;}}
	public static int VerMN1{get{ParseVersion();return _verMN1;}}
	public static int VerMN2{get{ParseVersion();return _verMN2;}}
	/// <summary>
	/// Not lazy like the version parts: it stays 0 until LoadBuildInfo runs.
	/// </summary>
	public static int BuildNo{get{return _buildNo;}}
	public static string BuildNoForUnityEditor{get{return "0";}}

	public static string BuildType {get{return _buildType;}}

	public static string VersionNumberOnly {get{return string.Format("{0}.{1}.{2}",VerMJ,VerMN1,VerMN2);}}	// 0.21.11
	public static  string Version{get{return string.Format("v{0}.{1}.{2}",VerMJ,VerMN1,VerMN2);}}				// v0.21.11
	public static string FullVer {get{return string.Format("v{0}.{1}.{2}r{3}",VerMJ,VerMN1,VerMN2,BuildNo);}}	// v0.21.11r00000

	private static void ParseVersion()
	{
		if (_versionParsed) return;

		//============== Android ==============
		var version = Application.version;
		var sss = version.Split(new char[]{'.'});
		if(sss.Length != 3) throw new Exception("invalid version number: " + version);
		_verMJ = int.Parse(sss[0]);
		_verMN1 = int.Parse(sss[1]);
		_verMN2 = int.Parse(sss[2]);
		
		_versionParsed = true;
	}

	public static Meta.BuildInfo.ThirdPartyInfo ThirdParty{get{return _thirdParty;}}
	public static void LoadBuildInfo()
	{
		var buildInfo = new Meta.BuildInfo();
		const string buildInfoPath = "buildinfo.json";

		// When the file is absent, buildInfo keeps the defaults set by its constructor.
		if(BetterStreamingAssets.FileExists(buildInfoPath))
			// use JsonUtility.FromJsonOverwrite to fill default values (JsonUtility.FromJson can't fill default values)
			JsonUtility.FromJsonOverwrite(BetterStreamingAssets.ReadAllText(buildInfoPath), buildInfo);
		
		SetBuildNo(buildInfo);
		_buildType = buildInfo.buildType;
		_thirdParty = buildInfo.thirdParty;
	}
	private static void SetBuildNo(Meta.BuildInfo buildInfo)
	{
		//============== Android ==============
		_buildNo = buildInfo.android.buildNo;
	}

	public static string PlayerPlatform {get{
	//============== Android ==============
		return "android";
	}}
	public static string InAppPlatform {get{
	//============== Android ==============
		return "google";
	}}
	/// <summary>
	/// InAppPlatform always returns "google" here, so this and both fake checks are false.
	/// </summary>
	public static bool IsInAppPlatformFake {get{return IsInAppPlatformMHFake || IsInAppPlatformUnityFake;}}
	public static bool IsInAppPlatformMHFake {get{return InAppPlatform == "mhfake";}}
	public static bool IsInAppPlatformUnityFake {get{return InAppPlatform == "unityfake";}}
	public static string InAppPlatformForGameLog{get{ return "GOOGLE_PLAY";}} // value of gamelog's paymentPlatform

	public static bool IsTestBuild {get{return BuildType == BuildType_devtest || BuildType == BuildType_qatest;}}
}
