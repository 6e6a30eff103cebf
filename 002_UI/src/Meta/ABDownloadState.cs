 /*
  * Tracks one asset bundle download: its hash record, the coroutine running it, a progress rate,
  * and finished and success flags, all cleared at construction.
  */
 using System.Security.Cryptography;
 using FF;
 using FF.Res;
 using FF.Types.Valu;
 using GameData;
 using GameData.JsonObject;
 using Spine.Unity;
 using UnityEngine;
 using UnityEngine.Events;
 using UnityEngine.Networking;
 using UnityEngine.Rendering;
 using Renderer = UnityEngine.Renderer;
 
 namespace Meta
 {
     internal class ABDownloadState
     {
         internal AssetBundleHash ABHash { get; }
         internal Coroutine Coroutine { get; set; }
         internal float Rate { get; set; }
         /// <summary>
         /// Truncated product of bundle size and rate; for example a size of 2000 at rate 0.25
         /// gives 500 bytes done.
         /// </summary>
         internal long SizeDone => (long) (ABHash.size * Rate);
         internal bool Finished { get; set; }
         internal bool Success { get; set; }
 
         internal ABDownloadState(AssetBundleHash abHash)
         {
             ABHash = abHash;
             Coroutine = null;
             Rate = 0f;
             Finished = false;
             Success = false;
         }
     }
 }
