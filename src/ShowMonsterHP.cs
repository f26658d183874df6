using System;
using UnityEngine;

/// <summary>The health bar of the defended light ball and the number of the attack wave.</summary>
[Serializable]
public class ShowMonsterHP : MonoBehaviour
{
    public UISlider sliderHP;
    public UILabel labelHP;
    public UILabel labelNumber;

    public virtual void ShowHaloHp(int health, int maxHealth)
    {
        if (sliderHP) sliderHP.sliderValue = maxHealth > 0 ? Mathf.Clamp01((float)health / maxHealth) : 0f;
        if (labelHP) labelHP.text = health + "/" + maxHealth;
    }

    public virtual void ShowNumber(int wave)
    {
        if (labelNumber) labelNumber.text = wave.ToString();
    }
}
