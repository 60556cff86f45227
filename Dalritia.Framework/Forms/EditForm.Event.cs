/*
 * Runs a modal edit dialog for one object, used as the factory for creating and editing it. New
 * objects come from AddingNew handlers, while existing objects are edited in place. Before
 * editing, the object is binary-serialized into a memory stream. If the dialog ends without OK, a
 * copy rebuilt from that stream has its writable property values copied back. The shown value is
 * kept in khRoot as a one-element list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using Dalritia.Core;

namespace Dalritia.Framework.Forms
{
	partial class EditForm
	{
		#region EditForm Members
		public event AddingNewEventHandler AddingNew;
		protected virtual void OnAddingNew(AddingNewEventArgs e)
		{
			if (AddingNew != null)
				AddingNew(this, e);
			// If no handler sets NewObject, it stays null and the setter ignores it, so the
			// previous value remains.
			EditValue = e.NewObject;
		}
		#region IFactoryEdit Members

		void IFactoryDelete.Delete(object obj, IDictionary extendedProperties)
		{
		}

		void IFactoryEdit.Edit(object obj, IDictionary extendedProperties)
		{
			EditValue = obj;
			// Snapshot must come before ShowDialog so Recover has the state from before editing.
			Snapshot(obj);
			if (base.ShowDialog() != DialogResult.OK)
				Recover();
		}


		private void Recover()
		{
			if (_stream == null)
				throw new InvalidOperationException("Nothing to recover.");

			IFormatter formatter = new BinaryFormatter();
			object obj = formatter.Deserialize(_stream);
			_stream.Close();

			foreach (PropertyInfo pi in this.EditValue.GetType().GetProperties())
			{
				if (pi.CanWrite)
				{
					// Only writable public properties are restored, so read-only properties and
					// fields keep their edited values.
					pi.SetValue(this.EditValue, pi.GetValue(obj, null), null);
				}
			}

		}
		private Stream _stream;
		private void Snapshot(object obj)
		{
			_stream = new MemoryStream();
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(_stream, obj);
			_stream.Position = 0;
		}

		#endregion

		#region IFactoryNew Members

		bool IFactoryNew.New(out object obj, IDictionary extendedProperties)
		{
			OnAddingNew(new AddingNewEventArgs());
			if (base.ShowDialog() == DialogResult.OK)
			{
				obj = EditValue;
				return true;
			}
			obj = null;
			return false;
		} 
		#endregion

		public object EditValue
		{
			get { return this.khRoot.GetElement(); }
			// Null is ignored. Any value whose exact type differs from khRoot.Type throws,
			// including when Type is still null.
			private set { if (value != null) { if (this.khRoot.Type != value.GetType()) throw new InvalidOperationException(); this.khRoot.SetElement(new List<object>(new object[] { value })); } }
		}
		#endregion
	}
}
