using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace CompilerGenerated
{
	/// <summary>
	/// Adapts a parameterless axl to BtnManager.ActionCon. Invoke ignores its int and returns the
	/// wrapped call's enumerator.
	/// </summary>
	[Serializable]
	sealed class ActionAdapter
	{
		protected axl source;
		
		public ActionAdapter ( axl from )
		{
			this.source = from;
		}
		
		public IEnumerator Invoke ( int i )
		{
			return source();
		}

		public static BtnManager.ActionCon Adapt( axl from )
		{
			return new BtnManager.ActionCon( new ActionAdapter( from ).Invoke );
		}
	}
}
