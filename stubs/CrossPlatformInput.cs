// Replacement for the cross-platform input helper that ArcheryPlayer aims with: reads the engine's input axes.
using UnityEngine;

public static class CrossPlatformInput
{
    public static float GetAxis(string name)
    {
        return Input.GetAxis(name);
    }
}
