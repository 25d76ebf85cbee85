/*
 * Scene names passed to ScenesController; each must match a scene in the build settings to load by
 * name.
 */
using UnityEngine;

public struct Scenes
{
    public static string Loader { get { return "Loader"; } }
    public static string Title { get { return "Title"; } }
    public static string Map { get { return "Map"; } }
    public static string Gameplay { get { return "Gameplay"; } }
    public static string Dialogue { get { return "Dialogue"; } }
    public static string Trophies { get { return "Trophies"; } }
}
