/*
 * String helpers that resolve text IDs through chained lookups and cut long strings down with an
 * ellipsis.
 */
using System;

namespace FENVOLIA.Helper
{
  public static class TextUtil
  {
    private static readonly char[] SpaceChars = {' '};

    /// <summary>
    /// Returns null or empty input as is. Otherwise it trims, then looks each result up again while
    /// the supplier has it, stopping after maxResolve lookups or when a result maps back to the
    /// first ID. For example, A→B→C→D with the default 3 returns D.
    /// </summary>
    public static string ResolveText(this ITextSupplier suppier, string textID, int maxResolve = 3)
    {
      if (string.IsNullOrEmpty(textID))
        return textID;

      textID = textID.Trim();
      var resolvedTextID = textID;
      while (suppier.HasText(resolvedTextID))
      {
        resolvedTextID = suppier.GetText(resolvedTextID);
        if (resolvedTextID == textID)
          break;

        --maxResolve;
        if (maxResolve <= 0)
          break;
      }

      return resolvedTextID;
    }

    /// <summary>
    /// Trailing spaces are trimmed first; if the string then fits, it is returned without an
    /// ellipsis. Otherwise it is cut to maxLength and "..." is added, so the result is maxLength +
    /// 3 characters: "abcdef" with 4 gives "abcd...".
    /// </summary>
    public static string GetMaxLengthWithEllipsis(this string str, int maxLength)
    {
      if (str == null)
        return null;

      if (str.Length <= maxLength)
        return str;
      
      // 말줄임표를 쬐끔 먼저 넣어 보고...
      var endStrRemoved = str.TrimEnd(SpaceChars);
      if (endStrRemoved.Length <= maxLength)
        return endStrRemoved; // 한 글자도 짜를 필요 없잖아?

      endStrRemoved = endStrRemoved.Substring(0, maxLength);
      return endStrRemoved + "...";
    }
  }
}
