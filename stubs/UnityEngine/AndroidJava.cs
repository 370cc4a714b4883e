// Stands in for the Android device's Java side, as the Unity engine reaches it: an object keeps
// what is called on it, and the current activity prints the intents it is asked to start.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string className;
		List<string> calls = new List<string>();

		// An object made with arguments, such as a java.io.File, shows them after its class name.
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = args.Length == 0 ? className : className + "(" + string.Join(", ", args) + ")";
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "startActivity")
				Debug.Log(className + " startActivity: " + args[0]);
		}

		public override string ToString() { return (className + " " + string.Join(" ", calls)).Trim(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// A string constant gives its own name; any other field gives an object of that name.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(string))
				return (T)(object)fieldName;
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		/// <summary>
		/// A static method, such as FileProvider's getUriForFile, gives an object holding its call.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			AndroidJavaObject result = new AndroidJavaObject(className);
			result.Call(methodName, args);
			return (T)(object)result;
		}
	}
}
