/*
 * Asset created from the editor menu that holds an ordered list of story IDs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ResInfo
{
    [CreateAssetMenu(menuName = "ProjectFF/StoryInfo SO")]
    public class StoryInfo : ScriptableObject
    {
        public List<string> StoryIDs;
    }
}
