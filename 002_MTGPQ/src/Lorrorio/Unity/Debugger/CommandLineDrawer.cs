/*
 * Draws a one-line immediate-mode command input and handles its keys, keeping all editing state in
 * the caller's ref parameters. Before layout it reacts to the current KeyDown event. Return
 * executes the text, Tab completes the last semicolon-separated segment against the command list,
 * Escape clears the text, and Up or Down walk the history. It then lays out the text field, plus
 * an execute button on Android and iPhone players, and on Repaint moves the caret to the end when
 * snapToEnd is set. The returned string is the field's text after this event, and passing it back
 * as input on the next call keeps the edits.
 */
using System.Collections.Generic;

using System.Text;

using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// Unified Command line GUI drawing. 
    /// </summary>
    public class CommandLineDrawer
    {
        /// <summary>
        /// The text field name.
        /// </summary>
        public const string kTextFieldName = "TextField_CommandLine";

        /// <summary>
        /// Sets the focus on the TextField_CommandLine box.
        /// </summary>
        public static void Focus()
        {
            // This only finds the field drawn by Draw, which names its TextField kTextFieldName
            // just before creating it.
            GUI.FocusControl(kTextFieldName);
        }

        /// <summary>
        /// Draw the command line GUI.
        /// </summary>
        /// <param name="commandLine">Command line.</param>
        /// <param name="input">Input.</param>
        /// <param name="historyIndex">Current History Index.</param>
        /// <param name="autoComplete">If set to <c>true</c>, enables auto complete suggestions.</param>
        /// <param name="snapToEnd">If set to <c>true</c>, snaps the text to the end.</param>
        public static string Draw(ICommandLine commandLine, string input, ref int historyIndex, ref bool autoComplete, ref bool snapToEnd)
        {
            // Keys are handled before the TextField is laid out; calling current.Use() marks the
            // event used, so the field below does not also act on it.
            Event current = Event.current;
            if (current.type == EventType.KeyDown)
            {
                if (current.keyCode == KeyCode.Return || Event.current.keyCode == KeyCode.KeypadEnter)
                {
                    commandLine.Execute(input);
                    // Setting historyIndex to Count puts the cursor one past the newest entry, so
                    // the next Up arrow shows the most recent command.
                    historyIndex = commandLine.History.Count;
                    input = string.Empty;
                    autoComplete = false;

                    current.Use();
                 }
                else if (current.keyCode == KeyCode.Tab)
                {
                    // User has pressed the tab key
                    string[] inputs = input.Split(';');

                    // The current attempt to input a command will always the last in the list
                    string inputCommand = inputs[inputs.Length - 1];

                    // The input exluding the command being typed
                    int inputToRemove = inputCommand.Length;
                    // Example: for input "echo a;he" the last segment is "he", 2 characters are
                    // removed, and the kept prefix is "echo a;". With no ';' the whole input is
                    // the segment and the prefix is empty.
                    string inputExludingCommand = input.Remove(input.Length - inputToRemove, inputToRemove);

                    // The full list of commands to auto complete from
                    List<string> commmands = commandLine.Commands;
                    List<string> candidates = new List<string>();

                    for (int commandIndex = 0; commandIndex < commmands.Count; commandIndex++)
                    {
                        // This is a case-sensitive prefix match over every command the command
                        // line reports.
                        if (commmands[commandIndex].StartsWith(inputCommand))
                        {
                            candidates.Add(commmands[commandIndex]);
                        }
                    }

                    // With exactly one match, the typed segment is replaced by the full command
                    // name and the prefix before it is kept.
                    if (candidates.Count == 1)
                    {
                        snapToEnd = true;
                        input = inputExludingCommand + candidates[0];
                        autoComplete = false;

                        current.Use();
                    }
                    else if (candidates.Count > 1)
                    {
                        // The loop extends the shared prefix of all candidates. Example:
                        // candidates "help" and "hello" with "he" typed: index 2 matches 'l',
                        // index 3 has 'p' against 'l', so it stops at 3 and the segment becomes
                        // "hel". It also stops when any candidate is shorter than the index.
                        int charIndex = inputCommand.Length;
                        for (; charIndex < candidates[0].Length; charIndex++)
                        {
                            // Found first mismatch/divergence in the strings?
                            bool charMismatch = false;
                            for (int candidateIndex = 1; candidateIndex < candidates.Count; candidateIndex++)
                            {
                                if (charIndex >= candidates[candidateIndex].Length || candidates[0][charIndex] != candidates[candidateIndex][charIndex])
                                {
                                    charMismatch = true;
                                    break;
                                }
                            }

                            if (charMismatch)
                            {
                                break;
                            }
                        }

                        // charIndex equals the typed length when the candidates share nothing
                        // beyond what was typed, so the input is left unchanged.
                        if (charIndex > inputCommand.Length)
                        {
                            // We'd completed part of the command
                            snapToEnd = true;
                            input = inputExludingCommand + candidates[0].Substring(0, charIndex);
                            autoComplete = false;

                            current.Use();
                        }
                        else if (autoComplete)
                        {
                            StringBuilder hintList = new StringBuilder();

                            for (charIndex = 0; charIndex < candidates.Count; charIndex++)
                            {
                                hintList.Append(candidates[charIndex] + "   ");
                            }
                        }
                        else
                        {
                            // The first Tab that cannot extend the text only sets autoComplete.
                            // Typing, completing or executing clears it again.
                            autoComplete = true;
                        }
                    }
                }
                else if (current.keyCode == KeyCode.Escape)
                {
                    // Escape clears the text and moves the history cursor past the newest entry,
                    // like executing does.
                    historyIndex = commandLine.History.Count;
                    input = string.Empty;
                }
                else if (commandLine.History.Count > 0)
                {
                    List<string> history = commandLine.History;

                    if (Event.current.keyCode == KeyCode.UpArrow)
                    {
                        // Clamping keeps the index in 0 to Count-1. With 3 entries an index of 3
                        // becomes 2, and repeated Up presses at 0 stay on the oldest entry.
                        historyIndex = Mathf.Clamp(historyIndex - 1, 0, history.Count - 1);
                        snapToEnd = true;
                        input = history[historyIndex];
                        autoComplete = false;

                        current.Use();
                    }
                    else if (Event.current.keyCode == KeyCode.DownArrow)
                    {
                        // Down may reach Count, one past the newest entry; there the input is
                        // cleared so the user gets an empty line. With 3 entries, index 2 becomes
                        // 3 and shows empty text.
                        historyIndex = Mathf.Clamp(historyIndex + 1, 0, history.Count);

                        if (historyIndex >= history.Count)
                        {
                            historyIndex = history.Count;
                            input = string.Empty;
                        }
                        else
                        {
                            snapToEnd = true;
                            input = history[historyIndex];
                            autoComplete = false;
                        }

                        current.Use();
                    }
                }
            }

            GUI.color = Color.white;
            string result = string.Empty;
            GUILayout.BeginHorizontal();

            #region TextField for Command Input

            GUI.SetNextControlName(kTextFieldName);
            // Comparing the field's result to input detects typing in this event, and any edit
            // cancels a pending autoComplete.
            result = GUILayout.TextField(input, GUILayout.Height(50));
            if (!result.Equals(input))
            {
                autoComplete = false;
            }

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (GUILayout.Button("[EXECUTE]", GUILayout.Width(150), GUILayout.Height(50)))
                {
                    historyIndex = commandLine.History.Count + 1;
                    commandLine.Execute(input);
                    input = string.Empty;
                    autoComplete = false;
                }
            }

            #endregion
            GUILayout.EndHorizontal();
            // The caret is moved only during Repaint. GetStateObject with keyboardControl fetches
            // the TextEditor of the focused control, so it reaches the command field only while
            // that field has keyboard focus.
            if (current.type == EventType.Repaint)
            {
                if (snapToEnd)
                {
                    TextEditor lastTextEditor = (TextEditor)GUIUtility.GetStateObject(typeof(TextEditor), GUIUtility.keyboardControl);
                    lastTextEditor.selectIndex = input.Length + 1;
                    lastTextEditor.cursorIndex = lastTextEditor.selectIndex; ;
                    lastTextEditor.SelectNone();
                }
            }

            // When a key branch replaced input, the TextField was drawn with the new text, so
            // result carries it back to the caller.
            return result;
        }
    }
}
