/*
 * Target that formats itself as a string by using a map of string keys to string values.
 */
using System.Collections.Generic; 
using System.Collections;

namespace Lorrorio.Unity.PresentationManager
{
	public interface ITarget
	{
		string ToString(IDictionary<string, string> map);
	}
}
