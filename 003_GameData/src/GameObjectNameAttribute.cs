/*
 * Attribute that holds a GameObject name string. EnumExtensions.ToGameObjectName reads it from an
 * enum member and falls back to the member's own name when the attribute is absent.
 */
using System;

[AttributeUsage(System.AttributeTargets.All)]
public class GameObjectNameAttribute : System.Attribute
{
    public string GameObjectName
    {
        get { return m_strGameObjectName; }
    }

    private string m_strGameObjectName = string.Empty;

    public GameObjectNameAttribute(string strGameObjectName)
    {
        m_strGameObjectName = strGameObjectName;
    }
}
