// Stand-in for the game's Java side (com.fendavio.UBridge and friends): each call prints "[Java] Method(args)"; answers are
// false/0/""/null unless a test sets one with SetAnswer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private static readonly Dictionary<string, object> sAnswers = new Dictionary<string, object>();

        public static List<string> Calls { get; } = new List<string>();

        public static void SetAnswer(string methodName, object value) => sAnswers[methodName] = value;
        public static void ClearAnswers() => sAnswers.Clear();

        internal static void ClearAll()
        {
            Calls.Clear();
            ClearAnswers();
        }

        // The Java side calling back into the game.
        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            GameObject target = GameObject.Find(gameObjectName);
            if (target == null) Debug.LogError("SendMessage: object " + gameObjectName + " not found!");
            else target.SendMessage(methodName, message);
        }

        /// <summary>
        /// Ignores className and args, so no Java object exists; Unity's constructor creates an
        /// instance of the named Java class through JNI.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { }

        /// <summary>
        /// Nothing reaches Java: the result is the value set with SetAnswer, converted to T, or a
        /// fixed default, and a value that can't be converted also falls back to the default.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => Answer<T>(Record(methodName, args));
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(Record(methodName, args));
        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);
        public T Get<T>(string fieldName) => Answer<T>(fieldName);
        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);

        private static string Record(string methodName, object[] args)
        {
            string line = "[Java] " + methodName + "(" + string.Join(", ", args.Select(Format)) + ")";
            Console.WriteLine(line);
            Calls.Add(line);
            return methodName;
        }

        private static string Format(object arg) => arg switch
        {
            null => "null",
            bool b => b ? "true" : "false",
            _ => Convert.ToString(arg, CultureInfo.InvariantCulture),
        };

        private static T Answer<T>(string name)
        {
            if (sAnswers.TryGetValue(name, out object value))
            {
                if (value is T t) return t;
                try { return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture); }
                catch (Exception) { return default; }
            }
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
