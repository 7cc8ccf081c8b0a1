// Stand-in for TD.SandBar (the SandBar toolbar library): the ToolBar, its ButtonItems and the
// ButtonClick event that Form预约 and Form预订 use. The toolbar draws its
// buttons (icon and text, a separator before each item that begins a group) and raises
// ButtonClick with the button that was clicked.
namespace TD.SandBar
{
	public abstract class ToolbarItemBase : System.ComponentModel.Component
	{
		internal ToolBar toolBar;
		private string text = "";
		private bool beginGroup;

		public string Text
		{
			get { return this.text; }
			set { this.text = value; this.Changed(); }
		}

		public bool BeginGroup
		{
			get { return this.beginGroup; }
			set { this.beginGroup = value; this.Changed(); }
		}

		protected void Changed()
		{
			if (this.toolBar != null)
				this.toolBar.Invalidate();
		}
	}

	public class ButtonItem : ToolbarItemBase
	{
		private System.Drawing.Icon icon;

		public System.Drawing.Icon Icon
		{
			get { return this.icon; }
			set { this.icon = value; this.Changed(); }
		}
	}

	public class ToolBarItemEventArgs : System.EventArgs
	{
		private ToolbarItemBase item;

		public ToolBarItemEventArgs(ToolbarItemBase item)
		{
			this.item = item;
		}

		public ToolbarItemBase Item
		{
			get { return this.item; }
		}
	}

	public class ToolbarItemBaseCollection : System.Collections.CollectionBase
	{
		private ToolBar toolBar;

		internal ToolbarItemBaseCollection(ToolBar toolBar)
		{
			this.toolBar = toolBar;
		}

		public ToolbarItemBase this[int index]
		{
			get { return (ToolbarItemBase)this.List[index]; }
		}

		public void AddRange(ToolbarItemBase[] items)
		{
			foreach (ToolbarItemBase item in items)
			{
				item.toolBar = this.toolBar;
				this.List.Add(item);
			}
			this.toolBar.Invalidate();
		}
	}

	public class ToolBar : System.Windows.Forms.Control
	{
		public delegate void ButtonClickEventHandler(object sender, ToolBarItemEventArgs e);

		public event ButtonClickEventHandler ButtonClick;

		private const int IconSize = 16;
		private const int ItemPadding = 4;
		private const int SeparatorWidth = 8;
		private ToolbarItemBaseCollection buttons;
		private System.Guid guid;
		private ToolbarItemBase hotItem;

		public ToolBar()
		{
			this.buttons = new ToolbarItemBaseCollection(this);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.UserPaint, true);
		}

		public ToolbarItemBaseCollection Buttons
		{
			get { return this.buttons; }
		}

		public System.Guid Guid
		{
			get { return this.guid; }
			set { this.guid = value; }
		}

		/// <summary>
		/// Where each button sits: left to right, as wide as its icon and text, with room for a
		/// separator before each button that begins a group.
		/// </summary>
		private System.Drawing.Rectangle[] ItemBounds(System.Drawing.Graphics g)
		{
			System.Drawing.Rectangle[] bounds = new System.Drawing.Rectangle[this.buttons.Count];
			int x = 2;
			for (int i = 0; i < this.buttons.Count; i++)
			{
				ToolbarItemBase item = this.buttons[i];
				if (item.BeginGroup && i > 0)
					x += SeparatorWidth;
				int width = ItemPadding + IconSize + ItemPadding + (int)System.Math.Ceiling(g.MeasureString(item.Text, this.Font).Width) + ItemPadding;
				bounds[i] = new System.Drawing.Rectangle(x, 1, width, this.ClientSize.Height - 2);
				x += width;
			}
			return bounds;
		}

		private ToolbarItemBase ItemAt(System.Drawing.Point point)
		{
			using (System.Drawing.Graphics g = this.CreateGraphics())
			{
				System.Drawing.Rectangle[] bounds = this.ItemBounds(g);
				for (int i = 0; i < bounds.Length; i++)
					if (bounds[i].Contains(point))
						return this.buttons[i];
			}
			return null;
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			g.Clear(this.BackColor);
			System.Drawing.Rectangle[] bounds = this.ItemBounds(g);
			for (int i = 0; i < bounds.Length; i++)
			{
				ToolbarItemBase item = this.buttons[i];
				System.Drawing.Rectangle r = bounds[i];
				if (item.BeginGroup && i > 0)
				{
					int sx = r.Left - SeparatorWidth / 2;
					g.DrawLine(System.Drawing.SystemPens.ControlDark, sx, r.Top + 2, sx, r.Bottom - 3);
					g.DrawLine(System.Drawing.SystemPens.ControlLightLight, sx + 1, r.Top + 2, sx + 1, r.Bottom - 3);
				}
				if (item == this.hotItem)
				{
					g.FillRectangle(System.Drawing.SystemBrushes.ControlLight, r);
					g.DrawRectangle(System.Drawing.SystemPens.Highlight, r.X, r.Y, r.Width - 1, r.Height - 1);
				}
				ButtonItem button = item as ButtonItem;
				if (button != null && button.Icon != null)
					g.DrawIcon(button.Icon, new System.Drawing.Rectangle(r.Left + ItemPadding, r.Top + (r.Height - IconSize) / 2, IconSize, IconSize));
				System.Drawing.RectangleF textBounds = new System.Drawing.RectangleF(r.Left + ItemPadding + IconSize + ItemPadding, r.Top, r.Width - IconSize - 2 * ItemPadding, r.Height);
				using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
				{
					format.LineAlignment = System.Drawing.StringAlignment.Center;
					using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(this.ForeColor))
						g.DrawString(item.Text, this.Font, brush, textBounds, format);
				}
			}
			base.OnPaint(e);
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			ToolbarItemBase item = this.ItemAt(e.Location);
			if (item != this.hotItem)
			{
				this.hotItem = item;
				this.Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			this.hotItem = null;
			this.Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			ToolbarItemBase item = this.ItemAt(e.Location);
			if (e.Button == System.Windows.Forms.MouseButtons.Left && item != null)
				this.OnButtonClick(new ToolBarItemEventArgs(item));
		}

		protected virtual void OnButtonClick(ToolBarItemEventArgs e)
		{
			if (this.ButtonClick != null)
				this.ButtonClick(this, e);
		}
	}
}
