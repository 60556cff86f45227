using System;

namespace Dalritia.Framework.Services
{
	/// <summary>
	/// Identifies one stored value; keys built from the same id address the same value.
	/// </summary>
	[Serializable]
	public class AppStorageKey
	{
		public AppStorageKey(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
	}
}
