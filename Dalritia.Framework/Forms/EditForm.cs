using System.Collections.Generic;
using System.Collections;
using Dalritia.Core;

namespace Dalritia.Framework.Forms
{
	public partial class EditForm : OkCancelForm, IFactoryDelete, IFactoryEdit, IFactoryNew
	{
		/// <summary>
		/// Both constructors build the designer controls and khRoot.
		/// </summary>
		public EditForm()
		{
			this.InitializeComponent();
		}
		public EditForm(IDictionary extendedProperties): base(extendedProperties)
		{
			this.InitializeComponent();
		}
	}
}
