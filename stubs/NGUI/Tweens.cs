// Replacement for NGUI's tweens: UITweener (timing, delay, Once/Loop/PingPong, finish notification) and TweenPosition, TweenRotation, TweenScale, which move, turn or scale their transform as frames pass.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public enum Style { Once, Loop, PingPong }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float delay, duration = 1f;
    // Told callWhenFinished (with this tween) when a Once tween reaches its end.
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor, mDir = 1f, mStartTime;
    bool mStarted;

    float amountPerDelta => (duration > 0f ? 1f / duration : 1000f) * mDir;

    // Runs the tween towards `to` (forward) or back towards `from`, from where it stands.
    public void Play(bool forward)
    {
        mDir = forward ? 1f : -1f;
        mStarted = false;
        enabled = true;
    }

    void Update()
    {
        if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
        if (Time.time < mStartTime) return;
        mFactor += amountPerDelta * Time.deltaTime;
        if (style == Style.Loop)
        {
            if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDir = -mDir; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDir = -mDir; }
            mFactor = Mathf.Clamp01(mFactor);
        }
        if (style == Style.Once && (duration == 0f || mFactor >= 1f || mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        else Sample(mFactor);
    }

    void Sample(float f)
    {
        switch (method)
        {
            case Method.EaseIn: f = f * f; break;
            case Method.EaseOut: f = 1f - (1f - f) * (1f - f); break;
            // These curves are quadratic; NGUI's EaseIn, EaseOut and EaseInOut are sine-based, so
            // the values between 0 and 1 differ, though both start at 0 and end at 1.
            case Method.EaseInOut: f = f * f * (3f - 2f * f); break;
        }
        OnUpdate(f);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to; // Euler angles
    protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }
}
