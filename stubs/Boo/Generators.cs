// Replacement for Boo.Lang's generator base classes: the state machines that the Boo compiler
// emits for coroutines (src/InventoryControl.LoadRoutines.cs, src/UIControl.NpcDialogRoutines.cs ...) derive from these.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>, IEnumerator
	{
		protected T _current;
		protected int _state;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }

		public abstract bool MoveNext();
		public virtual void Reset() { _state = 0; _current = default(T); }
		public virtual void Dispose() { }

		protected bool Yield(int state, T value) { _state = state; _current = value; return true; }
		protected bool YieldDefault(int state) { _state = state; _current = default(T); return true; }
	}
}
