using System;

namespace ZalvaFen
{
	/// <summary>
	/// The prefab path of a view class's UI.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class NGUIRepathAttribute : Attribute
	{
		public string Path;

		public NGUIRepathAttribute(string path)
		{
			this.Path = path;
		}
	}
}
