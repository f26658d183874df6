using System;
using UnityEngine;

/// <summary>The account connection component of the persistent root; GetYuanUnityPhotonInstantiate
/// returns the one instance, adding it to a kept object when the scene has none.</summary>
[Serializable]
public class YuanUnityPhoton : YuanUnityPhotonInstantiate
{
	[NonSerialized] private static YuanUnityPhoton instance;

	public override void Awake()
	{
		base.Awake();
		instance = this;
	}

	public static YuanUnityPhotonInstantiate GetYuanUnityPhotonInstantiate()
	{
		if (instance == null)
		{
			instance = (YuanUnityPhoton)UnityEngine.Object.FindObjectOfType(typeof(YuanUnityPhoton));
			if (instance == null)
			{
				GameObject go = new GameObject("YuanUnityPhoton");
				UnityEngine.Object.DontDestroyOnLoad(go);
				instance = (YuanUnityPhoton)go.AddComponent(typeof(YuanUnityPhoton));
			}
		}
		return instance;
	}
}
