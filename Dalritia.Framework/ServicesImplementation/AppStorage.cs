using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Dalritia.Framework.Services;

namespace Dalritia.Framework.ServicesImplementation
{
	/// <summary>
	/// Keeps every value serialized in one file under the user's application-data folder; the
	/// file is written on each SetValue and read when the storage is created.
	/// </summary>
	public class AppStorage : IAppStorage
	{
		private readonly Dictionary<string, byte[]> _values;

		public AppStorage()
		{
			FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName, "AppStorage.bin");
			_values = new Dictionary<string, byte[]>();
			if (File.Exists(FileName))
				using (var stream = File.OpenRead(FileName))
					_values = (Dictionary<string, byte[]>)new BinaryFormatter().Deserialize(stream);
		}

		public string FileName { get; private set; }

		/// <summary>
		/// Values are deserialized on each read, so every caller gets its own copy; a plug-in's
		/// type is found once its assembly is loaded.
		/// </summary>
		public T GetValue<T>(AppStorageKey key, T defaultValue)
		{
			byte[] data;
			if (!_values.TryGetValue(key.Id, out data))
				return defaultValue;
			using (var stream = new MemoryStream(data))
				return (T)new BinaryFormatter().Deserialize(stream);
		}

		public void SetValue<T>(AppStorageKey key, T value)
		{
			using (var stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, value);
				_values[key.Id] = stream.ToArray();
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FileName));
			using (var stream = File.Create(FileName))
				new BinaryFormatter().Serialize(stream, _values);
		}
	}
}
