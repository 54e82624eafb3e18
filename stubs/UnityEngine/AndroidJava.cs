// The Android bridge: AndroidJavaClass and AndroidJavaObject. There is no Java here. A Java class is stood in
// for by its bridge: the C# class of this assembly whose namespace and name are the Java class name (the Java
// class com.calrelor.api.CalreLorBridge is `namespace com.calrelor.api { public static class CalreLorBridge }`),
// kept in stubs/Android and compiled into this assembly. CallStatic and GetStatic reach the bridge's public
// static method, field or property of that name by reflection; an object a bridge hands back is wrapped in an
// AndroidJavaObject whose Call reaches that object's public methods. A class or member with no stand-in does
// nothing and answers the default. Bridges answer the scripts as the native side does, through
// com.unity3d.player.UnityPlayer.UnitySendMessage.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly Type type;
		readonly object target;
		internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

		public void Call(string methodName, params object[] args) { Invoke(target, methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return As<ReturnType>(Invoke(target, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return As<ReturnType>(Invoke(null, methodName, args)); }
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Static;
			FieldInfo f = type?.GetField(fieldName, flags);
			PropertyInfo p = f == null ? type?.GetProperty(fieldName, flags) : null;
			return As<FieldType>(f != null ? f.GetValue(null) : p?.GetValue(null));
		}

		object Invoke(object on, string name, object[] args)
		{
			if (type == null) return null;
			args = args ?? new object[0];
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Static | (on != null ? BindingFlags.Instance : 0)))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name != name || p.Length != args.Length) continue;
				object[] values = new object[p.Length];
				for (int i = 0; i < p.Length; i++)
					values[i] = args[i] == null || p[i].ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], p[i].ParameterType);
				try { return m.Invoke(m.IsStatic ? null : on, values); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return null;
		}
		static T As<T>(object value)
		{
			if (value == null) return default(T);
			if (value is T t) return t;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value.GetType(), value);
			return (T)Convert.ChangeType(value, typeof(T));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className.Replace('/', '.').Replace('$', '+')), null) { }
	}
}
