/*
 * Shows one price pole as a WinForms user control, with a name header, its main state as text and
 * one price row per price position option of the pole. The constructor keeps the pole, the server,
 * the dot value and the grade table, registers itself with the pole, builds a context menu for
 * main state, sub state flags and settings, then builds the rows and shows the state. Every menu
 * action passes its change on through pp.ChangeMainState. Whenever the pole's options change,
 * SetPpPriceComponents must run again before UpdatePrices, which fills each row from nested price
 * group dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
	public class PpControl : UserControl
	{
		private PricePole pp;
		private DomsServer doms;
		private readonly Byte dot;
		private readonly Dictionary<byte, Grade> grades;
		private Int64 ticks;
		private ContextMenu menu = new ContextMenu();

		#region - designer components -
		private IContainer components;
		private Label lblPpName;
		private PpPriceControl ppPriceControl1;
		private Panel ppLinePrices;
		private Panel pnlPpName;
		private Label lblPpstate;
		#endregion

		#region - constructor -
		/// <summary>
		/// Designer constructor that leaves pp, doms and grades null, so it builds neither the menu
		/// nor the price rows.
		/// </summary>
		public PpControl()
		{
			InitializeComponent();
		}

		public PpControl(byte id, PricePole pp, DomsServer doms, byte dot, Dictionary<byte, Grade> grades)
		{
			#region - Standards -
			InitializeComponent();
			#endregion

			#region - Komponenten in das UC übergeben -
			this.pp = pp;
			this.doms = doms;
			this.dot = dot;
			this.grades = grades;
			#endregion

			//Kontrol erstellen und referenz setzen.
			pp.SetControl(this);
			// An id of 3 shows as "PP3".
			lblPpName.Text = (String.Format("PP{0}", id));
			this.pp.SetControl(this);

			#region - WM -
			#region - MainState -
			//MainState mit radio button
			var mainStateMenuItem = new MenuItem("MainState");

			// Each item's Tag holds its index i, which On_MainStateMenuItem_Click casts straight
			// to PpMainState, so MainStateStrings must be ordered like the enum values.
			for (int i = 0; i < PricePole.MainStateStrings.Length; i++)
			{
				var index = mainStateMenuItem.MenuItems.Add(new MenuItem(PricePole.MainStateStrings[i]
					 , new EventHandler(On_MainStateMenuItem_Click)));

				mainStateMenuItem.MenuItems[index].RadioCheck = true;

				mainStateMenuItem.MenuItems[index].Checked = i == ((int)pp.MainState);
				mainStateMenuItem.MenuItems[index].Tag = i;
			}
			#endregion

			#region - SubState -
			var subStateMenuItem = new MenuItem("SubState");

			for (int i = 0; i < PricePole.SubStateStrings.Length; i++)
			{
				var index = subStateMenuItem.MenuItems.Add(
					new MenuItem(PricePole.SubStateStrings[i], new EventHandler(On_SubStateMenuItem_Click)));

				subStateMenuItem.MenuItems[index].Checked = i == ((int)this.pp.SubState);
				subStateMenuItem.MenuItems[index].Tag = i;
			}
			#endregion

			// OnContextPopup relies on this order, with MainState at index 0 and SubState at index
			// 1.
			menu.MenuItems.Add(mainStateMenuItem);
			menu.MenuItems.Add(subStateMenuItem);
			menu.MenuItems.Add(new MenuItem("Setting", new EventHandler(On_pp_Settings_Pressed)));
			this.ContextMenu = menu;
			#endregion

			// Check marks are re-read from the pole each time the menu opens, because the state
			// can change outside this menu.
			ContextMenu.Popup += OnContextPopup;

			SetPpPriceComponents();
			UpdateStatus();
			
		}
		#endregion

		/// <summary>
		/// PricePole Object
		/// </summary>
		public PricePole Pp { get => pp; }

		#region - ContextMenu -
		private void On_pp_Settings_Pressed(object sender, EventArgs e)
		{
			using (DlgPricePole dpp = new DlgPricePole(pp, doms.cfg))
			{
				// OK commits the edited options and applies the dialog's states, while any other
				// result reverts the options. In both cases the rows are rebuilt and their prices
				// are reloaded.
				if (dpp.ShowDialog() == DialogResult.OK)
				{
					pp.ChangePricePositionOptions();
					pp.ChangeMainState(dpp.MainState, dpp.SubState);
				}
				else
					pp.RevertPricePositionOptions();

				SetPpPriceComponents();
				UpdatePrices(doms.cfg.PriceGroups);
			}
		}

		void OnContextPopup(object sender, EventArgs e)
		{
			//mainState check
			foreach (MenuItem item in ContextMenu.MenuItems[0].MenuItems)
			{
				item.Checked = (int)item.Tag == (int)pp.MainState;
			}

			//subState check
			ContextMenu.MenuItems[1].MenuItems[0].Checked = ((byte)pp.SubState & (byte)PpSubState.IsOnline) > 0 ? true : false;
			ContextMenu.MenuItems[1].MenuItems[1].Checked = ((byte)pp.SubState & (byte)PpSubState.ErrorActive) > 0 ? true : false;
		}

		private void On_MainStateMenuItem_Click(object sender, EventArgs e)
		{
			pp.ChangeMainState((PpMainState)(int)((MenuItem)sender).Tag, pp.SubState);
		}

		private void On_SubStateMenuItem_Click(object sender, EventArgs e)
		{
			var mi = (MenuItem)sender;
			PpSubState subState = pp.SubState;

			// XOR toggles one flag and keeps the others. If IsOnline is set, clicking item 0
			// clears it. A Tag other than 0 or 1 changes nothing.
			switch ((int)mi.Tag)
			{
				case 0:
					subState = subState ^ PpSubState.IsOnline;
					break;
				case 1:
					subState = subState ^ PpSubState.ErrorActive;
					break;
			}

			pp.ChangeMainState(pp.MainState, subState);
		}
		#endregion

		/// <summary>
		/// Prüft dieses Control auf Änderungen.
		/// </summary>
		public void UpdateStatus()
		{
			//Erstmal nur text:
			lblPpstate.Text = pp.MainState.ToString() ?? "";
		}

		public void UpdatePrices(Dictionary<byte, Dictionary<byte, short>> priceGroups)
		{
			foreach (var ctrl in ppLinePrices.Controls)
			{
				if (ctrl is PpPriceControl ppc)
				{
					// A row whose price group or grade is missing from the table shows 0 and is
					// not skipped.
					if (priceGroups.ContainsKey(ppc.PgId) && priceGroups[ppc.PgId].ContainsKey(ppc.GrId))
						ppc.UpdatePrice(priceGroups[ppc.PgId][ppc.GrId]);
					else
						ppc.UpdatePrice(0);
				}
			}
		}

		#region - Form Components Methoden -
		internal void SetPpPriceComponents()
		{
			// Controls.Clear only detaches controls, so the old rows are disposed first, and
			// ToArray keeps the loop off the collection it changes.
			foreach (PpPriceControl old in ppLinePrices.Controls.OfType<PpPriceControl>().ToArray())
				old.Dispose();
			ppLinePrices.Controls.Clear();
			foreach (var ppo in pp.PPOptions)
			{
				// A grade id missing from the grade table gives an empty name.
				PpPriceControl ppPriceControl = new PpPriceControl(dot, ppo.PgId, ppo.GrId, grades.ContainsKey(ppo.GrId) ? grades[ppo.GrId].Name : "");
				ppPriceControl.UpdatePrice(0);
				ppPriceControl.Dock = DockStyle.Bottom;  // hier wird das docking gesetzt (anker unten)
				ppLinePrices.Controls.Add(ppPriceControl);
			}
			// Clear also removed the name header, so it is added back after the rows.
			ppLinePrices.Controls.Add(pnlPpName);
		}
		#endregion

		#region - @ Method - InitializeComponent
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the price rows are child controls of
			// ppLinePrices, and base.Dispose disposes those.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPpName = new System.Windows.Forms.Label();
			this.ppLinePrices = new System.Windows.Forms.Panel();
			this.pnlPpName = new System.Windows.Forms.Panel();
			this.lblPpstate = new System.Windows.Forms.Label();
			this.ppLinePrices.SuspendLayout();
			this.pnlPpName.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPpName
			// 
			this.lblPpName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblPpName.Image = global::EmuPSS.Properties.Resources.pricepoles;
			this.lblPpName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPpName.Location = new System.Drawing.Point(2, 0);
			this.lblPpName.Name = "lblPpName";
			this.lblPpName.Size = new System.Drawing.Size(42, 17);
			this.lblPpName.TabIndex = 0;
			this.lblPpName.Text = "lblPpName";
			this.lblPpName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ppLinePrices
			// 
			this.ppLinePrices.AutoSize = true;
			this.ppLinePrices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ppLinePrices.Controls.Add(this.pnlPpName);
			this.ppLinePrices.Dock = System.Windows.Forms.DockStyle.Top;
			this.ppLinePrices.Location = new System.Drawing.Point(0, 0);
			this.ppLinePrices.Name = "ppLinePrices";
			this.ppLinePrices.Size = new System.Drawing.Size(118, 17);
			this.ppLinePrices.TabIndex = 1;
			// 
			// pnlPpName
			// 
			this.pnlPpName.AutoSize = true;
			this.pnlPpName.Controls.Add(this.lblPpstate);
			this.pnlPpName.Controls.Add(this.lblPpName);
			this.pnlPpName.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPpName.Location = new System.Drawing.Point(0, 0);
			this.pnlPpName.Name = "pnlPpName";
			this.pnlPpName.Size = new System.Drawing.Size(118, 17);
			this.pnlPpName.TabIndex = 2;
			// 
			// lblPpstate
			// 
			this.lblPpstate.AutoSize = true;
			this.lblPpstate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblPpstate.ForeColor = System.Drawing.Color.DimGray;
			this.lblPpstate.Location = new System.Drawing.Point(50, 2);
			this.lblPpstate.Name = "lblPpstate";
			this.lblPpstate.Size = new System.Drawing.Size(41, 13);
			this.lblPpstate.TabIndex = 1;
			this.lblPpstate.Text = "lblPpstate";
			// 
			// PpControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.ppLinePrices);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(120, 2);
			this.Name = "PpControl";
			this.Size = new System.Drawing.Size(118, 17);
			this.ppLinePrices.ResumeLayout(false);
			this.ppLinePrices.PerformLayout();
			this.pnlPpName.ResumeLayout(false);
			this.pnlPpName.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
