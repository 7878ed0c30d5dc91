// A stand-in for the Android activity of Unity's Android player, which shows the ads and quits:
// every call it is asked for is printed.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("android " + methodName + " " + string.Join(" ", args));
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		// currentActivity is the only static field the game reads.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject("android.app.Activity");
		}
	}
}
