// Stand-in for Unity's engine (UnityEngine): the Android Java bridge; a Java class name is bound to a C# stand-in type registered under it, whose members are called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message)
		{
		}
	}

	// Only held in a using block: nothing is called on it.
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject()
		{
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static Dictionary<string, Type> standIns = new Dictionary<string, Type>();
		Type standIn;

		public static void Register(string javaClassName, Type standIn)
		{
			standIns[javaClassName] = standIn;
		}

		public AndroidJavaClass(string className)
		{
			if (!standIns.TryGetValue(className, out standIn)) {
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
			}
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(methodName, args);
		}

		// Finds the public static method with that name and number of parameters and calls it; the
		// stand-in's own exceptions come through unwrapped.
		object Invoke(string methodName, object[] args)
		{
			if (args == null) {
				args = new object[0];
			}
			foreach (MethodInfo method in standIn.GetMethods(BindingFlags.Public | BindingFlags.Static)) {
				if (method.Name != methodName || method.GetParameters().Length != args.Length) {
					continue;
				}
				try {
					return method.Invoke(null, args);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no method with name='" + methodName + "' in " + standIn.Name);
		}

		// A public static field; an AndroidJavaObject stands for it.
		public T GetStatic<T>(string fieldName)
		{
			FieldInfo field = standIn.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (field == null) {
				throw new AndroidJavaException("java.lang.NoSuchFieldError: no static field with name='" + fieldName + "' in " + standIn.Name);
			}
			return (T)(object)(field.GetValue(null) == null ? null : new AndroidJavaObject());
		}
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			return 0;
		}
	}
}
