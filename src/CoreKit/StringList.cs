using System.Collections.Generic;

namespace TELTATRO.CoreKit
{
	/// <summary>
	/// A list of strings, such as the languages a string lookup tries in turn.
	/// </summary>
	public class StringList : List<string>
	{
	}
}
