using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace CompilerGenerated
{
	/// <summary>
	/// Adapts a parameterless CoroutineFunc to BtnManager.ActionCon. Invoke ignores its int and returns the
	/// wrapped call's enumerator.
	/// </summary>
	[Serializable]
	sealed class ActionAdapter
	{
		protected CoroutineFunc source;
		
		public ActionAdapter ( CoroutineFunc from )
		{
			this.source = from;
		}
		
		public IEnumerator Invoke ( int i )
		{
			return source();
		}

		public static BtnManager.ActionCon Adapt( CoroutineFunc from )
		{
			return new BtnManager.ActionCon( new ActionAdapter( from ).Invoke );
		}
	}
}
