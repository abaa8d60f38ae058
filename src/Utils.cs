using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// Writes every character outside ASCII as a \uXXXX escape.
    /// </summary>
    public static string EncodeNonAsciiCharacters(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
        {
            if (c > 127) sb.Append("\\u").Append(((int)c).ToString("x4"));
            else sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Turns \uXXXX escapes back into characters; null gives an empty string.
    /// </summary>
    public static string DecodeEncodedNonAsciiCharacters(string value)
    {
        if (value == null) return string.Empty;
        return Regex.Replace(value, @"\\u([a-fA-F0-9]{4})",
            m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
    }

    /// <summary>
    /// The member that the encoded name gives; the first member (value 0) for an empty or unknown name.
    /// </summary>
    public static T DecodeEnum<T>(string encoded) where T : struct
    {
        try
        {
            string name = DecodeEncodedNonAsciiCharacters(encoded);
            if (name != string.Empty) return (T)Enum.Parse(typeof(T), name);
        }
        catch (Exception e)
        {
            Debug.LogError("Enum parse error " + e);
        }
        return default(T);
    }

    public static long GetUnixTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
