// Stand-in for UnityEngine.AndroidJavaObject/AndroidJavaClass (Unity engine): the Java plugin is absent here, so every call answers default and is logged once; a Java object that a static call hands back is AndroidJavaReturnedObject below.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private static readonly HashSet<string> s_Logged = new HashSet<string>();

        internal string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        internal void Log(string operation, string member)
        {
            string line = "AndroidJavaObject." + operation + " " + m_ClassName + "." + member;
            lock (s_Logged)
            {
                if (!s_Logged.Add(line))
                {
                    return;
                }
            }
            Debug.Log(line);
        }

        public virtual void Call(string methodName, params object[] args)
        {
            Log("Call", methodName);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log("Call", methodName);
            return default(ReturnType);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Log("CallStatic", methodName);
            if (typeof(ReturnType) == typeof(AndroidJavaObject))
            {
                return (ReturnType)(object)new AndroidJavaReturnedObject(m_ClassName);
            }
            return default(ReturnType);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            Log("Get", fieldName);
            return default(FieldType);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Log("GetStatic", fieldName);
            return default(FieldType);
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
    }

    // Stand-in for a Java object that a static Java call hands back (the SDK plugin's instance): every call is logged with its arguments and answers nothing, so no purchase is ever paid.
    internal class AndroidJavaReturnedObject : AndroidJavaObject
    {
        internal AndroidJavaReturnedObject(string className) : base(className)
        {
        }

        public override void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject.Call " + m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
