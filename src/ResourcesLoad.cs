/*
 * Forwards each load unchanged to the matching Resources.Load overload, offering generic, untyped
 * and Type-taking forms.
 */
using System;
using UnityEngine;

/// <summary>
/// Loads from the engine's Resources folders.
/// </summary>
public static class ResourcesLoad
{
    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }

    public static UnityEngine.Object Load(string path)
    {
        return Resources.Load(path);
    }

    public static UnityEngine.Object Load(string path, Type type)
    {
        return Resources.Load(path, type);
    }
}
