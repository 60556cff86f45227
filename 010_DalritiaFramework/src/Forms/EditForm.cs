using System.Collections.Generic;
using System.Collections;
using Dalritia.Core;

namespace Dalritia.Framework.Forms
{
	public partial class EditForm : OkCancelForm, IFactoryDelete, IFactoryEdit, IFactoryNew
	{
		/// <summary>
		/// Only this constructor builds the designer controls and khRoot.
		/// </summary>
		public EditForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Does not call InitializeComponent, so khRoot is null when built this way.
		/// </summary>
		public EditForm(IDictionary extendedProperties): base(extendedProperties)
		{
		}
	}
}
