
/*
 * Builds console command delegates that read or write a property or field on a given object
 * through reflection and return a one-line text result. Getters format "Name -> value", and the
 * String getter variants can pass that whole line through an optional post-processing function.
 * The typed setters all route through the private generic SetterCommand, which parses argv with a
 * fresh ArgumentParser on each call and writes the value at position 1 only when it parses as T.
 * Bool setters differ: with no parsable value they read the current value and write its negation,
 * so the command acts as a toggle.
 */
using UnityEngine;

using System;

using System.Reflection;

namespace Lorrorio.Unity.Debugger
{
    public static class CLIAutoCommands
    {
        /// <summary>
        /// The value is read each time the command runs, not when the delegate is built, because
        /// info and objRef are captured; GetGetMethod(true) also finds a non-public getter.
        /// </summary>
        public static CLI.CommandDelegate DefaultGetterCommand(PropertyInfo info, System.Object objRef)
        {
            return ((string[] argv) => string.Format("{0} -> {1}", info.Name, info.GetGetMethod(true).Invoke(objRef, null).ToString()));
        }

        public static CLI.CommandDelegate DefaultGetterCommand(FieldInfo info, System.Object objRef)
        {
            return ((string[] argv) => string.Format("{0} -> {1}", info.Name, info.GetValue(objRef).ToString()));
        }

        /// <summary>
        /// The post-processor receives the full formatted line, name prefix included; for a
        /// property Score holding 5 it is given "Score -&gt; 5".
        /// </summary>
        public static CLI.CommandDelegate StringGetterCommand(PropertyInfo info, System.Object objRef, Func<string, string> outputPostProcess = null)
        {
            return ((string[] argv) => {
                string value = string.Format("{0} -> {1}", info.Name, info.GetGetMethod(true).Invoke(objRef, null).ToString());

                if (outputPostProcess != null)
                {
                    value = outputPostProcess(value);
                }

                return value;
            });
        }

        public static CLI.CommandDelegate StringGetterCommand(FieldInfo info, System.Object objRef, Func<string, string> outputPostProcess = null)
        {
            return ((string[] argv) => {
                string value = string.Format("{0} -> {1}", info.Name, info.GetValue(objRef).ToString());

                if (outputPostProcess != null)
                {
                    value = outputPostProcess(value);
                }

                return value;
            });
        }

        /// <summary>
        /// The parser is created inside the lambda, so each invocation parses only its own argv and
        /// no state carries over between calls.
        /// </summary>
        private static CLI.CommandDelegate SetterCommand<T>(PropertyInfo info, System.Object objRef)
        {
            return ((string[] argv) =>
            {
                ArgumentParser parser = new ArgumentParser();
                parser.ParseArgs(argv);
                T parsedValue = default(T);
                // If position 1 does not parse as T, the member is left unchanged and only the
                // error line is returned.
                if (!parser.TryGetValAt<T>(1, out parsedValue))
                {
                    return string.Format("Argument at pos 1 is not a {0}.", typeof(T));
                }
                // GetSetMethod(true) includes non-public setters, so a property with a private set
                // can still be written.
                info.GetSetMethod(true).Invoke(objRef, new object[] { parsedValue });
                return string.Format("Set value of '{0}' to '{1}'", info.Name, parsedValue.ToString());
            });
        }

        private static CLI.CommandDelegate SetterCommand<T>(FieldInfo info, System.Object objRef)
        {
            return ((string[] argv) =>
            {
                ArgumentParser parser = new ArgumentParser();
                parser.ParseArgs(argv);
                T parsedValue = default(T);
                if (!parser.TryGetValAt<T>(1, out parsedValue))
                {
                    return string.Format("Argument at pos 1 is not a {0}.", typeof(T));
                }
                info.SetValue(objRef, parsedValue);
                return string.Format("Set value of '{0}' to '{1}'", info.Name, parsedValue.ToString());
            });
        }

        /// <summary>
        /// The Int, Long, Float, Double and String setters only fix T for SetterCommand, each with
        /// a property overload and a field overload.
        /// </summary>
        public static CLI.CommandDelegate IntSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return SetterCommand<int>(info, objRef);
        }

        public static CLI.CommandDelegate IntSetterCommand(FieldInfo info, System.Object objRef)
        {
            return SetterCommand<int>(info, objRef);
        }

        public static CLI.CommandDelegate LongSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return SetterCommand<long>(info, objRef);
        }

        public static CLI.CommandDelegate LongSetterCommand(FieldInfo info, System.Object objRef)
        {
            return SetterCommand<long>(info, objRef);
        }

        public static CLI.CommandDelegate FloatSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return SetterCommand<float>(info, objRef);
        }

        public static CLI.CommandDelegate FloatSetterCommand(FieldInfo info, System.Object objRef)
        {
            return SetterCommand<float>(info, objRef);
        }

        public static CLI.CommandDelegate DoubleSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return SetterCommand<double>(info, objRef);
        }

        public static CLI.CommandDelegate DoubleSetterCommand(FieldInfo info, System.Object objRef)
        {
            return SetterCommand<double>(info, objRef);
        }

        public static CLI.CommandDelegate StringSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return SetterCommand<string>(info, objRef);
        }

        public static CLI.CommandDelegate StringSetterCommand(FieldInfo info, System.Object objRef)
        {
            return SetterCommand<string>(info, objRef);
        }

        /// <summary>
        /// Example: run with no value when the property is true, the getter result is negated,
        /// false is written, and the line "Toggled 'Name' to False" is returned.
        /// </summary>
        public static CLI.CommandDelegate BoolSetterCommand(PropertyInfo info, System.Object objRef)
        {
            return ((string[] argv) =>
            {
                ArgumentParser parser = new ArgumentParser();
                parser.ParseArgs(argv);
                bool val;
                if (!parser.TryGetValAt<bool>(1, out val))
                {
                    // This is an unboxing cast, so the property's type must be bool.
                    val = !((bool)info.GetGetMethod(true).Invoke(objRef, null));
                }

                info.GetSetMethod(true).Invoke(objRef, new object[] { val });
                return string.Format("Toggled '{0}' to {1}", info.Name, val.ToString());
            });
        }

        public static CLI.CommandDelegate BoolSetterCommand(FieldInfo info, System.Object objRef)
        {
            return ((string[] argv) => {
                ArgumentParser parser = new ArgumentParser();
                parser.ParseArgs(argv);
                bool val;
                // T is inferred as bool from the out variable; otherwise this matches the property
                // version but reads and writes the field directly.
                if (!parser.TryGetValAt(1, out val))
                {
                    val = !((bool)info.GetValue(objRef));
                }
                info.SetValue(objRef, val);
                return string.Format("Toggled '{0}' to {1}", info.Name, val.ToString());
            });
        }
    }
}
