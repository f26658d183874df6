/*
 * Shows one quarter of a texture on this object's material by halving the texture scale and moving
 * the offset to one of four quadrants, chosen by zz when the component wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoUV : MonoBehaviour
{
    public AutoUV()
    {
        this.zz = 1;
    }

    public virtual void Awake()
    {
        this.SetUV(this.zz);
    }

    public virtual void SetUV(int zz)
    {
        this.singleTexSize = new Vector2(0.5f, 0.5f);
        this.renderer.material.mainTextureScale = (Vector2) this.singleTexSize;
        // Values 1 and 2 pick the upper row (offset Y 0.5), 3 and 4 the lower row; odd values take
        // the left half, even values the right. Any other value keeps the offsets already stored,
        // which start at zero.
        switch (zz)
        {
            case 3:
                this.offsetX = 0;
                this.offsetY = 0;
                break;

            case 4:
                this.offsetX = 0.5f;
                this.offsetY = 0;
                break;

            case 1:
                this.offsetX = 0;
                this.offsetY = 0.5f;
                break;

            case 2:
                this.offsetX = 0.5f;
                this.offsetY = 0.5f;
                break;
        }
        this.renderer.material.SetTextureOffset("_MainTex", new Vector2(this.offsetX, this.offsetY));
    }

    public virtual void Main()
    {
    }

    private float offsetX;
    private float offsetY;
    private object singleTexSize;
    public int zz;
}
