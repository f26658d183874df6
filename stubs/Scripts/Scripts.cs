// Replacements for the ready-made scripts from outside the game that it uses as components:
// MeleeWeaponTrail (the sword-swipe trail of the asset store), Joystick (Unity's standard-assets
// touch joystick) and BlurEffect (Unity's standard-assets image effect). Nothing is drawn.
using UnityEngine;

/// <summary>A weapon's swipe trail; it leaves a trail while Emit is on.</summary>
public class MeleeWeaponTrail : MonoBehaviour
{
    public bool Emit;
}

/// <summary>
/// An on-screen stick. position is the stick's offset from its centre, each axis in -1..1
/// (the touch input sets it); letting go or a reset puts it back to the centre.
/// </summary>
public class Joystick : MonoBehaviour
{
    public Vector2 position;

    public void ResetJoystick()
    {
        position = Vector2.zero;
    }

    // The message a caller sends to bring the stick back to its centre.
    public void back()
    {
        ResetJoystick();
    }
}

/// <summary>The camera blur behind open panels.</summary>
public class BlurEffect : MonoBehaviour
{
}
