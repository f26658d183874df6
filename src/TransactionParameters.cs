using System;

/// <summary>A trade request: who asks and the kind of request, answered by SongSendTransactionRequest.</summary>
[Serializable]
public class TransactionParameters
{
	public string playerName;
	public string playerID;
	public string requstType;
}
