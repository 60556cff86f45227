// DOM of the stand-in browser engine (see WebBrowser.cs): each page's markup is parsed as XML and
// wrapped in the Mono.WebBrowser.DOM interfaces that System.Windows.Forms.HtmlDocument and
// HtmlElement call. Members that nothing calls are not supported.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	/// <summary>
	/// The INode members that neither elements nor documents need.
	/// </summary>
	public abstract class Node : INode
	{
		/// <summary>
		/// Every member that calls this throws NotSupportedException in this stub, where a real
		/// engine returns a value or does the work.
		/// </summary>
		protected static NotSupportedException Unsupported()
		{
			return WebBrowser.Unsupported();
		}

		/// <summary>
		/// Adding and removing a handler does nothing, so no DOM event handler is ever called. A
		/// real engine raises these events on user input.
		/// </summary>
		event NodeEventHandler INode.Click { add { } remove { } }
		event NodeEventHandler INode.DoubleClick { add { } remove { } }
		event NodeEventHandler INode.KeyDown { add { } remove { } }
		event NodeEventHandler INode.KeyPress { add { } remove { } }
		event NodeEventHandler INode.KeyUp { add { } remove { } }
		event NodeEventHandler INode.MouseDown { add { } remove { } }
		event NodeEventHandler INode.MouseEnter { add { } remove { } }
		event NodeEventHandler INode.MouseLeave { add { } remove { } }
		event NodeEventHandler INode.MouseMove { add { } remove { } }
		event NodeEventHandler INode.MouseOver { add { } remove { } }
		event NodeEventHandler INode.MouseUp { add { } remove { } }
		event NodeEventHandler INode.OnFocus { add { } remove { } }
		event NodeEventHandler INode.OnBlur { add { } remove { } }
		IAttributeCollection INode.Attributes { get { throw Unsupported(); } }
		INodeList INode.ChildNodes { get { throw Unsupported(); } }
		INode INode.FirstChild { get { throw Unsupported(); } }
		INode INode.LastChild { get { throw Unsupported(); } }
		string INode.LocalName { get { throw Unsupported(); } }
		INode INode.Next { get { throw Unsupported(); } }
		IDocument INode.Owner { get { throw Unsupported(); } }
		INode INode.Parent { get { throw Unsupported(); } }
		INode INode.Previous { get { throw Unsupported(); } }
		NodeType INode.Type { get { throw Unsupported(); } }
		string INode.Value { get { throw Unsupported(); } set { throw Unsupported(); } }
		System.IntPtr INode.AccessibleObject { get { throw Unsupported(); } }
		INode INode.InsertBefore(INode newChild, INode refChild) { throw Unsupported(); }
		INode INode.ReplaceChild(INode newChild, INode oldChild) { throw Unsupported(); }
		INode INode.RemoveChild(INode child) { throw Unsupported(); }
		INode INode.AppendChild(INode child) { throw Unsupported(); }
		void INode.FireEvent(string eventName) { throw Unsupported(); }
		void INode.AttachEventHandler(string eventName, System.EventHandler handler) { throw Unsupported(); }
		void INode.DetachEventHandler(string eventName, System.EventHandler handler) { throw Unsupported(); }
		void INode.AttachEventHandler(string eventName, System.Delegate handler) { throw Unsupported(); }
		void INode.DetachEventHandler(string eventName, System.Delegate handler) { throw Unsupported(); }
	}

	public class Document : Node, IDocument
	{
		readonly WebBrowser browser;
		readonly Element root;
		Element scope;

		internal Document(WebBrowser browser, string url, string markup)
		{
			this.browser = browser;
			Url = url;
			XElement top;
			try {
				// Markup that is not well-formed XML leaves an empty html element. A real browser
				// engine parses malformed HTML leniently and builds a full DOM from it.
				top = XDocument.Parse(markup).Root;
			} catch (System.Xml.XmlException) {
				top = new XElement("html");
			}
			root = new Element(this, top);
		}

		public string Url { get; private set; }

		IElement IDocument.DocumentElement { get { return root; } }

		IElement IDocument.GetElementById(string id)
		{
			// XElement.Descendants leaves out the root itself, so an id on the html element is
			// never found, unlike a browser's getElementById.
			return root.Descendants().FirstOrDefault(element => element.GetAttribute("id") == id);
		}

		/// <summary>
		/// HtmlElement.InvokeMember calls the script "eval ('name()');" on its element's Owner,
		/// which is this document scoped to that element.
		/// </summary>
		string IDocument.InvokeScript(string script)
		{
			// Only a script of the exact form eval ('name()'); is acted on, and the result is
			// always null. A real engine runs any JavaScript and returns its result.
			var call = Regex.Match(script, @"^eval \('(\w+)\(\)'\);$");
			if (call.Success) Run(scope ?? root, call.Groups[1].Value + "()");
			return null;
		}

		internal Document For(Element element)
		{
			var scoped = (Document)MemberwiseClone();
			scoped.scope = element;
			return scoped;
		}

		/// <summary>
		/// The scripts that pages and callers use: "submit()" on a form and "this.form.submit()"
		/// in a field's event attribute.
		/// </summary>
		internal void Run(Element self, string script)
		{
			// Only submit() on a form, or form.submit() from a field, does anything here. A real
			// engine runs any script in the attribute.
			var call = Regex.Match(script ?? "", @"^\s*(?:this\.)?(form\.)?submit\(\)\s*;?\s*$");
			var form = call.Groups[1].Success ? self.Ancestors().FirstOrDefault(element => element.TagName == "FORM") : self;
			if (call.Success && form != null && form.TagName == "FORM") Submit(form);
		}

		/// <summary>
		/// Sends the form's fields as a browser does: named inputs (checked boxes only, no
		/// buttons), each select's selected option and each text area's text.
		/// </summary>
		void Submit(Element form)
		{
			var fields = new List<string>();
			foreach (var field in form.Descendants()) {
				string name = field.GetAttribute("name"), type = field.GetAttribute("type").ToLowerInvariant(), value;
				if (name == "") continue;
				switch (field.TagName) {
					case "INPUT":
						if (new[] { "submit", "button", "reset", "image" }.Contains(type)) continue;
						if ((type == "checkbox" || type == "radio") && !field.HasAttribute("checked")) continue;
						value = field.HasAttribute("value") ? field.GetAttribute("value") : (type == "checkbox" ? "on" : "");
						break;
					case "SELECT":
						// Only one option is sent per select. A browser sends every selected
						// option of a multiple select.
						var options = field.Descendants().Where(option => option.TagName == "OPTION").ToList();
						var chosen = options.FirstOrDefault(option => option.HasAttribute("selected")) ?? options.FirstOrDefault();
						if (chosen == null) continue;
						value = chosen.HasAttribute("value") ? chosen.GetAttribute("value") : chosen.Text;
						break;
					case "TEXTAREA":
						value = field.Text;
						break;
					default:
						continue;
				}
				fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value));
			}
			string data = string.Join("&", fields), target = new Uri(new Uri(Url), form.GetAttribute("action")).ToString();
			if (form.GetAttribute("method").ToLowerInvariant() == "post")
				browser.Start(target, Encoding.UTF8.GetBytes(data), false);
			else
				browser.Start(target.Split('?')[0] + "?" + data, null, false);
		}

		#region Not supported

		event System.EventHandler IDocument.LoadStopped { add { } remove { } }
		IElement IDocument.Active { get { throw Unsupported(); } }
		string IDocument.ActiveLinkColor { get { throw Unsupported(); } set { throw Unsupported(); } }
		IElementCollection IDocument.Anchors { get { throw Unsupported(); } }
		IElementCollection IDocument.Applets { get { throw Unsupported(); } }
		string IDocument.Background { get { throw Unsupported(); } set { throw Unsupported(); } }
		string IDocument.BackColor { get { throw Unsupported(); } set { throw Unsupported(); } }
		IElement IDocument.Body { get { throw Unsupported(); } }
		string IDocument.Charset { get { throw Unsupported(); } set { throw Unsupported(); } }
		string IDocument.Cookie { get { throw Unsupported(); } set { throw Unsupported(); } }
		IDocumentType IDocument.DocType { get { throw Unsupported(); } }
		string IDocument.Domain { get { throw Unsupported(); } }
		string IDocument.ForeColor { get { throw Unsupported(); } set { throw Unsupported(); } }
		IElementCollection IDocument.Forms { get { throw Unsupported(); } }
		IElementCollection IDocument.Images { get { throw Unsupported(); } }
		IDOMImplementation IDocument.Implementation { get { throw Unsupported(); } }
		string IDocument.LinkColor { get { throw Unsupported(); } set { throw Unsupported(); } }
		IElementCollection IDocument.Links { get { throw Unsupported(); } }
		IStylesheetList IDocument.Stylesheets { get { throw Unsupported(); } }
		string IDocument.Title { get { throw Unsupported(); } set { throw Unsupported(); } }
		string IDocument.VisitedLinkColor { get { throw Unsupported(); } set { throw Unsupported(); } }
		IWindow IDocument.Window { get { throw Unsupported(); } }
		IAttribute IDocument.CreateAttribute(string name) { throw Unsupported(); }
		IElement IDocument.CreateElement(string tagName) { throw Unsupported(); }
		IElement IDocument.GetElement(int x, int y) { throw Unsupported(); }
		IElementCollection IDocument.GetElementsByTagName(string id) { throw Unsupported(); }
		void IDocument.Write(string text) { throw Unsupported(); }

		#endregion
	}

	public class Element : Node, IElement, INode
	{
		readonly Document document;
		readonly XElement node;

		internal Element(Document document, XElement node)
		{
			this.document = document;
			this.node = node;
		}

		public string TagName { get { return node.Name.LocalName.ToUpperInvariant(); } }

		public string Text { get { return node.Value; } }

		public bool HasAttribute(string name)
		{
			return Attribute(name) != null;
		}

		/// <summary>
		/// An absent attribute reads as an empty string.
		/// </summary>
		public string GetAttribute(string name)
		{
			var attribute = Attribute(name);
			return attribute == null ? "" : attribute.Value;
		}

		/// <summary>
		/// As a browser's properties: "value" of a text area is its text, "SelectedIndex" of a
		/// select chooses that option; any other name sets the attribute.
		/// </summary>
		public void SetAttribute(string name, string value)
		{
			if (TagName == "TEXTAREA" && name.ToLowerInvariant() == "value") {
				node.Value = value;
			} else if (TagName == "SELECT" && name.ToLowerInvariant() == "selectedindex") {
				var options = node.Descendants().Where(option => option.Name.LocalName.ToLowerInvariant() == "option").ToList();
				options.ForEach(option => option.SetAttributeValue("selected", null));
				options[int.Parse(value)].SetAttributeValue("selected", "selected");
			} else {
				var attribute = Attribute(name);
				if (attribute != null) attribute.Value = value; else node.SetAttributeValue(name.ToLowerInvariant(), value);
			}
		}

		public IEnumerable<Element> Descendants()
		{
			return node.Descendants().Select(element => new Element(document, element));
		}

		public IEnumerable<Element> Ancestors()
		{
			return node.Ancestors().Select(element => new Element(document, element));
		}

		XAttribute Attribute(string name)
		{
			return node.Attributes().FirstOrDefault(attribute => string.Equals(attribute.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
		}

		public override bool Equals(object obj)
		{
			var other = obj as Element;
			return other != null && other.node == node;
		}

		public override int GetHashCode()
		{
			return node.GetHashCode();
		}

		IElementCollection IElement.Children { get { return new ElementCollection(node.Elements().Select(element => new Element(document, element))); } }
		IElementCollection IElement.All { get { return new ElementCollection(Descendants()); } }
		string IElement.InnerText { get { return Text; } set { node.Value = value; } }
		string IElement.OuterText { get { return Text; } set { throw Unsupported(); } }
		IDocument INode.Owner { get { return document.For(this); } }
		INode INode.Parent { get { return node.Parent == null ? null : new Element(document, node.Parent); } }

		/// <summary>
		/// Runs what the element's attribute for the event says, such as onchange="this.form.submit()".
		/// </summary>
		void INode.FireEvent(string eventName)
		{
			// The attribute's text runs as a script, with no event object and no listeners. A real
			// engine dispatches a DOM event.
			document.Run(this, GetAttribute(eventName));
		}

		#region Not supported

		int IElement.ClientWidth { get { throw Unsupported(); } }
		int IElement.ClientHeight { get { throw Unsupported(); } }
		int IElement.ScrollHeight { get { throw Unsupported(); } }
		int IElement.ScrollWidth { get { throw Unsupported(); } }
		int IElement.ScrollLeft { get { throw Unsupported(); } set { throw Unsupported(); } }
		int IElement.ScrollTop { get { throw Unsupported(); } set { throw Unsupported(); } }
		int IElement.OffsetHeight { get { throw Unsupported(); } }
		int IElement.OffsetWidth { get { throw Unsupported(); } }
		int IElement.OffsetLeft { get { throw Unsupported(); } }
		int IElement.OffsetTop { get { throw Unsupported(); } }
		IElement IElement.OffsetParent { get { throw Unsupported(); } }
		string IElement.InnerHTML { get { throw Unsupported(); } set { throw Unsupported(); } }
		string IElement.OuterHTML { get { throw Unsupported(); } set { throw Unsupported(); } }
		string IElement.Style { get { throw Unsupported(); } set { throw Unsupported(); } }
		int IElement.TabIndex { get { throw Unsupported(); } set { throw Unsupported(); } }
		bool IElement.Disabled { get { throw Unsupported(); } set { throw Unsupported(); } }
		System.IO.Stream IElement.ContentStream { get { throw Unsupported(); } }
		IElement IElement.AppendChild(IElement child) { throw Unsupported(); }
		void IElement.Blur() { throw Unsupported(); }
		void IElement.Focus() { throw Unsupported(); }
		IElementCollection IElement.GetElementsByTagName(string id) { throw Unsupported(); }
		void IElement.ScrollIntoView(bool alignWithTop) { throw Unsupported(); }

		#endregion
	}

	public class ElementCollection : ArrayList, IElementCollection
	{
		internal ElementCollection(IEnumerable<Element> elements)
		{
			AddRange(elements.ToList());
		}

		IElement IElementCollection.this[int index] { get { return (IElement)this[index]; } set { this[index] = value; } }
		INode INodeList.this[int index] { get { return (INode)this[index]; } set { this[index] = value; } }
	}
}
