using System;
using UnityEngine;

/// <summary>
/// The camera that renders a character model into the equipment and bag panels. It renders while
/// this component is enabled; cancelrenderCSNow stops it at once.
/// </summary>
[Serializable]
public class rendercamerapic : MonoBehaviour
{
    public Camera renderCamera;

    public virtual void OnEnable()
    {
        if (renderCamera) renderCamera.enabled = true;
    }

    public virtual void OnDisable()
    {
        cancelrenderCSNow();
    }

    public virtual void cancelrenderCSNow()
    {
        if (renderCamera) renderCamera.enabled = false;
    }
}
