using System;

//特性提前用于iOS：避免Mono时的不兼容问题
//Mono特性，确保回调函数会被保留 (C# 调用原生代码 UPL)
//AOT相关
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
