/*
 * Turns strings, string arrays and string dictionaries into text by shifting each character by a
 * key-derived, position-dependent amount and then reversing the result. Decryption reverses first
 * and subtracts the same amounts, so index i lines up with the shift used when encrypting. Each
 * array element is encrypted on its own and the results are joined with '!'. A dictionary is
 * flattened to key, value, key, value, so DecryptDict rebuilds pairs from consecutive elements.
 * RNG and RandomChar give repeatable pseudo-random values from a seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Encryption : MonoBehaviour {
    /// <summary>
    /// Returns a character in 33..126, the printable ASCII range without space, since RNG yields
    /// 0..93 for a max of 94.
    /// </summary>
    public static char RandomChar(int i, int j) {
        char c = (char)(33 + RNG(i, j, (126 + 1) - 33));
        return c;
    }
    /// <summary>
    /// Repeatable: the same seed and iterations always give the same value, because a fresh Random
    /// is built and its first iterations values are discarded. max must be positive, since zero
    /// makes % throw DivideByZeroException.
    /// </summary>
    public static int RNG(int seed, int iterations, int max) {
        System.Random rand = new System.Random(seed);
        for (int i = 0; i < iterations; i++) { rand.Next(); }
        return rand.Next() % max;
    }

    /// ENCRYPTION FROM DATA
    public static string EncryptDict(Dictionary<string, string> data, string key) {
        List<string> list = new List<string>();
        foreach (KeyValuePair<string, string> kvp in data) {
            list.Add(kvp.Key); list.Add(kvp.Value);
        }
        return EncryptArray(list.ToArray(), key);
    }
    public static string EncryptArray(string[] data, string key) {
        string result = string.Empty;
        for (int i = 0; i < data.Length; i++) {
            result += Crypt(data[i], key, true) + (i < data.Length - 1 ? "!" : string.Empty);
        }
        return result;
    }
    public static string Encrypt(string data, string key) {
        return Crypt(data, key, true);
    }
    /// DECRYPTION	
    public static Dictionary<string, string> DecryptDict(string data, string key) {
        Dictionary<string, string> decrypted = new Dictionary<string, string>();
        string[] data_array = DecryptArray(data, key);
        if (data_array.Length % 2 != 0) { Debug.LogError("unable to parse dictionary"); return decrypted; }
        for (int i = 0; i < data_array.Length / 2; i++) { decrypted.Add(data_array[i * 2], data_array[i * 2 + 1]); }
        return decrypted;
    }
    public static string[] DecryptArray(string data, string key) {
        string[] stringArray = data.Split('!');
        for (int i = 0; i < stringArray.Length; i++) { stringArray[i] = Crypt(stringArray[i], key, false); }
        return stringArray;
    }
    public static string Decrypt(string data, string key) {
        return Crypt(data, key, false);
    }
    /// CRYPT
    static string Crypt(string value, string key, bool encrypt) {
        char[] result = new char[value.Length];
        char[] charValue = value.ToCharArray();
        int[] keycode = new int[3];
        // Characters at even indexes sum into keycode[0] and odd ones into keycode[1], and each
        // then becomes 1..13. For key "ab", 97 and 98 give keycode[2]=195%13+1=1, keycode[0]=7 and
        // keycode[1]=8, so index 0 is shifted by (1%7)+0+2=3.
        for (int i = 0; i < key.Length; i++) { keycode[i % 2] += (int)key[i]; }
        keycode[2] = (keycode[0] + keycode[1]) % 13 + 1; keycode[0] = keycode[0] % 13 + 1; keycode[1] = keycode[1] % 13 + 1;
        if (!encrypt) {
            Array.Reverse(charValue);
        }
        for (int i = 0; i < charValue.Length; i++) {
            result[i] = CharOffset(charValue[i], (char)(((i + keycode[2]) % keycode[0]) + (i % keycode[1]) + 2), encrypt);
        }
        if (encrypt) { Array.Reverse(result); }
        return new string(result);
    }
    static char CharOffset(char c, char offset, bool encrypt) {
        if (encrypt) { c += offset; }
        else { c -= offset; }
        return c;
    }
}
