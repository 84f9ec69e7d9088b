// Stand-in for the Unity engine: AndroidJavaClass, a Java class of the Android build. The class is the
// stand-in whose full name is the Java class name (stubs/Android); CallStatic calls its static method.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		Type mClass;

		public AndroidJavaClass(string className)
		{
			foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				mClass = tAssembly.GetType(className);
				if (mClass != null) return;
			}
			throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			MethodInfo tMethod = mClass.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
			if (tMethod == null) throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			try
			{
				tMethod.Invoke(null, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
