/*
 * Makes SpriteQuan blink by moving its alpha up and down every frame. The alpha rises at twice
 * Value per second and falls at Value per second, so with Value 1 it rises for 0.5 s and falls for
 * 1 s. With oneTimes set, it stops after one flash, and OnEnable restarts the cycle from zero.
 */
using System;
using UnityEngine;

/// <summary>
/// 动态UI
/// </summary>
[Serializable]
public class Shan : MonoBehaviour
{
	public float Value;

	public UISprite SpriteQuan;

	public float useFloat;

	private bool mm;

	public bool oneTimes;

	private int useInt;

	public Shan()
	{
	}

	public virtual void Update()
	{
		float alpha;
		Color color;
		float alpha2;
		Color color2;
		if (!oneTimes)
		{
			if (useFloat > 0f)
			{
				if (useFloat <= 1f)
				{
				}
				else
				{
					mm = false;
				}
			}
			else
			{
				mm = true;
			}
			if (mm)
			{
				useFloat += Value * 2f * Time.deltaTime;
			}
			else
			{
				useFloat -= Value * Time.deltaTime;
			}
			if (SpriteQuan.enabled)
			{
				alpha = useFloat;
				color = SpriteQuan.color;
				color.a = alpha;
				SpriteQuan.color = color;
			}
		}
		else
		{
			if (useInt >= 2)
			{
				return;
			}
			if (useFloat > 0f)
			{
				if (useFloat <= 1f)
				{
				}
				else
				{
					mm = false;
				}
			}
			else
			{
				// useInt counts each switch from falling to rising. The first switch comes on the
				// frame after enabling and the second when the alpha falls back to zero, so
				// exactly one flash plays before the early return.
				if (!mm)
				{
					useInt++;
				}
				mm = true;
			}
			if (mm)
			{
				useFloat += Value * 2f * Time.deltaTime;
			}
			else
			{
				useFloat -= Value * Time.deltaTime;
			}
			if (SpriteQuan.enabled)
			{
				alpha2 = useFloat;
				color2 = SpriteQuan.color;
				color2.a = alpha2;
				SpriteQuan.color = color2;
			}
		}
	}

	public virtual void OnEnable()
	{
		useFloat = 0;
		// A one-shot is reset so it flashes again on the next enable.
		if (useInt != 0)
		{
			useInt = 0;
		}
		mm = false;
	}

	public virtual void Main()
	{
	}
}
