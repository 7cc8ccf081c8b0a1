// Stands in for what the .NET Framework's ControlBindingsCollection.Clear() does to the bindings it removes: they
// are detached from the control. Mono's Clear() only empties the list; the removed Binding stays hooked to the
// control's Validating and to the currency manager's PositionChanged. A form that clears a text box's binding to
// type a new record (增加/修改) would then still write what is typed into the row shown before, and have it
// written over on a move. Install() (called from Main) looks at each form once it is open and, before a control's
// bindings are cleared, sets them to update neither way.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 会员管理系统
{
	public static class MonoBindings
	{
		static readonly ConditionalWeakTable<Control, object> seen = new ConditionalWeakTable<Control, object>();

		public static void Install()
		{
			Application.Idle += delegate
			{
				foreach (Form f in Application.OpenForms)
					Watch(f);
			};
		}

		static void Watch(Control c)
		{
			object o;
			if (seen.TryGetValue(c, out o))
				return;
			seen.Add(c, null);
			c.DataBindings.CollectionChanging += Clearing;
			foreach (Control child in c.Controls)
				Watch(child);
		}

		static void Clearing(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action != CollectionChangeAction.Refresh)
				return;
			foreach (Binding b in (BindingsCollection)sender)
			{
				b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				b.ControlUpdateMode = ControlUpdateMode.Never;
			}
		}
	}
}
