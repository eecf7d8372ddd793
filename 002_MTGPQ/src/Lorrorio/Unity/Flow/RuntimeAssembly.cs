/*
 * Resolves a type name to a Type by choosing, from the name's prefix, one of four assemblies
 * loaded when the class is first used.
 */
using System;
using System.Reflection;

namespace Lorrorio.Unity.Flow
{
    public static class RuntimeAssembly
    {
        /// <summary>
        /// All four loads run in the static initializer, so if any assembly fails to load, the
        /// first use of this class throws a TypeInitializationException.
        /// </summary>
        private static Assembly _assembly = Assembly.Load("Assembly-CSharp");

        private static Assembly _unity = Assembly.Load("UnityEngine");

        private static Assembly _unityUI = Assembly.Load("UnityEngine.UI");

        private static Assembly _mscorlib = Assembly.Load("mscorlib");

        public static Type GetType(string namespaceName, string typeName, bool isMscorlib = false)
        {
            // For example, "Game" and "Hero" are joined as "Game.Hero".
            return GetType(namespaceName + "." + typeName, isMscorlib);
        }

        public static Type GetType(string fullName, bool isMscorlib = false)
        {
            Type type = null;

            if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }

            if (isMscorlib)
            {
                type = _mscorlib.GetType(fullName);
            }
            else if (fullName.StartsWith("UnityEngine.UI"))
            {
                type = _unityUI.GetType(fullName);
            }
            else if (fullName.StartsWith("UnityEngine"))
            {
                type = _unity.GetType(fullName);
            }
            else
            {
                type = _assembly.GetType(fullName);
            }

            // Null when the chosen assembly has no type of that name, because no other assembly is
            // tried.
            return type;
        }
    }
}
