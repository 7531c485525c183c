/*
 * Carries a serializable flag and an error text as one object.
 */
using System;

[Serializable]
public class ServerStatus
{
    public bool is_up;
    /// <summary>
    /// Starts empty, not null, until something sets it.
    /// </summary>
    public string error = string.Empty;
}
