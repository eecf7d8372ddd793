using System;
using System.Collections.Generic;
using System.Reflection;
using Lorrorio.Unity.Debugger.Logging;

namespace Lorrorio.Unity.Debugger
{
    // The command registry of the console. A command line holds one or more commands separated by ';',
    // each a name followed by its arguments (words, or "quoted text"). The input goes to the log as a
    // command input, a command's answer as a command output, an unknown name as an error.
    public static class CLI
    {
        public delegate string CommandDelegate(string[] argv);

        private class Command
        {
            public CommandDelegate execute;
            public object owner;

            // A command owned by a destroyed engine object is gone with it.
            public bool Dead
            {
                get { return owner is UnityEngine.Object && (UnityEngine.Object)owner == null; }
            }
        }

        private static Dictionary<string, Command> _commands = new Dictionary<string, Command>();

        // The CLIAutoCommands maker of a property's setter command, by the property's type.
        private static Dictionary<Type, Func<PropertyInfo, object, CommandDelegate>> _setterMakers = new Dictionary<Type, Func<PropertyInfo, object, CommandDelegate>>
        {
            { typeof(bool), CLIAutoCommands.BoolSetterCommand },
            { typeof(int), CLIAutoCommands.IntSetterCommand },
            { typeof(long), CLIAutoCommands.LongSetterCommand },
            { typeof(float), CLIAutoCommands.FloatSetterCommand },
            { typeof(double), CLIAutoCommands.DoubleSetterCommand },
            { typeof(string), CLIAutoCommands.StringSetterCommand },
        };

        // Registers the attributed static members of the game's assembly.
        static CLI()
        {
            foreach (Type type in typeof(CLI).Assembly.GetTypes())
            {
                RegisterAttributeCommands(type, null);
            }
        }

        public static List<string> Commands
        {
            get
            {
                List<string> names = new List<string>();
                foreach (KeyValuePair<string, Command> command in _commands)
                {
                    if (!command.Value.Dead)
                    {
                        names.Add(command.Key);
                    }
                }
                names.Sort(StringComparer.Ordinal);
                return names;
            }
        }

        public static void RegisterCommand(string name, CommandDelegate command, string help, object owner)
        {
            Command registered;
            if (_commands.TryGetValue(name, out registered) && !registered.Dead)
            {
                DebuggerLogging.LogWarn(string.Format("There is already a command '{0}' registered. Updating it.", name));
            }

            _commands[name] = new Command { execute = command, owner = owner };
        }

        public static void UnregisterCommand(string name)
        {
            if (!_commands.Remove(name))
            {
                DebuggerLogging.LogWarn(string.Format("There was no command '{0}' registered, could not unregister.", name));
            }
        }

        public static void Execute(string arguments)
        {
            DebuggerLogging.LogCmdIn(arguments);

            foreach (string line in arguments.Split(';'))
            {
                string[] argv = Split(line);
                if (argv.Length == 0)
                {
                    continue;
                }

                Command command;
                if (!_commands.TryGetValue(argv[0], out command) || command.Dead)
                {
                    DebuggerLogging.LogError(string.Format("Unknown command '{0}'", argv[0]));
                    continue;
                }

                string result;
                try
                {
                    result = command.execute(argv);
                }
                catch (Exception e)
                {
                    // As the engine does with an exception thrown in a GUI callback: it goes to the log.
                    UnityEngine.Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                    continue;
                }

                if (!string.IsNullOrEmpty(result))
                {
                    DebuggerLogging.LogCmdOut(result);
                }
            }
        }

        // Registers the [CLICommand] methods and [CLIProperty] properties of an object, as commands owned by it.
        internal static void RegisterAttributeCommands(object target)
        {
            RegisterAttributeCommands(target.GetType(), target);
        }

        private static void RegisterAttributeCommands(Type type, object target)
        {
            BindingFlags flags = (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public | BindingFlags.NonPublic;

            foreach (MethodInfo method in type.GetMethods(flags))
            {
                foreach (CLICommandAttribute attribute in method.GetCustomAttributes(typeof(CLICommandAttribute), true))
                {
                    CommandDelegate command = (CommandDelegate)(method.IsStatic
                        ? Delegate.CreateDelegate(typeof(CommandDelegate), method)
                        : Delegate.CreateDelegate(typeof(CommandDelegate), target, method));
                    RegisterCommand(attribute.Name, command, attribute.Help, target);
                }
            }

            foreach (PropertyInfo property in type.GetProperties(flags))
            {
                foreach (CLIPropertyAttribute attribute in property.GetCustomAttributes(typeof(CLIPropertyAttribute), true))
                {
                    if (attribute.HasGetter)
                    {
                        RegisterCommand(attribute.GetInvocation, CLIAutoCommands.DefaultGetterCommand(property, target), attribute.GetterHelp, target);
                    }

                    if (attribute.HasSetter)
                    {
                        CommandDelegate setter = SetterCommand(property, target);
                        if (setter != null)
                        {
                            RegisterCommand(attribute.SetInvocation, setter, attribute.SetterHelp, target);
                        }
                    }
                }
            }
        }

        private static CommandDelegate SetterCommand(PropertyInfo property, object target)
        {
            Func<PropertyInfo, object, CommandDelegate> maker;
            if (!_setterMakers.TryGetValue(property.PropertyType, out maker))
            {
                DebuggerLogging.LogWarn(string.Format("No setter command for '{0}' of type {1}.", property.Name, property.PropertyType));
                return null;
            }

            return maker(property, target);
        }

        // Splits a command into its words; double quotes keep spaces inside one word.
        private static string[] Split(string line)
        {
            List<string> words = new List<string>();
            System.Text.StringBuilder word = new System.Text.StringBuilder();
            bool quoted = false;
            bool inWord = false;

            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    inWord = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (inWord)
                    {
                        words.Add(word.ToString());
                        word.Length = 0;
                        inWord = false;
                    }
                }
                else
                {
                    word.Append(c);
                    inWord = true;
                }
            }

            if (inWord)
            {
                words.Add(word.ToString());
            }

            return words.ToArray();
        }
    }
}
