// Stand-in for UnityEngine.Assertions.Assert (Unity engine): a failed check throws AssertionException.
using System;
using System.Collections.Generic;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        readonly string m_UserMessage;

        public AssertionException(string message, string userMessage) : base(message)
        {
            m_UserMessage = userMessage;
        }

        public override string Message
        {
            get { return m_UserMessage == null ? base.Message : base.Message + "\n" + m_UserMessage; }
        }
    }

    public static class Assert
    {
        /// <summary>
        /// These checks always run and always throw. Unity's Assert methods are marked Conditional
        /// on UNITY_ASSERTIONS, so calls vanish without that symbol, and they throw only while
        /// Assert.raiseExceptions is true.
        /// </summary>
        static void Fail(string message, string userMessage)
        {
            throw new AssertionException(message, userMessage);
        }

        public static void IsTrue(bool condition)
        {
            IsTrue(condition, null);
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                Fail("Assertion failure. Value was False\nExpected: True", message);
        }

        public static void IsFalse(bool condition)
        {
            IsFalse(condition, null);
        }

        public static void IsFalse(bool condition, string message)
        {
            if (condition)
                Fail("Assertion failure. Value was True\nExpected: False", message);
        }

        public static void IsNull<T>(T value) where T : class
        {
            IsNull(value, null);
        }

        public static void IsNull<T>(T value, string message) where T : class
        {
            var o = value as Object;
            if ((object)o != null ? o != null : value != null)
                Fail("Assertion failure. Value was not Null\nExpected: Value was Null", message);
        }

        public static void IsNotNull<T>(T value) where T : class
        {
            IsNotNull(value, null);
        }

        public static void IsNotNull<T>(T value, string message) where T : class
        {
            var o = value as Object;
            if ((object)o != null ? o == null : value == null)
                Fail("Assertion failure. Value was Null\nExpected: Value was not Null", message);
        }
    }
}
