/*
 * Declares attributes that mark methods as console commands and properties as console getter and
 * setter commands, storing invocation names and help text; nothing here acts on them. The get-only
 * and set-only subclasses fill the unused invocation and help with empty strings and override one
 * of HasGetter or HasSetter, so readers should test those flags rather than the strings. The three
 * obsolete attributes accept arguments but store none of them.
 */
using System;

using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Only methods can carry this attribute; help defaults to an empty string when omitted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CLICommandAttribute : Attribute
    {
        public string Name { get; private set; }
        public string Help { get; private set; }

        public CLICommandAttribute(string name, string help = "")
        {
            Name = name;
            Help = help;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CLIPropertyAttribute : Attribute
    {
        public string GetInvocation { get; private set; }
        public string SetInvocation { get; private set; }
        public string GetterHelp { get; private set; }
        public string SetterHelp { get; private set; }

        /// <summary>
        /// Used directly, it declares both a getter and a setter invocation for the same property.
        /// </summary>
        public CLIPropertyAttribute(string getInvocation, string setInvocation, string getterHelp = "", string setterHelp = "")
        {
            GetInvocation = getInvocation;
            SetInvocation = setInvocation;
            GetterHelp = getterHelp;
            SetterHelp = setterHelp;
        }

        /// <summary>
        /// Both flags are true here; each subclass below overrides exactly one of them to false.
        /// </summary>
        public virtual bool HasGetter { get { return true; } }
        public virtual bool HasSetter { get { return true; } }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CLIGetPropertyAttribute : CLIPropertyAttribute
    {
        /// <summary>
        /// The setter invocation and setter help are set to empty strings because this variant has
        /// no setter.
        /// </summary>
        public CLIGetPropertyAttribute(string invocation, string getterHelp = "")
            : base(invocation, string.Empty, getterHelp, string.Empty)
        {
        }

        public override bool HasSetter { get { return false; } }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CLISetPropertyAttribute : CLIPropertyAttribute
    {
        /// <summary>
        /// The getter invocation and getter help are set to empty strings because this variant has
        /// no getter.
        /// </summary>
        public CLISetPropertyAttribute(string invocation, string setterHelp = "")
            : base(string.Empty, invocation, string.Empty, setterHelp)
        {
        }

        public override bool HasGetter { get { return false; } }
    }

    /// <summary>
    /// The constructor discards its arguments, so a property marked with this attribute carries no
    /// data.
    /// </summary>
    [Obsolete("'BoolPropertyCommandLineAttribute' not supported anymore. Use 'CLISetPropertyAttribute' instead")]
    [AttributeUsage(AttributeTargets.Property)]
    public class BoolPropertyCommandLineAttribute : Attribute
    {
        public BoolPropertyCommandLineAttribute(string invocation, string help = "") { }
    }

    [Obsolete("'ConsolePropertyAttribute' not supported anymore. Use 'CLIPropertyAttribute' instead")]
    [AttributeUsage(AttributeTargets.Property)]
    public class ConsolePropertyAttribute : Attribute
    {
        public ConsolePropertyAttribute(string invocation, string prefix, string help = "") { }
    }

    [Obsolete("'PrintPropertyAttribute' not supported anymore. Use 'CLIGetPropertyAttribute' instead")]
    [AttributeUsage(AttributeTargets.Property)]
    public class PrintPropertyAttribute : Attribute
    {
        public PrintPropertyAttribute(string invocation, string prefix, string help = "") { }
    }
}
