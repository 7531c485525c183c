/*
 * Serializable version-check answer: an update flag and an error text that defaults to empty.
 */
using System;

[Serializable]
public class VersionCheck
{
    public bool need_update;
    public string error = string.Empty;
}
