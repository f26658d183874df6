/*
 * Holds one trade entry: an item created empty on construction, blood and gold strings, and two
 * flags.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TransactionInfo : object
{
	public InventoryItem inv;
	public string blood;
	public string gold;
	public bool isReady;
	public bool isTransaction;
	
	public TransactionInfo ()
	{
		inv = new InventoryItem();
	}
} // class TransactionInfo
