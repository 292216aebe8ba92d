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

	public class AndroidJavaObject : IDisposable
	{
		protected object instance;

		protected AndroidJavaObject()
		{
		}

		internal static AndroidJavaObject Wrap(object instance)
		{
			if (instance == null) {
				return null;
			}
			AndroidJavaObject wrapper = new AndroidJavaObject();
			wrapper.instance = instance;
			return wrapper;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(instance.GetType(), instance, methodName, args, BindingFlags.Public | BindingFlags.Instance);
		}

		public void Dispose()
		{
		}

		// Finds the public method with that name and number of parameters and calls it; the
		// stand-in's own exceptions come through unwrapped.
		internal static object Invoke(Type type, object target, string methodName, object[] args, BindingFlags flags)
		{
			if (args == null) {
				args = new object[0];
			}
			foreach (MethodInfo method in type.GetMethods(flags)) {
				if (method.Name != methodName || method.GetParameters().Length != args.Length) {
					continue;
				}
				try {
					return method.Invoke(target, args);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no method with name='" + methodName + "' in " + type.Name);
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
			Invoke(standIn, null, methodName, args, BindingFlags.Public | BindingFlags.Static);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)Invoke(standIn, null, methodName, args, BindingFlags.Public | BindingFlags.Static);
		}

		// A public static field or property; wrapped when an AndroidJavaObject is asked for.
		public T GetStatic<T>(string fieldName)
		{
			object value;
			FieldInfo field = standIn.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (field != null) {
				value = field.GetValue(null);
			} else {
				PropertyInfo property = standIn.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);
				if (property == null) {
					throw new AndroidJavaException("java.lang.NoSuchFieldError: no static field with name='" + fieldName + "' in " + standIn.Name);
				}
				value = property.GetValue(null, null);
			}
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)Wrap(value);
			}
			return (T)value;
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
