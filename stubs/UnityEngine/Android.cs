// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass): a static call goes to
// the class marked [AndroidNative("java.class.Name")] (stubs/Native), to its public static method
// of that name and argument count. A class with no stand-in does nothing and answers default(T).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: marks the class that plays the named Java class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AndroidNativeAttribute : Attribute
    {
        public AndroidNativeAttribute(string className)
        {
            this.className = className;
        }

        public string className { get; private set; }
    }

    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Type> s_Natives = new Dictionary<string, Type>();
        readonly Type m_Native;

        internal AndroidJavaObject(string className)
        {
            lock (s_Natives)
            {
                if (!s_Natives.TryGetValue(className, out m_Native))
                {
                    m_Native = FindNative(className);
                    s_Natives[className] = m_Native;
                }
            }
        }

        static Type FindNative(string className)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (var type in types)
                {
                    var native = type == null ? null : type.GetCustomAttribute<AndroidNativeAttribute>();
                    if (native != null && native.className == className)
                        return type;
                }
            }
            return null;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args, typeof(void));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            var result = Call(methodName, args, typeof(ReturnType));
            return result == null ? default(ReturnType) : (ReturnType)result;
        }

        object Call(string methodName, object[] args, Type returnType)
        {
            if (m_Native == null)
                return null;
            args = args ?? new object[0];
            foreach (var method in m_Native.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                var parameters = method.GetParameters();
                if (method.Name != methodName || parameters.Length != args.Length)
                    continue;
                var values = new object[args.Length];
                for (var i = 0; i < args.Length; i++)
                {
                    var type = parameters[i].ParameterType;
                    values[i] = args[i] == null || type.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], type);
                }
                try
                {
                    var result = method.Invoke(null, values);
                    return result == null || returnType == typeof(void) || returnType.IsInstanceOfType(result)
                        ? result : Convert.ChangeType(result, returnType);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
            return null;
        }

        /// <summary>
        /// Empty here. Unity's Dispose releases the reference it holds to the Java object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
