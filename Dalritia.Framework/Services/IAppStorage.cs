using Dalritia.Core.Services;

namespace Dalritia.Framework.Services
{
	/// <summary>
	/// Keeps application values under fixed keys, also across restarts.
	/// </summary>
	public interface IAppStorage : ICoreService
	{
		/// <summary>
		/// The value stored under the key, or defaultValue when nothing is stored there.
		/// </summary>
		T GetValue<T>(AppStorageKey key, T defaultValue);

		void SetValue<T>(AppStorageKey key, T value);
	}
}
