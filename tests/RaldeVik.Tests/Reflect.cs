using System;
using System.Reflection;

namespace RaldeVik.Tests
{
    /// <summary>
    /// Reaches the forms' private controls and handlers, as the designers wire them.
    /// </summary>
    static class Reflect
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static object field(object o, string name)
        {
            return o.GetType().GetField(name, All).GetValue(o);
        }

        public static T field<T>(object o, string name)
        {
            return (T)field(o, name);
        }

        /// <summary>Calls a method; with no arguments, as an event handler (null, EventArgs.Empty).</summary>
        public static void call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, All).Invoke(o, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }
    }
}
