// Stand-in for the parts of the Boo runtime (Boo.Lang, Boo.Lang.Runtime) that decompiled UnityScript code calls:
// a Hashtable named Hash, the generator base classes of UnityScript coroutines, and string addition. Own code; not Boo.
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

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string a, object b) { return a + b; }
		public static string op_Addition (string a, string b) { return a + b; }
	}
}
