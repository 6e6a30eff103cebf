/*
 * Response base type that carries addValuResults, plus extension methods that ask whether any
 * entry in such a list reports mail sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FF.Res
{
  [Serializable]
  public class FuncResWithAddValuRes : FuncResBase
  {
    public List<AddValuResult> addValuResults;
  }

  public static class AddValuExtension
  {
    public static bool HasMailSent<T>(this List<T> addValuResults, FF.Types.Valu.Category category) where T : AddValuBase
    {
      // A null or empty list gives false. Otherwise the result is true once any entry's IsMailSent
      // matches, and the overloads differ only in filtering by category, by type, or by both.
      return addValuResults != null && addValuResults.Any(avr => avr.IsMailSent(category));
    }

    public static bool HasMailSent<T>(this List<T> addValuResults, string type) where T : AddValuBase
    {
      return addValuResults != null && addValuResults.Any(avr => avr.IsMailSent(type));
    }

    public static bool HasMailSent<T>(this List<T> addValuResults, FF.Types.Valu.Category category, string type) where T : AddValuBase
    {
      return addValuResults != null && addValuResults.Any(avr => avr.IsMailSent(category, type));
    }
  }
}
