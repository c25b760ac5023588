// Stand-in for the 3D-touch device bridge: it reports the capability and keeps the callback; the
// host (the start, or a test) delivers a press with its force through Press.
using System;

public static class InterfaceFor3DTouch
{
    /// <summary>Whether the device has force touch (positive) or not; the host may set it.</summary>
    public static int Capability = 1;
    public const float MaxForce = 6.666667f;
    static Action<float, float> s_Callback;

    public static int CheckForceTouchCapability() { return Capability; }
    public static void RegistTouchEventCallback(Action<float, float> callback) { s_Callback = callback; }
    /// <summary>The host's press, with its force up to MaxForce.</summary>
    public static void Press(float force) { if (s_Callback != null) s_Callback(Math.Min(force, MaxForce), MaxForce); }
}
