// Stand-in for YuanFeiSoftware.YuanFeiXPControls.DNetMenu, a component that gives the form's
// menus an XP look (Form预约, Form预订, Form商品折扣设置). It
// keeps the colours, the menu icons and the side-bar settings the forms give it; the menus stay
// plain WinForms menus and work as before. It stays hidden: the forms place it as a 32x32 box
// over their other controls, and it has nothing of its own to show.
namespace YuanFeiSoftware.YuanFeiXPControls
{
	public class DNetMenu : System.Windows.Forms.Control
	{
		private System.Drawing.Color checkBorderColor;
		private System.Drawing.Color checkBoxColor;
		private System.Drawing.Color gradientColorOne;
		private System.Drawing.Color gradientColorTwo;
		private System.Drawing.Color menuBorderColor;
		private System.Drawing.Color selectionColor;
		private System.Drawing.Color selectionBorderColor;
		private System.Drawing.Color stripeColor;
		private System.Drawing.Color topMenuBackColor;
		private System.Drawing.Color topMenuHotBorder;
		private System.Drawing.Color topMenuHotColor;
		private System.Drawing.Color topMenuSelectedColor;
		private bool useGradient = true;
		private bool topMenuUseGradient = true;
		private System.Collections.Hashtable menuIcons = new System.Collections.Hashtable();
		private System.Collections.Hashtable sideBarTexts = new System.Collections.Hashtable();
		private System.Collections.Hashtable sideBarForeColors = new System.Collections.Hashtable();
		private System.Collections.Hashtable sideBarGradientColorOnes = new System.Collections.Hashtable();
		private System.Collections.Hashtable sideBarGradientColorTwos = new System.Collections.Hashtable();

		public DNetMenu()
		{
			this.Visible = false;
		}

		public System.Drawing.Color CheckBorderColor
		{
			get { return this.checkBorderColor; }
			set { this.checkBorderColor = value; }
		}

		public System.Drawing.Color CheckBoxColor
		{
			get { return this.checkBoxColor; }
			set { this.checkBoxColor = value; }
		}

		public System.Drawing.Color GradientColorOne
		{
			get { return this.gradientColorOne; }
			set { this.gradientColorOne = value; }
		}

		public System.Drawing.Color GradientColorTwo
		{
			get { return this.gradientColorTwo; }
			set { this.gradientColorTwo = value; }
		}

		public System.Drawing.Color MenuBorderColor
		{
			get { return this.menuBorderColor; }
			set { this.menuBorderColor = value; }
		}

		public System.Drawing.Color SelectionColor
		{
			get { return this.selectionColor; }
			set { this.selectionColor = value; }
		}

		public System.Drawing.Color SelectionBorderColor
		{
			get { return this.selectionBorderColor; }
			set { this.selectionBorderColor = value; }
		}

		public System.Drawing.Color StripeColor
		{
			get { return this.stripeColor; }
			set { this.stripeColor = value; }
		}

		public System.Drawing.Color TopMenuBackColor
		{
			get { return this.topMenuBackColor; }
			set { this.topMenuBackColor = value; }
		}

		public System.Drawing.Color TopMenuHotBorder
		{
			get { return this.topMenuHotBorder; }
			set { this.topMenuHotBorder = value; }
		}

		public System.Drawing.Color TopMenuHotColor
		{
			get { return this.topMenuHotColor; }
			set { this.topMenuHotColor = value; }
		}

		public System.Drawing.Color TopMenuSelectedColor
		{
			get { return this.topMenuSelectedColor; }
			set { this.topMenuSelectedColor = value; }
		}

		public bool UseGradient
		{
			get { return this.useGradient; }
			set { this.useGradient = value; }
		}

		public bool TopMenuUseGradient
		{
			get { return this.topMenuUseGradient; }
			set { this.topMenuUseGradient = value; }
		}

		public void SetMenuIcon(System.Windows.Forms.MenuItem menuItem, System.Drawing.Icon icon)
		{
			this.menuIcons[menuItem] = icon;
		}

		public void SetSideBarText(System.Windows.Forms.MenuItem menuItem, string text)
		{
			this.sideBarTexts[menuItem] = text;
		}

		public void SetSideBarForeColor(System.Windows.Forms.MenuItem menuItem, System.Drawing.Color color)
		{
			this.sideBarForeColors[menuItem] = color;
		}

		public void SetSideBarGradientColorOne(System.Windows.Forms.MenuItem menuItem, System.Drawing.Color color)
		{
			this.sideBarGradientColorOnes[menuItem] = color;
		}

		public void SetSideBarGradientColorTwo(System.Windows.Forms.MenuItem menuItem, System.Drawing.Color color)
		{
			this.sideBarGradientColorTwos[menuItem] = color;
		}
	}
}
