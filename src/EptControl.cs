/*
 * A WinForms user control that shows one EPT with its name, an image and a status line, and lets
 * the user read and change the EPT's states from a right-click menu. The constructor registers the
 * control with the EPT through SetControl and builds the menu. Each time the menu opens, its check
 * marks are synced to the EPT's current states. Each click sends one changed value back through
 * SetStates. A settings item opens a dialog for the EPT.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace EmuPSS
{
	public class EptControl : UserControl
	{ 
		private EPT ept;
		private DomsServer doms;
		private readonly byte ucDot;
		private long lastCycleTime;

		private System.ComponentModel.IContainer components;
		private Label lblControlName;
		private PpPriceControl eptPpPriceControlSmall1;
		private Panel pnlStateInfo;
		private Label lblNumber;
		private PictureBox pictureBox1;
		private ContextMenu ctxMenu = new ContextMenu();
		public EptControl()
		{
			InitializeComponent ();
		}
		/// <summary>
		/// Submenus are added in a fixed order (main, sub, error, settings) because the popup
		/// handler finds them by position 0, 1 and 2.
		/// </summary>
		public EptControl(byte id, EPT ept, DomsServer doms, byte dot)
		{
			InitializeComponent ();

			ept.SetControl (this);
			this.ept = ept;
			this.doms = doms;
			this.ucDot = dot;
			lblControlName.Text = "EPT " + id;

			this.ept.SetControl (this);

			// define main context menu
			MenuItem itm;


			itm = new MenuItem( "Main State" );
			int nIndex;

			for (int state = 0; state < EPT.MainStateStrings.Length; state++ )
			{
				nIndex = itm.MenuItems.Add(new MenuItem(EPT.MainStateStrings[state], new EventHandler(ctxMain_Click)));
				itm.MenuItems[nIndex].RadioCheck = true;
				// Main states exclude each other, so they show as radio items; each Tag holds the
				// state index, which ctxMain_Click casts back to EptMainState.
				itm.MenuItems[nIndex].Checked = (state == (int)Ept.MainState);
				itm.MenuItems[nIndex].Tag = state;
			}
			ctxMenu.MenuItems.Add(itm);

			itm = new MenuItem( "Sub States" );
			for (int state = 0; state < EPT.SubStateStrings.Length; state++)
			{
				nIndex = itm.MenuItems.Add(new MenuItem(EPT.SubStateStrings[state], new EventHandler(ctxSub_Click)));
				// Item N is checked when bit N is set; for example, SubStates value 5 (bits 0 and
				// 2) checks items 0 and 2.
				itm.MenuItems[nIndex].Checked = (((int)this.ept.SubStates & (1 << state)) > 0) ? true : false;
				itm.MenuItems[nIndex].Tag = state;
			}
			ctxMenu.MenuItems.Add(itm);

			itm = new MenuItem( "Error States" );
			for (int state = 0; state < EPT.ErrorStateStrings.Length; state++)
			{
				nIndex = itm.MenuItems.Add(new MenuItem(EPT.ErrorStateStrings[state], new EventHandler(ctxError_Click)));
				itm.MenuItems[nIndex].Checked = (((int)Ept.ErrorStates & (1 << state)) > 0) ? true : false;
				itm.MenuItems[nIndex].Tag = state;
			}
			ctxMenu.MenuItems.Add(itm);

			ctxMenu.MenuItems.Add( new MenuItem( "Settings...", new EventHandler( ctxSetDefaults_Click ) ) );

			ContextMenu = ctxMenu;
			ContextMenu.Popup += new EventHandler(ept_ContextMenu_Popup);

			UpdateEpDisplay();
			UpdateStatus();
		}
		public EPT Ept
		{
			get { return ept; }
		}

		private void ctxSetDefaults_Click( Object o, EventArgs e )
		{
			// The using block disposes the dialog; the display is refreshed whether the dialog
			// returns OK or not.
			using ( DlgEPT dlg = new DlgEPT(ept, doms.cfg) )
			{

				if ( dlg.ShowDialog() == DialogResult.OK )
				{
					ept.UpdateOverFlowTimerDuration();
				}

				UpdateEpDisplay();
			}

		}
		/// <summary>
		/// Rechecks every item on each opening, so the marks show the current states rather than
		/// those at construction.
		/// </summary>
		private void ept_ContextMenu_Popup(Object sender, EventArgs e)
		{
			foreach (MenuItem itm in ctxMenu.MenuItems[0].MenuItems)
				itm.Checked = ((int)itm.Tag == (int)ept.MainState);

			for (int index = 0; index < 8; index++)
				ctxMenu.MenuItems[1].MenuItems[index].Checked =
					ept.SubStates.HasFlag(
						(EptSubStates)(1 << index));

			for (int index = 0; index < 8; index++)
				ctxMenu.MenuItems[2].MenuItems[index].Checked =
					ept.ErrorStates.HasFlag(
						(EptErrorStates)(1 << index));
		}

		private void ctxMain_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			ept.SetStates(
				(EptMainState)((int)itm.Tag),
				ept.SubStates,
				ept.ErrorStates);
		}
		/// <summary>
		/// XOR toggles only the clicked bit: with SubStates 5, clicking item 1 gives 5 ^ 2 = 7, and
		/// a second click restores 5. Main and error states pass through unchanged.
		/// </summary>
		private void ctxSub_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			EptSubStates s = ept.SubStates;
			EptSubStates flag = (EptSubStates)(1 << (int)itm.Tag);

			s ^= flag;

			ept.SetStates(ept.MainState, s, ept.ErrorStates);
		}

		private void ctxError_Click(Object sender, EventArgs e)
		{
			MenuItem itm = sender as MenuItem;
			EptErrorStates s = ept.ErrorStates;
			EptErrorStates flag = (EptErrorStates)(1 << (int)itm.Tag);

			s ^= flag;

			ept.SetStates(ept.MainState, ept.SubStates, s);
		}

		/// <summary>
		/// Shows the main state's name, then the sub and error flags as decimal integers; for
		/// example, sub bits 0 and 2 appear as 5.
		/// </summary>
		public void UpdateStatus()
		{
			lblNumber.Text =
				string.Format("{0} {1} {2}", ept.MainState.ToString(), (int)ept.SubStates, (int)ept.ErrorStates);
		}

		private void EptControl_Load(object sender, EventArgs e)
		{
		}

		internal void UpdateEpDisplay()
		{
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
			this.pnlStateInfo = new Panel();
			this.pictureBox1 = new PictureBox();
			this.lblNumber = new Label();
			this.lblControlName = new Label();
			this.pnlStateInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlStateInfo
			// 
			this.pnlStateInfo.Controls.Add(this.pictureBox1);
			this.pnlStateInfo.Controls.Add(this.lblNumber);
			this.pnlStateInfo.Controls.Add(this.lblControlName);
			this.pnlStateInfo.Dock = DockStyle.Top;
			this.pnlStateInfo.Location = new Point(0, 0);
			this.pnlStateInfo.Name = "pnlStateInfo";
			this.pnlStateInfo.Size = new Size(130, 160);
			this.pnlStateInfo.TabIndex = 2;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Properties.Resources.eptcontrol;
			this.pictureBox1.Location = new Point(0, 23);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(127, 135);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lblNumber
			// 
			this.lblNumber.AutoSize = true;
			this.lblNumber.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblNumber.ForeColor = Color.DimGray;
			this.lblNumber.Location = new Point(50, 2);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new Size(41, 13);
			this.lblNumber.TabIndex = 1;
			this.lblNumber.Text = "lblNumber";
			// 
			// lblControlName
			// 
			this.lblControlName.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
			this.lblControlName.Image = Properties.Resources.edc;
			this.lblControlName.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblControlName.Location = new Point(2, 0);
			this.lblControlName.Name = "lblControlName";
			this.lblControlName.Size = new Size(42, 17);
			this.lblControlName.TabIndex = 0;
			this.lblControlName.Text = "EPT";
			this.lblControlName.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// EptControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.pnlStateInfo);
			this.MaximumSize = new Size(130, 160);
			this.MinimumSize = new Size(130, 160);
			this.Name = "EptControl";
			this.Size = new Size(130, 160);
			this.Load += new EventHandler(this.EptControl_Load);
			this.pnlStateInfo.ResumeLayout(false);
			this.pnlStateInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
