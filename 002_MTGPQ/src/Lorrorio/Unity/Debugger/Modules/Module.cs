/*
 * Defines the debugger module base class plus four marker and data attributes: auto-load, name and
 * dependency for classes, and inject for fields. The attributes only store what they are given.
 * Module keeps a loaded flag and a dependency list, and its internal LoadModule and UnloadModule
 * set the flag before calling the overridable hooks.
 */
using System;
using System.Collections.Generic;

namespace Lorrorio.Unity.Debugger.Modules
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AutoLoadModuleAttribute : Attribute
    {
        public AutoLoadModuleAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleNameAttribute : Attribute
    {
        public ModuleNameAttribute(string name)
        {
            Name = name;
        }
        
        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string dependency)
        {
            Dependency = dependency;
        }
        
        public string Dependency { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class InjectModuleAttribute : Attribute
    {
        public InjectModuleAttribute()
        {
        }
    }

    public abstract class Module
    {
        private bool _loaded = false;
        /// <summary>
        /// Starts empty and is returned by reference through Dependencies, so code in the same
        /// assembly fills this very list.
        /// </summary>
        private List<string> _dependencies = new List<string>();

        internal bool Loaded
        {
            get { return _loaded; }
        }

        internal List<string> Dependencies
        {
            get { return _dependencies; }
        }

        internal void LoadModule()
        {
            // The flag is set before OnLoad runs, so an OnLoad override already sees Loaded as
            // true.
            _loaded = true;
            OnLoad();
        }

        /// <summary>
        /// Unlike LoadModule, this is virtual. An override that does not call the base keeps the
        /// flag set and skips OnUnload.
        /// </summary>
        internal virtual void UnloadModule()
        {
            _loaded = false;
            OnUnload();
        }

        public virtual void OnLoad()
        {
        }

        public virtual void OnUnload()
        {
        }

        public virtual void Update()
        {
        }

        public virtual void OnLoadedLevel()
        {
        }

        public virtual void OnApplicationPause(bool paused)
        {
        }
    }
}
