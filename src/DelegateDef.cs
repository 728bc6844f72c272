/*
 * Void-returning callback signatures that take nothing, or a single bool, int, string, byte array,
 * texture or asset bundle, some paired with a path or name string.
 */
using System;
using UnityEngine;

public class DelegateDef
{
    // void
    public delegate void calleeVoid();

    // bool
    public delegate void calleeBool2Void(bool param);

    // int
    public delegate void calleeInt2Void(int param);

    // string
    public delegate void calleeStr2Void(string param);

    // byte[]
    public delegate void calleeBytes2Void(byte[] param);

    // Texture2D
    public delegate void calleeTex2Void(Texture2D tex);
    public delegate void calleeStrTex2Void(string path, Texture2D tex);

    // AssetBundle
    public delegate void calleeAB2Void(AssetBundle ab);
    /// <summary>
    /// Byte is System.Byte, so this takes the same array type as calleeBytes2Void plus a leading
    /// string.
    /// </summary>
    public delegate void calleeStrBytes2Void(string param, Byte[] bytes);
    public delegate void calleeStrAB2Void(string path, AssetBundle ab);
}
