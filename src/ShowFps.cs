/*
 * Shows frame time and frame rate in on-screen text that refreshes about once per second, in edit
 * mode as well as in play.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode()]
public class ShowFps : MonoBehaviour
{
    public ShowFps()
    {
        this.updateInterval = 1f;
    }

    public virtual void Start()
    {
        this.lastInterval = Time.realtimeSinceStartup;
        this.frames = 0;
    }

    public virtual void OnDisable()
    {
        if (this.gui)
        {
            UnityEngine.Object.DestroyImmediate(this.gui.gameObject);
        }
    }

    public virtual void Update()
    {
        this.frames++;
        float realtimeSinceStartup = Time.realtimeSinceStartup;
        // Frames are counted on every Update and averaged over real elapsed time once more than
        // updateInterval seconds have passed. For example, 75 frames over 1.25 s gives 60.00FPS
        // and 16.7ms.
        if (realtimeSinceStartup > this.lastInterval + this.updateInterval)
        {
            if (!this.gui)
            {
                GameObject fpsDisplay = new GameObject("FPS Display", new Type[] { typeof(GUIText) });
                // The text object is hidden and never saved, and OnDisable destroys it so
                // disabling the component leaves nothing behind.
                fpsDisplay.hideFlags = HideFlags.HideAndDontSave;
                fpsDisplay.transform.position = new Vector3(0f, 0f, 0f);
                this.gui = fpsDisplay.guiText;
                this.gui.pixelOffset = new Vector2(5f, 55f);
            }
            float fps = (float) (this.frames / (realtimeSinceStartup - this.lastInterval));
            // The 0.00001 floor keeps the division finite when the measured rate is zero.
            float msPerFrame = 1000f / Mathf.Max(fps, 0.00001f);
            this.gui.text = msPerFrame.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
            this.frames = 0;
            this.lastInterval = realtimeSinceStartup;
        }
    }

    public virtual void Main()
    {
    }

    private GUIText gui;
    private float updateInterval;
    private double lastInterval;
    private int frames;
}
