/*
 * Finds asset bundle data by name and expands bundle names into full dependency lists. A lookup
 * first searches the game data hash entries that match the current build and then falls back to
 * the AssetBundleMap resource. The dependency walkers call that lookup recursively and pass along
 * the names already gathered, so each branch skips them.
 */
using UnityEngine;
using Utilities;
using GameData.JsonObject;
using FF.Types.Valu;
using System.Collections.Generic;
using System.Linq;
using System;

namespace FF.Types.Valu {

  public class AssetBundleUtil {

    public static AssetBundleMap.AssetBundleData GetABData(string abName) {

      AssetBundleMap.AssetBundleData _abData = null;

      // Before game data is initialized, only the AssetBundleMap resource is used. After that, the
      // first matching hash entry wins and supplies its dependency list.
      if (Contexts.GameData.IsInitialized == true) {
        var _abHashList = Contexts.GameData.GetList<AssetBundleHash>()
          .FindAll(_e => _e.IsFor(Build.PlayerPlatform, Build.VerMJ, Build.VerMN1, Build.VerMN2, Build.BuildNo)).ToList();
        foreach (var _abHash in _abHashList) {
          if (_abHash.name == abName) {
            _abData = new AssetBundleMap.AssetBundleData(_abHash.name, false, _abHash.path);
            _abData.dependency = _abHash.dependency;
            break;
          }
        }
      }

      if (_abData == null) {
        _abData = Resources.Load<AssetBundleMap>(nameof(AssetBundleMap)).assetBundleData.Find(_e => _e.name == abName);
      }

      return _abData;
    }

    public static string CreateResourcePath(string assetBundleName, string subPath) {
      // If neither source knows the name, GetABData returns null and reading .path throws.
      return GetABData(assetBundleName).path + "/" + subPath;
    }


    /// <summary>
    /// Returns the input names followed by their dependencies. For example, input [A], where A
    /// needs B and B needs C, traces to [A, B, C].
    /// </summary>
    public static List<string> GetAllLoadABNamesWithDependency(IEnumerable<string> assetBundleNames) {
      var _rets = new List<string>(assetBundleNames);
      foreach (var _abName in assetBundleNames) {
        _rets.AddRange(GetAllDependencyABNames(_abName, _rets));
      }

      return _rets;
    }

    public static List<string> GetAllDependencyABNames(string assetBundleName, List<string> dependency = null) {
      var _rets = new List<string>();

      var _abData = GetABData(assetBundleName);
      // A bundle with no dependency list gives an empty result, which ends the recursion.
      if (_abData.dependency == null || _abData.dependency.Count <= 0) {
        return _rets;
      }

      var _temp = new List<string>();
      foreach (var _abName in _abData.dependency) {
        if (dependency == null || !dependency.Contains(_abName)) {
          _temp.Add(_abName);
        }
      }

      _rets.AddRange(_temp);
      foreach (var _abName in _temp) {
        // Each nested call excludes everything gathered so far plus the caller's exclusions, so
        // names already listed on that path are not added again.
        var _nestedDependency = new List<string>(_rets);
        if (dependency != null) {
          _nestedDependency.AddRange(dependency);
        }
        _rets.AddRange(GetAllDependencyABNames(_abName, _nestedDependency));
      }

      return _rets;
    }
  }
}
