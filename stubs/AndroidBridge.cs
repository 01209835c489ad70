// Stand-in for Unity's Android Java bridge (AndroidJavaClass / AndroidJavaObject) and, through it, the
// game's Java share-intent plugin: calls are logged and do nothing else; object results are new
// stand-in objects, other results default values.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Debug.Log("AndroidJavaObject " + className);
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android call " + className + "." + methodName + Args(args));
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Debug.Log("Android call " + className + "." + methodName + Args(args));
			return Result<T>(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android static call " + className + "." + methodName + Args(args));
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("Android static field " + className + "." + fieldName);
			return Result<T>(fieldName);
		}

		private static T Result<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(member);
			return default(T);
		}

		private static string Args(object[] args)
		{
			return "(" + string.Join(", ", args ?? new object[0]) + ")";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
