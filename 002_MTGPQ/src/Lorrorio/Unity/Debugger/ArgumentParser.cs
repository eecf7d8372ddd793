using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lorrorio.Unity.Debugger
{
    // Reads the arguments of a command (argv[0] is the command's name). A command that adds flags takes
    // only those words as its arguments; the values of a command without flags are read by position.
    public class ArgumentParser
    {
        private List<string> _flags = new List<string>();
        private HashSet<string> _setFlags = new HashSet<string>();
        private string[] _argv = new string[0];

        public string ParseError { get; private set; }

        public void AddFlag(string name)
        {
            _flags.Add(name);
        }

        public bool ParseArgs(string[] argv)
        {
            _argv = argv;
            _setFlags.Clear();
            ParseError = string.Empty;

            if (_flags.Count == 0)
            {
                return true;
            }

            for (int i = 1; i < argv.Length; ++i)
            {
                if (!_flags.Contains(argv[i]))
                {
                    ParseError = string.Format("Unknown argument '{0}', expected one of: {1}", argv[i], string.Join(", ", _flags));
                    return false;
                }
                _setFlags.Add(argv[i]);
            }

            return true;
        }

        public bool GetFlag(string name)
        {
            return _setFlags.Contains(name);
        }

        public bool TryGetValAt<T>(int index, out T value)
        {
            value = default(T);
            if (index < 0 || index >= _argv.Length)
            {
                return false;
            }

            try
            {
                value = (T)Convert.ChangeType(_argv[index], typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }
    }
}
