// Stand-in for Unity's bridge to the Android activity, not Unity: the activity and its ads are not
// rebuilt, so a call on it is printed.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		readonly string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Call(string methodName) {
			Console.WriteLine("Android " + className + "." + methodName + "()");
		}

		public void Dispose() {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
