/*
 * Unity component that keeps a list of string tags with Add, Remove and Has checks, plus a
 * debugger summary of the object name and its tags.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics;
using UnityEngine;

[DebuggerDisplay("{DebuggerDisplay}")]
public class Tags : MonoBehaviour
{
	#region Member Variables
	
	private List<string> _tagList = new List<string>();
	#endregion

	#region Methods
	
	public void Add(string sTag)
	{
		// Add skips a tag that is already present, though the TagList setter can still supply
		// duplicates.
		if (_tagList.Contains(sTag))
		{
			return;
		}
		_tagList.Add(sTag);
	}
	
	public void Remove(string sTag)
	{
		_tagList.Remove(sTag);
	}
	
	public bool Has(string sTag)
	{
		return _tagList.Contains(sTag);
	}

	#endregion
	#region Properties
	
	public List<string> TagList
	{
		get
		{
			return _tagList;
		}
		set
		{
			_tagList = value;
		}
	}
	#endregion

	#region Debug
	
	public string DebuggerDisplay
	{
		get
		{
			// Doubled braces print literally, giving for example "Goblin; Tags={a, b}".
			return string.Format("{0}; Tags={{{1}}}", this.name, string.Join(", ", (new System.Collections.Generic.List<System.String> (_tagList)).ToArray ()));
		}
	}
	
	#endregion
}
