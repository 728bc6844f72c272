/*
 * Time helpers.
 */
using System;

public static class TimeTool
{
    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static uint GetUtcSecond()
    {
        return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
