/*
 * Pulses the alpha of the shared material's _TintColor up and down between about 0 and 1 forever,
 * from a coroutine that Unity starts through Start, moving one step every two frames at a rate set
 * by Value.
 */
using System.Collections;
using UnityEngine;

public class Arrowshan : MonoBehaviour
{
    public float Value = 1F;
    public Material sharedMaterial;
    private float useFloat;
    private bool mm;
    private Color c;

    public virtual IEnumerator Start()
    {
        this.c = this.sharedMaterial.GetColor("_TintColor");
        this.c.a = 1F;
        for (;;) 
        {
            // Direction flips only after useFloat has crossed a bound, so the alpha written can
            // overshoot 0 or 1 by one step.
            if ((this.useFloat <= 0)) { mm = true; } else if ((this.useFloat > 1)) { mm = false; }
            if (mm) { this.useFloat += this.Value * 2 * UnityEngine.Time.deltaTime; } else { this.useFloat -= this.Value * 2 * UnityEngine.Time.deltaTime; }
            this.c.a = this.useFloat;
            this.sharedMaterial.SetColor("_TintColor", this.c);
            yield return null;
            yield return null;
        }
    }
}
