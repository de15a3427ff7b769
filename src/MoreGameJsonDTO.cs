/*
 * Holds two platform strings, one for Android and one for iOS, both empty by default.
 */
using UnityEngine;

public class MoreGameJsonDTO 
{
    public string PlatformAndroid = string.Empty;
    public string PlatformIos = string.Empty;
}
