using System.Collections;

namespace CompilerGenerated
{
	/// <summary>A parameterless coroutine; ActionAdapter turns one into a BtnManager.ActionCon.</summary>
	public delegate IEnumerator CoroutineFunc();
}
