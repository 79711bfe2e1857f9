/*
 * Provides string helpers: clamped left and right substrings, the text between two markers, and
 * RSA encryption to Base64 with a key held in a named key container.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin;

public static class StringExtensions
{
    public static string Right(this string text, int length)
    {
        // A length at or beyond the text's length returns the whole text; "abcdef".Right(2) gives
        // "ef".
        return text.Length <= length ? text : text.Substring(text.Length - length);
    }

    public static string Left(this string text, int length)
    {
        return text.Length <= length ? text : text.Substring(0, length);
    }

    public static string GetBetween(this string text, string start, string end)
    {
        var from = text.IndexOf(start);
        // The end marker is searched only after the start marker, and a missing marker gives "".
        // For "a[b]c" with "[" and "]": from 1, to 3, giving "b".
        var to = from < 0 ? -1 : text.IndexOf(end, from + start.Length);
        return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
    }

    public static string EncryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
    }

    private static RSACryptoServiceProvider Rsa(string key)
    {
        // The key string names a CSP key container, so encrypt and decrypt with the same name
        // share one key pair; the false passed to Encrypt and Decrypt selects PKCS#1 v1.5 padding.
        return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
    }
}
