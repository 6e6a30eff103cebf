/*
 * Table of asset bundles kept in a ScriptableObject created from the asset menu, each with a name,
 * a built-in flag, a path and the names of the bundles it depends on. LoadABMap rebuilds the list
 * from a CSV file and then calls Refresh, which rejects duplicate names and sorts the entries.
 * GetPath, GetDependency and GetDependencyAll all go through GetData, a linear search by exact
 * name. An unknown name gives null, or for GetDependencyAll an empty list plus a logged error.
 */
namespace Utilities
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using UnityEngine;

    [CreateAssetMenu(menuName = "ProjectFF/AssetBundleMap SO")]
    public class AssetBundleMap : ScriptableObject
    {
        /// <summary>
        /// Serialized with the asset. After Refresh it holds unique names, with built-in bundles
        /// first.
        /// </summary>
        public List<AssetBundleData> assetBundleData;

        private AssetBundleData GetData(string abName)
        {
            // Case-sensitive exact match on name, returning the first hit or null.
            return assetBundleData.FirstOrDefault(e => e.name == abName);
        }

        public string GetPath(string abName)
        {
            var result = GetData(abName);
            return result?.path;
        }

        public List<string> GetDependency(string abName)
        {
            var result = GetData(abName);
            return result?.dependency;
        }

        /// <summary>
        /// Collects a bundle's transitive dependencies: direct ones first, then each one's own
        /// results appended in order. The optional list names bundles to skip. Each recursive call
        /// gets everything collected so far plus the inherited skip list, which always includes the
        /// bundle being expanded, so no chain can recurse into a bundle already on it. Example: a
        /// needs b and c, b needs d, c needs d; the result is b, c, d, because d is already skipped
        /// when c is expanded. The starting bundle is not excluded, so a cycle a→b→a gives b, a.
        /// </summary>
        public List<string> GetDependencyAll(string _abName, List<string> dependency = null)
        {
            var result = new List<string>();
            var target = GetData(_abName);
            // An unknown name logs an error and adds nothing. This also applies to a name that
            // appears only as another bundle's dependency.
            if (target == null)
            {
                Debug.LogError($"{_abName} AssetBundle은 존재하지 않습니다.");
                return result;
            }

            if (target.dependency == null || target.dependency.Count <= 0)
            {
                return result;
            }

            var currDependency = new List<string>();
            foreach (var item in target.dependency)
            {
                if (dependency != null && dependency.Contains(item))
                {
                    continue;
                }

                currDependency.Add(item);
            }

            // Direct dependencies go in before any recursion, so siblings are already in the skip
            // list when each one is expanded.
            result.AddRange(currDependency);
            foreach (var abName in currDependency)
            {
                // Snapshot of everything found so far. Later siblings see the results of earlier
                // ones through it.
                var tempDependency = new List<string>(result);
                if (dependency != null)
                {
                    tempDependency.AddRange(dependency);
                }

                result.AddRange(GetDependencyAll(abName, tempDependency));
            }

            return result;
        }

        /// <summary>
        /// Validates and orders the list. A null or empty list returns at once. If any name occurs
        /// more than once, it throws a single exception that lists every such name with its count,
        /// before anything is sorted. Otherwise entries are sorted with built-in first, then by
        /// name; for example, (b, not built-in), (c, built-in), (a, built-in) becomes a, c, b.
        /// </summary>
        public void Refresh()
        {
            if (assetBundleData == null || assetBundleData.Count <= 0)
            {
                return;
            }

            bool isDuplicated = false;
            var log = new System.Text.StringBuilder();

            var groups = assetBundleData.GroupBy(e => e.name);
            foreach (var group in groups)
            {
                if (group.Count() > 1)
                {
                    isDuplicated = true;
                    log.AppendLine().Append($"{group.Key}가 {group.Count()}개 존재합니다.");
                }
            }

            if (isDuplicated)
            {
                throw new System.Exception(log.ToString());
            }

            assetBundleData.Sort((data1, data2) =>
            {
                if (data1.builtIn && !data2.builtIn)
                {
                    return -1;
                }
                else if (!data1.builtIn && data2.builtIn)
                {
                    return 1;
                }

                return data1.name.CompareTo(data2.name);
            });

            Debug.Log("## Sort ABMap Complete!!");
            Debug.Log("## Refresh ABMap Complete!!");
        }

        /// <summary>
        /// Replaces the whole list with the rows of abMap.csv in the Resources/Editor folder under
        /// Application.dataPath, then runs Refresh. Each row holds name, slash-separated dependency
        /// names, built-in flag and path, and only the exact text TRUE counts as built-in. Example:
        /// the row ui,common/font,TRUE,bundles/ui gives name ui, dependencies common and font,
        /// built-in true, path bundles/ui.
        /// </summary>
        public void LoadABMap()
        {
            try
            {
                // Splitting on the newline alone leaves a carriage return on the last column of
                // CRLF files. The Trim on the path column removes it.
                var csvLines = File.ReadAllText(Application.dataPath + "/Resources/Editor/abMap.csv").Split('\n');
                // The list is cleared before parsing, so a row that throws leaves only the rows
                // read before it.
                assetBundleData.Clear();
                foreach (var line in csvLines)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        var values = line.Split(',');
                        string name = values[0].ToLower().Trim();
                        // Comparing against the raw column means a name with uppercase letters or
                        // surrounding spaces throws instead of being normalized.
                        if (name != values[0])
                        {
                            throw new System.Exception($"애셋번들명은 소문자로 이루어져야합니다 : {values[0]}");
                        }
                        var abData = new AssetBundleData(name, values[2] == "TRUE", values[3].Trim());
                        var dependency = values[1].Split('/');
                        // Empty pieces are skipped; they come from an empty column or a leading,
                        // trailing or doubled slash. Each remaining name gets the same lowercase
                        // check as the bundle name.
                        foreach (var depName in dependency)
                        {
                            if (!string.IsNullOrEmpty(depName))
                            {
                                if(depName.ToLower().Trim() != depName)
                                {
                                    throw new System.Exception($"{values[0]}의 dependency한 애셋번들명은 소문자로 이루어져야합니다 : {depName}");
                                }
                                abData.AddDependendcy(depName.ToLower().Trim());
                            }
                        }

                        assetBundleData.Add(abData);
                    }
                }

                Refresh();
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        [System.Serializable]
        public class AssetBundleData
        {
            public string name;
            public List<string> dependency;
            public bool builtIn;
            public string path;

            public AssetBundleData(string name, bool builtIn, string path)
            {
                this.name = name;
                this.builtIn = builtIn;
                this.path = path;
            }

            /// <summary>
            /// Creates the list on first use and ignores a name that is already present.
            /// </summary>
            public void AddDependendcy(string abName)
            {
                if (dependency == null)
                {
                    dependency = new List<string>();
                }

                if (dependency.Contains(abName))
                {
                    return;
                }

                dependency.Add(abName);
            }
        }
    }
}
