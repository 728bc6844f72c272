/*
 * Display names of the language codes, as LangueName holds them under each code.
 */
using System.Reflection;

public static class LangueDef
{
    public static string GetLangueName(string langueCode)
    {
        FieldInfo field = typeof(LangueName).GetField(langueCode);
        return field != null ? (string)field.GetValue(null) : langueCode;
    }
}
