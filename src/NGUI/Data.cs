using System.Collections.Generic;

namespace NGUI
{
	/// <summary>
	/// A view model the UI binds to; its bindings are told when it changes.
	/// </summary>
	public class Data
	{
	}
}
