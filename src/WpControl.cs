/*
 * A fixed-size tile for one wash point. It shows the main state as text and picture, the selected
 * program and, during a wash, a per-second countdown. The constructor registers the tile with its
 * WashPoint and builds a context menu: three submenus made from the MainState, SubStates and
 * SubStates2 enums, plus Settings. Before the menu opens, the popup handler ticks items from the
 * current state, and item clicks call setStatus. StartWashing starts a one-second timer that
 * counts the program time down and then sets WashingFinished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace EmuPSS
{
	public class WpControl : UserControl
	{
		private WashPoint wp;
		/// <summary>
		/// Seconds left of the current wash: set by StartWashing and decremented once per tick.
		/// </summary>
		private int washSecLeft;

		private System.ComponentModel.IContainer components;
		private Panel pnlStateInfo;
		private Label lblControlName;
		private Label lblState;
		private PictureBox picCarWash;
		private Label lblProgram;
		/// <summary>
		/// This is a Windows Forms timer, so Tick runs on the UI thread. Its 1000 ms interval is
		/// set in InitializeComponent.
		/// </summary>
		private Timer washTimer;
		/// <summary>
		/// The popup handler addresses the submenus by position 0, 1 and 2, so the order in which
		/// the constructor adds them matters.
		/// </summary>
		private ContextMenu ctxMenu = new ContextMenu();

		public WpControl(byte id, WashPoint wp, DomsServer doms)
		{
			InitializeComponent();

			this.wp = wp;
			lblControlName.Text = "WP " + id;

			this.wp.SetControl(this);

			// define main context menu
			MenuItem itm;
			int nIndex;

			itm = new MenuItem("Main State");
			foreach (MainState state in Enum.GetValues(typeof(MainState)))
			{
				nIndex = itm.MenuItems.Add(new MenuItem(state.ToString(), new EventHandler(ctxMain_Click)));
				itm.MenuItems[nIndex].RadioCheck = true;
				// The Tag holds the enum's numeric value, which the popup handler compares with
				// wp.MainState.
				itm.MenuItems[nIndex].Tag = (int)state;
			}
			ctxMenu.MenuItems.Add(itm);

			itm = new MenuItem("Sub States");
			string[] names = Enum.GetNames(typeof(SubStates));
			for (int state = 0; state < names.Length; state++)
			{
				nIndex = itm.MenuItems.Add(new MenuItem(names[state], new EventHandler(ctxSub_Click)));
				// The Tag here is the name's position, not its value: the click and popup code
				// treat position n as flag 1 << n, so the third name maps to 4.
				itm.MenuItems[nIndex].Tag = state;
			}
			ctxMenu.MenuItems.Add(itm);

			itm = new MenuItem("Sub States 2");
			names = Enum.GetNames(typeof(SubStates2));
			for (int state = 0; state < names.Length; state++)
			{
				nIndex = itm.MenuItems.Add(new MenuItem(names[state], new EventHandler(ctxSub2_Click)));
				itm.MenuItems[nIndex].Tag = state;
			}
			ctxMenu.MenuItems.Add(itm);

			ctxMenu.MenuItems.Add(new MenuItem("Settings...", new EventHandler(ctxSettings_Click)));

			ContextMenu = ctxMenu;
			ContextMenu.Popup += new EventHandler(wp_ContextMenu_Popup);

			// Called here so the tile shows the current state before the first change.
			UpdateStatus();
		}

		private void ctxSettings_Click(Object o, EventArgs e)
		{
			// DlgWp edits the programs in place: keep a copy to drop them on cancel
			WashProgram[] programs = JsonConvert.DeserializeObject<WashProgram[]>(JsonConvert.SerializeObject(wp.WashPrograms));

			using (DlgWp dlg = new DlgWp(wp))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// If setStatus reports false, UpdWashpoint is called instead.
					if (!wp.setStatus(dlg.MainStatus, dlg.SubStates, dlg.SubStates2, dlg.GuidanceIndicator))
						wp.UpdWashpoint();
				}
				else
				{
					// Every current program is removed, then the copies taken before the dialog
					// are added back.
					foreach (WashProgram program in wp.WashPrograms)
						wp.RemoveWashProgram(program);
					foreach (WashProgram program in programs)
						wp.AddWashProgram(program);
				}

				UpdateStatus();
			}
		}

		private void wp_ContextMenu_Popup(Object sender, EventArgs e)
		{
			foreach (MenuItem itm in ctxMenu.MenuItems[0].MenuItems)
				itm.Checked = ((int)itm.Tag == (int)wp.MainState);

			foreach (MenuItem itm in ctxMenu.MenuItems[1].MenuItems)
				itm.Checked = wp.SubStates.HasFlag((SubStates)(1 << (int)itm.Tag));

			foreach (MenuItem itm in ctxMenu.MenuItems[2].MenuItems)
				itm.Checked = wp.SubStates2.HasFlag((SubStates2)(1 << (int)itm.Tag));
		}

		private void ctxMain_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			wp.setStatus((MainState)((int)itm.Tag), wp.SubStates, wp.SubStates2, wp.GuidanceIndicator);
		}

		private void ctxSub_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			// XOR toggles one bit: flags 5 with Tag 1 gives 7, and clicking again gives 5.
			SubStates s = wp.SubStates ^ (SubStates)(1 << (int)itm.Tag);

			wp.setStatus(wp.MainState, s, wp.SubStates2, wp.GuidanceIndicator);
		}

		private void ctxSub2_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			SubStates2 s = wp.SubStates2 ^ (SubStates2)(1 << (int)itm.Tag);

			wp.setStatus(wp.MainState, wp.SubStates, s, wp.GuidanceIndicator);
		}

		// The POS started the wash: run the selected program's time
		public void StartWashing()
		{
			WashProgram program = wp.WashProgram;
			// With no program the count is 0. The first tick then takes it to -1 and ends the
			// wash. With TimeSec 3, ticks leave 2, 1 and then 0, and the third tick finishes.
			washSecLeft = (program != null) ? program.TimeSec : 0;

			// Washing is set before the timer starts, so the first tick sees it.
			wp.setStatus(MainState.Washing, wp.SubStates, wp.SubStates2, wp.GuidanceIndicator);
			washTimer.Start();
			UpdateStatus();
		}

		private void washTimer_Tick(object sender, EventArgs e)
		{
			// stopped by the POS: the time stands until it resumes
			if (wp.MainState == MainState.WashingStopped)
				return;

			// Any state other than Washing or WashingStopped, for example one set from the menu,
			// falls through and stops the timer.
			if (wp.MainState == MainState.Washing && --washSecLeft > 0)
			{
				UpdateStatus();
				return;
			}

			washTimer.Stop();
			// The state moves to WashingFinished only when the count ran out during Washing.
			if (wp.MainState == MainState.Washing)
				wp.setStatus(MainState.WashingFinished, wp.SubStates, wp.SubStates2, wp.GuidanceIndicator);
			UpdateStatus();
		}

		public void UpdateStatus()
		{
			lblState.Text = wp.MainState.ToString();

			switch (wp.MainState)
			{
				case MainState.Calling:
				case MainState.Authorized:
				case MainState.UnavailableAndCalling:
					picCarWash.Image = Properties.Resources.car_wash_calling;
					break;
				case MainState.Washing:
				case MainState.WashingStopped:
					picCarWash.Image = Properties.Resources.car_wash_washing;
					break;
				case MainState.WashingFinished:
					picCarWash.Image = Properties.Resources.car_wash_forward;
					break;
				default:
					picCarWash.Image = Properties.Resources.car_wash_no_car;
					break;
			}

			WashProgram program = wp.WashProgram;
			// While the countdown runs, the label reads the name and the seconds, for example
			// "Name 42 с". Otherwise it shows the name alone.
			if (washTimer.Enabled)
				lblProgram.Text = string.Format("{0} {1} с", (program != null) ? program.Name : "", washSecLeft);
			else
				lblProgram.Text = (program != null) ? program.Name : "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlStateInfo = new Panel();
			this.picCarWash = new PictureBox();
			this.lblProgram = new Label();
			this.lblState = new Label();
			this.lblControlName = new Label();
			this.washTimer = new Timer(this.components);
			this.pnlStateInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCarWash)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlStateInfo
			// 
			this.pnlStateInfo.Controls.Add(this.picCarWash);
			this.pnlStateInfo.Controls.Add(this.lblProgram);
			this.pnlStateInfo.Controls.Add(this.lblState);
			this.pnlStateInfo.Controls.Add(this.lblControlName);
			this.pnlStateInfo.Dock = DockStyle.Top;
			this.pnlStateInfo.Location = new Point(0, 0);
			this.pnlStateInfo.Name = "pnlStateInfo";
			this.pnlStateInfo.Size = new Size(130, 160);
			this.pnlStateInfo.TabIndex = 2;
			// 
			// picCarWash
			// 
			this.picCarWash.Image = Properties.Resources.car_wash_no_car;
			this.picCarWash.Location = new Point(0, 23);
			this.picCarWash.Name = "picCarWash";
			this.picCarWash.Size = new Size(127, 115);
			this.picCarWash.SizeMode = PictureBoxSizeMode.Zoom;
			this.picCarWash.TabIndex = 2;
			this.picCarWash.TabStop = false;
			// 
			// lblProgram
			// 
			this.lblProgram.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblProgram.ForeColor = Color.DimGray;
			this.lblProgram.Image = Properties.Resources.stopwatch;
			this.lblProgram.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblProgram.Location = new Point(2, 140);
			this.lblProgram.Name = "lblProgram";
			this.lblProgram.Padding = new Padding(18, 0, 0, 0);
			this.lblProgram.Size = new Size(125, 17);
			this.lblProgram.TabIndex = 3;
			this.lblProgram.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblState.ForeColor = Color.DimGray;
			this.lblState.Location = new Point(50, 2);
			this.lblState.Name = "lblState";
			this.lblState.Size = new Size(41, 13);
			this.lblState.TabIndex = 1;
			this.lblState.Text = "lblState";
			// 
			// lblControlName
			// 
			this.lblControlName.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
			this.lblControlName.Image = Properties.Resources.carwash;
			this.lblControlName.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblControlName.Location = new Point(2, 0);
			this.lblControlName.Name = "lblControlName";
			this.lblControlName.Size = new Size(42, 17);
			this.lblControlName.TabIndex = 0;
			this.lblControlName.Text = "WP";
			this.lblControlName.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// washTimer
			// 
			this.washTimer.Interval = 1000;
			this.washTimer.Tick += new EventHandler(this.washTimer_Tick);
			// 
			// WpControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.pnlStateInfo);
			this.MaximumSize = new Size(130, 160);
			this.MinimumSize = new Size(130, 160);
			this.Name = "WpControl";
			this.Size = new Size(130, 160);
			this.pnlStateInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCarWash)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
