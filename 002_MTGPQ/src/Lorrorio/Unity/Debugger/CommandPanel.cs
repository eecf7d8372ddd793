/*
 * Keeps a static tree of named button groups in which each group maps button labels to command
 * strings, for a panel of bookmarked console commands. Init scans every type in Unity's default
 * script assembly, Assembly-CSharp, for static methods and properties carrying
 * CommandButtonAttribute and registers each path and command pair. RegisterButton splits a path on
 * '/', creates missing groups along the way and stores the command under the last segment.
 * UnregisterButton walks the same route and removes that entry. GetRoot exposes the shared root so
 * drawing code can navigate the tree through parent and children.
 */
using UnityEngine;

using System;

using System.Collections.Generic;

using System.Reflection;


namespace Lorrorio.Unity.Debugger
{
    public static class CommandPanel
    {
        /// <summary>
        /// A node of the tree. Only the root has a null parent, and commands maps a button label to
        /// the command text it runs.
        /// </summary>
        public class Group
        {
            public string name;
            public Group parent;
            public List<Group> children = new List<Group>();
            public Dictionary<string, string> commands = new Dictionary<string, string>();

            /// <summary>
            /// The path is built by prepending names while walking up to the root, so a group Gold
            /// under Cheats gives "/root/Cheats/Gold". It is recomputed on every read, so the cost
            /// grows with depth.
            /// </summary>
            public string path
            {
                get
                {
                    string ret = string.Empty;
                    Group current = this;
                    while (current != null)
                    {
                        ret = "/" + current.name + ret;
                        current = current.parent;
                    }

                    return ret;
                }
            }

            public Group(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// This is a linear, case-sensitive ordinal search that returns the first child with
            /// that name, or null if none matches.
            /// </summary>
            public Group GetChild(string name)
            {
                for (int i = 0; i < children.Count; ++i)
                {
                    if (children[i].name.Equals(name))
                        return children[i];
                }

                return null;
            }

            public void AddChild(Group group)
            {
                children.Add(group);
            }
        }

        /// <summary>
        /// Static, so every caller shares one tree and registrations persist for the lifetime of
        /// the application domain.
        /// </summary>
        private static Group _root = new Group("root");

        public static void Init()
        {
            RegisterCommandButtonAttributes();
        }

        private static void RegisterCommandButtonAttributes()
        {
            // Only types in the assembly loaded by this name are scanned; members in other
            // assemblies are never registered.
            Assembly mainAssembly = Assembly.Load("Assembly-CSharp");

            Type[] types = mainAssembly.GetTypes();

            foreach (Type type in types)
            {
                // Only static members are examined, so the attribute on instance methods or
                // properties has no effect. GetCustomAttributes(true) also returns inherited
                // attributes.
                MethodInfo[] methodInfos = type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                foreach (MethodInfo memberInfo in methodInfos)
                {
                    object[] customAttributes = memberInfo.GetCustomAttributes(true);
                    foreach (object attribute in customAttributes)
                    {
                        if (attribute is CommandButtonAttribute)
                        {
                            CommandButtonAttribute cmdButtonAttr = (CommandButtonAttribute)attribute;
                            // Each matching attribute is registered separately, so a member
                            // carrying several attributes yields several buttons.
                            RegisterButton(cmdButtonAttr.Path, cmdButtonAttr.Arguments);
                        }
                    }
                }

                PropertyInfo[] propertyInfos = type.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                foreach (PropertyInfo memberInfo in propertyInfos)
                {
                    object[] customAttributes = memberInfo.GetCustomAttributes(true);
                    foreach (object attribute in customAttributes)
                    {
                        if (attribute is CommandButtonAttribute)
                        {
                            CommandButtonAttribute cmdButtonAttr = (CommandButtonAttribute)attribute;
                            RegisterButton(cmdButtonAttr.Path, cmdButtonAttr.Arguments);
                        }
                    }
                }
            }
        }

        public static void RegisterButton(string path, string command)
        {
            // Example: "Debug/Cheats/Add Gold" creates or reuses groups Debug and Cheats and
            // stores the command under "Add Gold". A path without '/' puts the command directly on
            // the root, and a leading '/' yields an empty-named first group.
            string[] names = path.Split('/');
            Group current = _root;
            for (int i = 0; i < names.Length; ++i)
            {
                if (i == names.Length - 1)
                {
                    // A duplicate label in the same group overwrites the stored command with a
                    // warning, so the last registration wins and scan order decides which one that
                    // is.
                    if (current.commands.ContainsKey(names[i]))
                    {
                        Debug.LogWarning(string.Format("There is already a alias '{0}' registered. Updating it.", names[i]));
                        current.commands[names[i]] = command;
                    }
                    else
                    {
                        current.commands.Add(names[i], command);
                    }
                }
                else
                {
                    Group child = current.GetChild(names[i]);
                    if (child == null)
                    {
                        child = new Group(names[i]);
                        child.parent = current;
                        current.AddChild(child);
                    }
                    current = child;
                }
            }
        }

        public static void UnregisterButton(string path)
        {
            // This follows the same segment walk as RegisterButton, so the path must be split the
            // same way to find the entry.
            string[] names = path.Split('/');
            Group current = _root;
            for (int i = 0; i < names.Length; ++i)
            {
                if (i == names.Length - 1)
                {
                    if (!current.commands.ContainsKey(names[i]))
                    {
                        Debug.LogWarning(string.Format("There was no alias '{0}' registered, could not unregister.", path));
                        // On any missing group or label, the loop stops with a warning and the
                        // tree is left unchanged.
                        break;
                    }
                    else
                    {
                        current.commands.Remove(names[i]);
                        // Only the group that held the command is pruned, and only when it has no
                        // commands or children left. Ancestors emptied by this stay in place, and
                        // the root is never removed.
                        if (current.commands.Count <= 0 && current.children.Count <= 0 && current.parent != null)
                        {
                            current.parent.children.Remove(current);
                        }
                    }
                }
                else
                {
                    Group child = current.GetChild(names[i]);
                    if (child == null)
                    {
                        Debug.LogWarning(string.Format("There was no alias '{0}' registered, could not unregister.", path));
                        break;
                    }
                    current = child;
                }
            }
        }

        public static Group GetRoot()
        {
            return _root;
        }
    }

    /// <summary>
    /// AllowMultiple lets one method or property place buttons at several paths.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public class CommandButtonAttribute : Attribute
    {
        public string Path { get; private set; }
        public string Arguments { get; private set; }

        public CommandButtonAttribute(string path, string arguments)
        {
            Path = path;
            Arguments = arguments;
        }
    }
}
