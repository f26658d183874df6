using System;
using UnityEngine;

/// <summary>
/// Time spent offline ("hang-up"), as InventoryControl works it out at log-on (seconds, between one
/// minute and one day), for the offline reward panel. IsEnable is on while auto-battle is not
/// running; PlayerAI turns it off when auto-battle takes over.
/// </summary>
[Serializable]
public class HangUp : MonoBehaviour
{
    public bool IsEnable = true;
    public int hangUpSeconds;
    public int hangUpPowerSeconds;
    public UILabel labelTime;

    public virtual void GetHangUp(int seconds)
    {
        hangUpSeconds = seconds;
        if (labelTime) labelTime.text = (seconds / 60).ToString();
    }

    public virtual void GetHangUpPower(int seconds)
    {
        hangUpPowerSeconds = seconds;
    }
}
