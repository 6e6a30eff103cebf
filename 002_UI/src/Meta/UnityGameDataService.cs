 /*
  * Loads game-data tables from two JSON payloads on a coroutine started on the supplied
  * MonoBehaviour. SetupGameData skips loading and reports success if the same data hash and
  * language are already loaded. Otherwise SetupGameDataAsync merges the payloads, finds each
  * table's JsonObject type by reflection, and runs a generic generator per table, waiting for each
  * one before the next. The hash, language and text are recorded and success is reported only
  * after every table finishes, so a run that stops early leaves the previous hash and language
  * recorded.
  */
 using System.Collections;
 using System.Collections.Generic;
 using System.Linq;
 using FF;
 using GameData;
 using static GameData.FileBundle;
 using GameData.JsonObject;
 using UnityEngine;
 using UnityEngine.Assertions;
 using UnityEngine.Events;
 
 namespace Meta
 {
     public class UnityGameDataService : GameDataService, ITableSOLoader
     {
         private readonly MonoBehaviour _parentComponent;
 
         public UnityGameDataService(bool bUseGameDataFromServer, MonoBehaviour parentComponent) : base(bUseGameDataFromServer)
         {
             _parentComponent = parentComponent;
         }
         
         public bool LoadOrCreateTableSO<T_TABLE, T_SO>(GameDataSO gamedata) where T_SO : TableFileSO<T_TABLE>
         {
             // Always returns false.
             return false;
         }
 
         public override void SetupGameData(string strJsFKData, string strAbJsFKData, TextData textData, string gdHash,
             string langCode, UnityAction<int, int> cbLoading)
         {
             // Skips only when both the hash and language were recorded as non-empty and both
             // match the request; a first load or a language change always runs the coroutine.
             if (!string.IsNullOrEmpty(_gameDataHashLoaded) && gdHash == _gameDataHashLoaded && !string.IsNullOrEmpty(_textLangCodeLoaded) && langCode == _textLangCodeLoaded)
             {
                 Debug.Log("GameData same. Skip the process");
                 Contexts.Start.ReplaceStartGDDownloadState(Start.GDDownloadState.Succeed);
                 return;
             }
 
             _parentComponent.StartCoroutine(SetupGameDataAsync(strJsFKData, strAbJsFKData, textData, gdHash, langCode, cbLoading));
         }
         
         protected IEnumerator SetupGameDataAsync(string strJsFKData, string strAbJsFKData, TextData textData, string gdHash,
             string langCode, UnityAction<int, int> cbLoading)
         {
             var gData = ScriptableObject.CreateInstance<GameDataSO>();
             JsonUtility.FromJsonOverwrite(strJsFKData, gData);
             var gAbData = ScriptableObject.CreateInstance<GameDataSO>();
             JsonUtility.FromJsonOverwrite(strAbJsFKData, gAbData);
 
             // The merged list has the bundle payload's tables first and the main payload's tables
             // after them.
             gAbData.fileObjs.AddRange(gData.fileObjs);
             
             var gamedata = gAbData;
             GameData = gamedata;
             gData = null;
             gAbData = null;
             
             // Create Game Data
             {
                 foreach (var fo in gamedata.fileObjs)
                 {
                     // Progress is zero-based; the third of ten tables reports (2, 10), and the
                     // last reports (9, 10), never (10, 10).
                     cbLoading(gamedata.fileObjs.IndexOf(fo), gamedata.fileObjs.Count);
                     
                     Debug.Log(string.Format("Gen {0} ({1}/{2})", fo.name, gamedata.fileObjs.IndexOf(fo), gamedata.fileObjs.Count));
                     // Takes the first type in the executing assembly whose full name ends with
                     // "JsonObject." plus the table name.
                     var t = System.Reflection.Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(type => type.FullName != null && type.FullName.EndsWith("JsonObject." + fo.name));
                     if (t == null)
                     {
                         // An unknown table stops the coroutine, so success is not reported and
                         // the hash and language are not updated.
                         Assert.IsTrue(false, "Unknown Table! " + fo.name);
                         yield break;
                     }
 
                     // Builds GameDataGenerator<GameDataService, table type>, constructs it with
                     // this service and the file object, and calls Generate(null, this); yielding
                     // on its task makes the tables generate one at a time in list order.
                     var tGenerator = typeof(GameDataGenerator<,>).MakeGenericType(new [] { typeof(GameDataService), t });
                     var obj = System.Activator.CreateInstance(tGenerator, this, fo);
                     
                     var methodInfo = tGenerator.GetMethod("Generate");
                     var task = Awaiters.WaitForTask((System.Threading.Tasks.Task)methodInfo.Invoke(obj, new object[] { null, this }));
                     yield return task.WaitForCompletionRoutine();
                 }
             }
 
             _gameDataHashLoaded = gdHash;
             _textLangCodeLoaded = langCode;
             TextDB = textData;
             Contexts.Start.ReplaceStartGDDownloadState(Start.GDDownloadState.Succeed);
         }
     }
 }
