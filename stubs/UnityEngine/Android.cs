// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject (no phone here): a phone with no accounts, calls do nothing.
namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		/// <summary>
		/// Does nothing here; Unity's calls the Java method.
		/// </summary>
		public void Call(string method, params object[] args) { }
		public void Dispose() { }
		public T GetStatic<T>(string field) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(field) : default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
