using System;
using UnityEngine;

/// <summary>
/// Holds which player the main city shows as looked at; UIControl calls showPlayerlook("0", "")
/// when its button reveal ends, which looks at nobody.
/// </summary>
[Serializable]
public class RPCAll : MonoBehaviour
{
    public string lookPlayerID = "0";
    public string lookPlayerName = string.Empty;

    public virtual void Awake()
    {
        AllManage.rpcalStatic = this;
    }

    public virtual void showPlayerlook(string playerID, string playerName)
    {
        lookPlayerID = playerID;
        lookPlayerName = playerName;
    }
}
