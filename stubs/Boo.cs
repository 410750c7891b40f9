// Stand-in for the parts of the Boo runtime (Boo.Lang) that the UnityScript-built scripts call:
// a Hashtable named Hash and the generator base classes of UnityScript coroutines. Own code; not Boo.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}

	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
	}

	// A generator's body is its MoveNext: it keeps where it stopped in _state and hands each value out through Yield.
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected int _state;
		protected T _current;
		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }
		public abstract bool MoveNext ();
		public void Reset () { _state = 0; }
		public void Dispose () { }
		protected bool Yield (int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}
	}
}
