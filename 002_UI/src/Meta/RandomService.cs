/*
 * Keeps one System.Random per named stream, so each key gives its own repeatable sequence from its
 * seed. Every draw looks up the key, so a key that was never seeded throws KeyNotFoundException.
 * Float ranges, weighted picks, shuffles and subsets are built on the same draws, so each one
 * moves its stream forward like a plain draw.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

 namespace Meta
 {
     public class RandomService : IRandomService
     {
         private Dictionary<string, System.Random> _randoms = new Dictionary<string, System.Random>();

         public RandomService(string randomTypeKey, int seed)
         {
             SetSeed(randomTypeKey, seed);
         }

         private void LogInt(string randomTypeKey, int value)
         {
             // Logs values only for the RoomBattle stream, together with that battle manager's
             // current tick.
             if (randomTypeKey == "RoomBattle")
             {
                 UnityEngine.Debug.LogWarning($"RANDOM - Tick: {Contexts.BattleManager(randomTypeKey).btlMgrTick.Value} IntValue: {value}");
             }
         }
         
         private void LogFloat(string randomTypeKey, float value)
         {
             if (randomTypeKey == "RoomBattle")
             {
                 UnityEngine.Debug.LogWarning($"RANDOM - Tick: {Contexts.BattleManager(randomTypeKey).btlMgrTick.Value} FloatValue: {value}");
             }
         }
 
         /// <summary>
         /// Seeding an existing key replaces its generator, which restarts that stream's sequence.
         /// </summary>
         public void SetSeed(string randomTypeKey, int seed)
         {
             _randoms[randomTypeKey] = new System.Random(seed);
         }

         /// <summary>
         /// NextDouble is below 1, so a chance of 0 or less never succeeds and a chance of 1 or
         /// more always does; 0.3 succeeds when the draw is below 0.3.
         /// </summary>
         public bool Bool(string randomTypeKey, float chance)
         {
             return Float(randomTypeKey) < chance;
         }

         public int Int(string randomTypeKey)
         {
             return _randoms[randomTypeKey].Next();
         }

         public int Int(string randomTypeKey, int maxValue)
         {
             return _randoms[randomTypeKey].Next(maxValue);
         }

         /// <summary>
         /// minValue is inclusive and maxValue is exclusive, as in System.Random.Next.
         /// </summary>
         public int Int(string randomTypeKey, int minValue, int maxValue)
         {
             return _randoms[randomTypeKey].Next(minValue, maxValue);
         }

         public float Float(string randomTypeKey)
         {
             return (float)_randoms[randomTypeKey].NextDouble();
         }

         public float Float(string randomTypeKey, float minValue, float maxValue)
         {
             // For min 2, max 6 and a draw of 0.25, the result is 2 + 4 × 0.25 = 3.
             return minValue + (maxValue - minValue) * Float(randomTypeKey);
         }

         public T Element<T>(string randomTypeKey, IList<T> elements)
         {
             // For an empty list Next(0, 0) returns 0, and the indexer then throws.
             return elements[Int(randomTypeKey, 0, elements.Count)];
         }

         public T Element<T>(string randomTypeKey, Dictionary<T, float> elemRateDic)
         {
             // Builds running totals in key order and returns the first key whose total is above
             // the draw. With {A: 1, B: 3} the sum is 4, the totals are A 1 and B 4, and a draw of
             // 2.5 returns B.
             var sumProb = elemRateDic.Select(dic => dic.Value).Sum();
             var randResult = Float(randomTypeKey, 0.0f, sumProb);
 
             var rateAccumulated = new Dictionary<T, float>();
             var elems = elemRateDic.Keys.ToList();
             for (int index = 0; index < elemRateDic.Count; index++)
             {
                 var accum = 0f;
                 if (index > 0) accum = rateAccumulated[elems[index - 1]];
                 rateAccumulated.Add(elems[index], elemRateDic[elems[index]] + accum);
             }
 
             foreach (var dic in rateAccumulated)
             {
                 // The matching step assumes rateAccumulated enumerates in the same order it was
                 // filled. If every weight is zero, the draw is 0, no total is above it, and the
                 // method throws.
                 if (randResult < dic.Value) return dic.Key;
             }
             throw new System.InvalidOperationException();
         }

         /// <summary>
         /// Fisher–Yates shuffle from the end of the list: each slot swaps with a random index at
         /// or below it, so every order is equally likely for a uniform stream.
         /// </summary>
         public void Shuffle<T>(string randomTypeKey, IList<T> list)
         {
             int count = list.Count;
             while (count > 1)
             {
                 count--;
                 int index = Int(randomTypeKey, (count + 1));
                 T value = list[index];
                 list[index] = list[count];
                 list[count] = value;
             }
         }

         public IList<T> GetRandomElements<T>(string randomTypeKey, IList<T> list, int count)
         {
             // Returns null, not an empty list, when count is zero or negative.
             if (count <= 0)
             {
                 return null;
             }

             // The shuffle runs on a copy, so the caller's list keeps its order; count is capped
             // at the list size.
             List<T> result = list.ToList();
             Shuffle(randomTypeKey, result);
             count = System.Math.Min(count, result.Count);
             return result.GetRange(0, count);
         }
     }
 }
