/*
 * A WinForms user control that shows one TankGauge as a tank picture with labels over it for
 * product and water level, volume, mass and main status. A context menu lets the user set the main
 * state, toggle sub-state and alarm bits, or edit the tank in a dialog, and every status change
 * goes through TankGauge.SetStatusData. The delivery button starts a simulated delivery, in which
 * a one-second timer adds a fixed volume on each tick. A second click stops it, marks the delivery
 * data ready and saves the configuration. Only the parameterized constructor wires the gauge,
 * server, menu and timer; the parameterless one leaves them null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EmuPSS;

namespace EmuPSS
{
	public class TgControl : UserControl
	{
		private readonly System.Windows.Forms.ContextMenu _contextMenu = new System.Windows.Forms.ContextMenu();

		private TankGauge _tankGauge;

		private DomsServer _domsServer;

		private long _counter;

		/// <summary>
		/// Volume added on each timer tick, set as rate * 1000 / 60 when a delivery starts; a rate
		/// of 5 gives about 83.33 per tick.
		/// </summary>
		private double _deliveryStep;

		/// <summary>
		/// Running sum of the steps, shown in lblDelivered divided by 1000. A new delivery does not
		/// reset it; only ToInitialState does, and only when no delivery is in progress.
		/// </summary>
		private double _deliveredTotal;

		/// <summary>
		/// Volume of the current delivery only: reset to zero at each start and handed to
		/// DeliveryData.Stop when the user ends it.
		/// </summary>
		private decimal _deliveredVolume;

		private IContainer components;

		private Label lblTankId;

		private PpPriceControl ppPriceControl;

		private PictureBox picTank;

		private Label lblGrade;

		private Label lblProduct;

		private Label lblWater;

		private Label lblMainStatus;

		private Label lblProductCaption;

		private Label lblWaterCaption;

		private Label lblProductUnits;

		private Label lblWaterUnits;

		private Button btnDelivery;

		private Label lblDelivered;

		/// <summary>
		/// Ticks once a second and stays stopped until OnDeliveryClick starts a delivery; its Tick
		/// handler is attached in the parameterized constructor.
		/// </summary>
		private Timer _deliveryTimer = new Timer
		{
			Interval = 1000,
			Enabled = false
		};

		/// <summary>
		/// Value preselected in the delivery rate dialog.
		/// </summary>
		private byte _defaultDeliveryRate = 5;

		public TankGauge Tg => _tankGauge;

		/// <summary>
		/// Builds the child controls only; gauge, server, menu and timer handler stay unset, so the
		/// delivery and menu handlers cannot run on this instance.
		/// </summary>
		public TgControl()
		{
			InitializeComponent();
		}

		public TgControl(byte id, TankGauge tg, DomsServer doms, string gradeName)
		{
			InitializeComponent();
			// The Tick handler is attached here and not in InitializeComponent, so only a control
			// bound to a gauge ever receives ticks.
			_deliveryTimer.Tick += OnDeliveryTimerTick;
			tg.SetControl(this);
			lblTankId.BackColor = Color.Transparent;
			lblProduct.BackColor = Color.Transparent;
			lblWaterCaption.BackColor = Color.Transparent;
			lblProductCaption.BackColor = Color.Transparent;
			lblWater.BackColor = Color.Transparent;
			// Making the picture box the parent lets the transparent labels paint over the tank
			// image rather than the control's own background.
			lblWaterCaption.Parent = picTank;
			lblProductCaption.Parent = picTank;
			lblProduct.Parent = picTank;
			lblWater.Parent = picTank;
			lblMainStatus.Parent = picTank;
			lblGrade.Parent = picTank;
			lblTankId.Parent = picTank;
			lblProductUnits.Parent = picTank;
			lblWaterUnits.Parent = picTank;
			_tankGauge = tg;
			_domsServer = doms;
			lblTankId.Text = id.ToString(StringDecoder.Decode(58127));
			lblGrade.Text = gradeName;
			System.Windows.Forms.MenuItem mainStateMenu = new System.Windows.Forms.MenuItem(StringDecoder.Decode(72415));
			TgMainState[] mainStates = (TgMainState[])Enum.GetValues(typeof(TgMainState));
			System.Windows.Forms.MenuItem subStateMenu;
			System.Windows.Forms.MenuItem alarmStateMenu;
			// MainStateStrings is indexed in step with Enum.GetValues, so the two must list states
			// in the same order. Tag stores the enum's integer value, which OnMainStateClick and
			// OnContextMenuPopup read back.
			for (int i = 0; i < TankGauge.MainStateStrings.Length; i++)
			{
				int index = mainStateMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(TankGauge.MainStateStrings[i], OnMainStateClick));
				mainStateMenu.MenuItems[index].RadioCheck = true;
				mainStateMenu.MenuItems[index].Checked = mainStates[i] == Tg.MainStatus;
				mainStateMenu.MenuItems[index].Tag = (int)mainStates[i];
			}
			_contextMenu.MenuItems.Add(mainStateMenu);
			subStateMenu = new System.Windows.Forms.MenuItem(StringDecoder.Decode(75110));
			// Tag stores the bit position j, not the flag value; OnSubStateClick turns it into the
			// mask 1 << j. These initial Checked values are recomputed by OnContextMenuPopup each
			// time the menu opens.
			for (int j = 0; j < TankGauge.SubStateStrings.Length; j++)
			{
				int index = subStateMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(TankGauge.SubStateStrings[j], OnSubStateClick));
				subStateMenu.MenuItems[index].Checked = j == (int)_tankGauge.SubStatus;
				subStateMenu.MenuItems[index].Tag = j;
			}
			_contextMenu.MenuItems.Add(subStateMenu);
			alarmStateMenu = new System.Windows.Forms.MenuItem(StringDecoder.Decode(75129));
			// Tag k selects the alarm flag in OnAlarmStateClick's switch, so AlarmStateStrings
			// must follow the order of cases 0 to 9.
			for (int k = 0; k < TankGauge.AlarmStateStrings.Length; k++)
			{
				int index = alarmStateMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(TankGauge.AlarmStateStrings[k], OnAlarmStateClick));
				alarmStateMenu.MenuItems[index].Checked = k == (int)_tankGauge.AlarmStatus;
				alarmStateMenu.MenuItems[index].Tag = k;
			}
			_contextMenu.MenuItems.Add(alarmStateMenu);
			// The submenus must stay at positions 0, 1 and 2, because OnContextMenuPopup reaches
			// them by index.
			_contextMenu.MenuItems.Add(new System.Windows.Forms.MenuItem(StringDecoder.Decode(66081), OnEditTank));
			ContextMenu = _contextMenu;
			ContextMenu.Popup += OnContextMenuPopup;
			RefreshPrices();
			UpdateStatus();
		}

		/// <summary>
		/// Copies every dialog field into the gauge and persists it only on OK; labels and drawing
		/// are refreshed whether or not the dialog was accepted.
		/// </summary>
		private void OnEditTank(object sender, EventArgs e)
		{
			using (DlgTank dlgTank = new DlgTank(_tankGauge, _domsServer.cfg))
			{
				if (dlgTank.ShowDialog() == DialogResult.OK)
				{
					_tankGauge.GradeId = dlgTank.GradeId;
					_tankGauge.TankId = dlgTank.TankId;
					_tankGauge.AlarmStatus = dlgTank.AlarmStatus;
					_tankGauge.MainStatus = dlgTank.MainStatus;
					_tankGauge.SubStatus = dlgTank.SubState;
					_tankGauge.WaterLevelMM = dlgTank.WaterLevel;
					_tankGauge.DensityProbeTempC = dlgTank.DensityProbeTemp;
					_tankGauge.GrossStdVolL = dlgTank.GrossStdVol;
					_tankGauge.ShellCapacityL = dlgTank.ShellCapacity;
					_tankGauge.TankHeightMM = dlgTank.TankHeight;
					_tankGauge.TankId = dlgTank.TankId;
					_tankGauge.UpdateInDatabase();
				}
				RefreshPrices();
				UpdateStatus();
			}
		}

		/// <summary>
		/// XOR toggles the one flag chosen by the item's Tag. If HighLevelAlarm is set, clicking
		/// item 0 clears it, and a second click sets it again. A Tag outside 0 to 9 leaves the
		/// alarm status unchanged, but SetStatusData is still called.
		/// </summary>
		private void OnAlarmStateClick(object sender, EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = sender as System.Windows.Forms.MenuItem;
			TgAlarmStatus tgAlarmStatus = _tankGauge.AlarmStatus;
			switch ((int)menuItem.Tag)
			{
			case 0:
				tgAlarmStatus ^= TgAlarmStatus.HighLevelAlarm;
				break;
			case 1:
				tgAlarmStatus ^= TgAlarmStatus.HighHighLevelAlarm;
				break;
			case 2:
				tgAlarmStatus ^= TgAlarmStatus.LowLevelAlarm;
				break;
			case 3:
				tgAlarmStatus ^= TgAlarmStatus.LowLowLevelAlarm;
				break;
			case 4:
				tgAlarmStatus ^= TgAlarmStatus.HighWaterAlarm;
				break;
			case 5:
				tgAlarmStatus ^= TgAlarmStatus.TankLeakAlarm;
				break;
			case 6:
				tgAlarmStatus ^= TgAlarmStatus.TankDataMissingAlarm;
				break;
			case 7:
				tgAlarmStatus ^= TgAlarmStatus.TicketedDeliveryDataLost;
				break;
			case 8:
				tgAlarmStatus ^= TgAlarmStatus.DeliveryDataLost;
				break;
			case 9:
				tgAlarmStatus ^= TgAlarmStatus.OtherAlarm;
				break;
			}
			_tankGauge.SetStatusData(_tankGauge.MainStatus, _tankGauge.SubStatus, tgAlarmStatus);
		}

		/// <summary>
		/// Resyncs check marks with the gauge on every open, since status can change elsewhere. The
		/// sub-state loop expects at least eight items: with bits 0 and 2 set, items 0 and 2 are
		/// checked.
		/// </summary>
		private void OnContextMenuPopup(object sender, EventArgs e)
		{
			foreach (System.Windows.Forms.MenuItem item in _contextMenu.MenuItems[0].MenuItems)
			{
				item.Checked = (int)item.Tag == (int)_tankGauge.MainStatus;
			}
			for (int i = 0; i < 8; i++)
			{
				_contextMenu.MenuItems[1].MenuItems[i].Checked = _tankGauge.SubStatus.HasFlag((TgSubState)(1 << i));
			}
			_contextMenu.MenuItems[2].MenuItems[0].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.HighLevelAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[1].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.HighHighLevelAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[2].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.LowLevelAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[3].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.LowLowLevelAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[4].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.HighWaterAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[5].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.TankLeakAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[6].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.TankDataMissingAlarm) > 0;
			_contextMenu.MenuItems[2].MenuItems[7].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.TicketedDeliveryDataLost) > 0;
			_contextMenu.MenuItems[2].MenuItems[8].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.DeliveryDataLost) > 0;
			_contextMenu.MenuItems[2].MenuItems[9].Checked = ((int)_tankGauge.AlarmStatus & (int)TgAlarmStatus.OtherAlarm) > 0;
		}

		private void OnMainStateClick(object sender, EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = sender as System.Windows.Forms.MenuItem;
			// The Tag holds the enum's integer value, so the cast restores the exact main state.
			_tankGauge.SetStatusData((TgMainState)(int)menuItem.Tag, _tankGauge.SubStatus, _tankGauge.AlarmStatus);
		}

		private void OnSubStateClick(object sender, EventArgs e)
		{
			System.Windows.Forms.MenuItem menuItem = sender as System.Windows.Forms.MenuItem;
			TgSubState tgSubState = _tankGauge.SubStatus;
			// For Tag 3 the mask is 8; XOR clears that bit if it is set and sets it otherwise.
			TgSubState toggledState = (TgSubState)(1 << (int)menuItem.Tag);
			tgSubState ^= toggledState;
			_tankGauge.SetStatusData(_tankGauge.MainStatus, tgSubState, _tankGauge.AlarmStatus);
		}

		public void UpdateStatus()
		{
			lblProduct.Text = string.Format(StringDecoder.Decode(74569), _tankGauge.ProductLevelMM, _tankGauge.GrossStdVolL, _tankGauge.ProductMassKG);
			lblWater.Text = string.Format(StringDecoder.Decode(74614), _tankGauge.WaterLevelMM, _tankGauge.WaterVolL);
			lblMainStatus.Text = _tankGauge.MainStatus.ToString() ?? "";
			// Refresh forces an immediate redraw so the level bars match the new numbers.
			picTank.Refresh();
		}

		public void UpdatePrices(Dictionary<byte, Dictionary<byte, short>> priceGroups)
		{
		}

		internal void RefreshPrices()
		{
		}

		/// <summary>
		/// Maps each level to a y position in the band from 41 to 152 (111 px) by truncated
		/// percentage. With a 2000 mm tank and 1500 mm of product, 100 * 500 / 2000 = 25, so
		/// productTop = 41 + 111 * 25 / 100 = 68. TankHeightMM must be nonzero, or the decimal
		/// division throws.
		/// </summary>
		private void OnPaintTank(object sender, PaintEventArgs e)
		{
			int top = 41;
			int bottom = 152;
			int height = bottom - top;
			int productTop = top + height * (int)(new decimal(100) * (_tankGauge.TankHeightMM - _tankGauge.ProductLevelMM) / _tankGauge.TankHeightMM) / 100;
			int waterTop = top + height * (int)(new decimal(100) * (_tankGauge.TankHeightMM - _tankGauge.WaterLevelMM) / _tankGauge.TankHeightMM) / 100;
			e.Graphics.FillRectangle(Brushes.Black, new Rectangle(20, top, 100, productTop - top));
			e.Graphics.FillRectangle(Brushes.DarkSeaGreen, new Rectangle(20, productTop, 100, waterTop - productTop));
			e.Graphics.FillRectangle(Brushes.WhiteSmoke, new Rectangle(57, productTop - 6, 12, 6));
			e.Graphics.FillRectangle(Brushes.LightBlue, new Rectangle(20, waterTop, 100, bottom - waterTop));
			e.Graphics.FillRectangle(Brushes.WhiteSmoke, new Rectangle(57, waterTop - 6, 12, 6));
		}

		/// <summary>
		/// One button serves as a toggle: if DeliveryInProgress is set, it ends that delivery after
		/// confirmation; otherwise it asks for a rate and starts one.
		/// </summary>
		private void OnDeliveryClick(object sender, EventArgs e)
		{
			if (_tankGauge.SubStatus.HasFlag(TgSubState.DeliveryInProgress))
			{
				if (System.Windows.Forms.MessageBox.Show(StringDecoder.Decode(74643), string.Format(StringDecoder.Decode(74672), _tankGauge.Id), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				{
					return;
				}
				btnDelivery.BackColor = Color.Gray;
				TgMainState mainStatus = _tankGauge.MainStatus;
				// Clears only the DeliveryInProgress bit; all other sub-state bits are kept.
				TgSubState subStatus = (TgSubState)((int)_tankGauge.SubStatus & ~(int)TgSubState.DeliveryInProgress);
				TgAlarmStatus alarmStatus = _tankGauge.AlarmStatus;
				_tankGauge.SetStatusData(mainStatus, subStatus, alarmStatus);
				_domsServer.SendSiteDeliveryStatus();
				_tankGauge.DeliveryData.Stop(_tankGauge, _deliveredVolume);
				if (_domsServer.cfg.DeliveryMarked)
				{
					// Once disabled, the button comes back only through EnableDelivery or
					// ToInitialState.
					btnDelivery.Enabled = false;
				}
				_deliveryTimer.Stop();
				mainStatus = _tankGauge.MainStatus;
				// DeliveryDataReady is set in a second SetStatusData call, after the delivery data
				// has been stopped and the timer halted.
				subStatus = (TgSubState)((int)_tankGauge.SubStatus | (int)TgSubState.DeliveryDataReady);
				alarmStatus = _tankGauge.AlarmStatus;
				_tankGauge.SetStatusData(mainStatus, subStatus, alarmStatus);
				btnDelivery.BackColor = Color.White;
				_domsServer.cfg.Save(_tankGauge);
			}
			else
			{
				using (DlgSelectByte dlgSelectByte = new DlgSelectByte(StringDecoder.Decode(74713), new byte[2] { 0, 1 }, _defaultDeliveryRate, 10))
				{
					if (dlgSelectByte.ShowDialog() == DialogResult.OK)
					{
						// _deliveredVolume restarts at zero here, while _deliveredTotal keeps
						// accumulating across deliveries.
						_deliveredVolume = 0m;
						btnDelivery.BackColor = Color.Green;
						_deliveryStep = (double)dlgSelectByte.Result * 1000.0 / 60.0;
						_deliveryTimer.Start();
						TgMainState mainStatus = _tankGauge.MainStatus;
						TgSubState subStatus = (TgSubState)((int)_tankGauge.SubStatus | (int)TgSubState.DeliveryInProgress);
						TgAlarmStatus alarmStatus = _tankGauge.AlarmStatus;
						_tankGauge.SetStatusData(mainStatus, subStatus, alarmStatus);
						if (!_domsServer.cfg.DeliveryMarked)
						{
							// The report sequence number is reset only when no delivery is marked
							// yet, so deliveries that overlap share the running sequence.
							_domsServer.cfg.SetDeliveryReportSeqNo(0);
						}
						_domsServer.cfg.DeliveryMarkedIds.Add(_tankGauge.Id);
						// The site-wide flag is set and sent only by the first tank to start, so
						// later tanks do not send it again.
						if (!_domsServer.cfg.SiteDeliveryStatus.HasFlag(SiteDeliveryStatus.SiteDeliveryInProgress))
						{
							_domsServer.cfg.SiteDeliveryStatus |= SiteDeliveryStatus.SiteDeliveryInProgress;
							_domsServer.SendSiteDeliveryStatus();
						}
						// DeliveryData is created on first use and reused afterwards, with Start
						// called again on each delivery.
						if (_tankGauge.DeliveryData == null)
						{
							_tankGauge.DeliveryData = new TankDeliveryData();
						}
						_tankGauge.DeliveryData.Start(_tankGauge, _domsServer.cfg.DeliveryReportSeqNo);
						_domsServer.cfg.Save(_tankGauge);
					}
				}
			}
		}

		private void OnDeliveryTimerTick(object sender, EventArgs e)
		{
			// The counters and display advance only when the gauge accepts the added volume; a
			// refused step leaves them unchanged while the timer keeps running.
			if (_tankGauge.AddProductVolume((decimal)_deliveryStep))
			{
				_deliveredTotal += _deliveryStep;
				_deliveredVolume += (decimal)_deliveryStep;
				lblDelivered.Text = string.Format(StringDecoder.Decode(74772), _deliveredTotal / 1000.0);
				UpdateStatus();
				Invalidate();
			}
		}

		public void EnableDelivery()
		{
			btnDelivery.Enabled = true;
		}

		/// <summary>
		/// The grade label is always refreshed, and becomes null if the grade is not found. The
		/// counter and button reset is skipped during a running delivery so its totals survive.
		/// </summary>
		public void ToInitialState()
		{
			lblGrade.Text = _domsServer.cfg.GetGrade(_tankGauge.GradeId)?.Name;
			if (_tankGauge.SubStatus.HasFlag(TgSubState.DeliveryInProgress))
			{
				return;
			}
			_deliveredTotal = 0.0;
			_deliveredVolume = 0m;
			lblDelivered.Text = string.Empty;
			btnDelivery.BackColor = Color.White;
			btnDelivery.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The timer is disposed here because it is created as a field and is not part of the
			// components container.
			if (disposing)
			{
				_deliveryTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the child labels, button and picture box, and attaches the click and
		/// paint handlers. The picture box is added last, which puts it at the back of the z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblGrade = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblWater = new System.Windows.Forms.Label();
			this.lblMainStatus = new System.Windows.Forms.Label();
			this.lblProductCaption = new System.Windows.Forms.Label();
			this.lblWaterCaption = new System.Windows.Forms.Label();
			this.lblProductUnits = new System.Windows.Forms.Label();
			this.lblWaterUnits = new System.Windows.Forms.Label();
			this.btnDelivery = new System.Windows.Forms.Button();
			this.lblTankId = new System.Windows.Forms.Label();
			this.picTank = new System.Windows.Forms.PictureBox();
			this.lblDelivered = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)picTank).BeginInit();
			this.SuspendLayout();
			this.lblGrade.BackColor = Color.Transparent;
			this.lblGrade.Font = new Font(StringDecoder.Decode(50380), 11f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
			this.lblGrade.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblGrade.Location = new System.Drawing.Point(120, 144);
			this.lblGrade.Name = StringDecoder.Decode(74787);
			this.lblGrade.Size = new System.Drawing.Size(131, 17);
			this.lblGrade.TabIndex = 0;
			this.lblGrade.Text = StringDecoder.Decode(74802);
			this.lblGrade.TextAlign = ContentAlignment.MiddleCenter;
			this.lblProduct.BackColor = Color.Transparent;
			this.lblProduct.Font = new Font(StringDecoder.Decode(50380), 10f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblProduct.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblProduct.Location = new System.Drawing.Point(142, 42);
			this.lblProduct.Name = StringDecoder.Decode(74807);
			this.lblProduct.Size = new System.Drawing.Size(80, 45);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = StringDecoder.Decode(74826);
			this.lblProduct.TextAlign = ContentAlignment.TopRight;
			this.lblWater.BackColor = Color.Transparent;
			this.lblWater.Font = new Font(StringDecoder.Decode(50380), 10f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblWater.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblWater.Location = new System.Drawing.Point(141, 89);
			this.lblWater.Name = StringDecoder.Decode(74893);
			this.lblWater.Size = new System.Drawing.Size(80, 28);
			this.lblWater.TabIndex = 0;
			this.lblWater.Text = StringDecoder.Decode(74908);
			this.lblWater.TextAlign = ContentAlignment.TopRight;
			this.lblMainStatus.BackColor = Color.Transparent;
			this.lblMainStatus.Font = new Font(StringDecoder.Decode(50380), 10f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
			this.lblMainStatus.ForeColor = Color.DimGray;
			this.lblMainStatus.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblMainStatus.Location = new System.Drawing.Point(71, 5);
			this.lblMainStatus.Name = StringDecoder.Decode(74939);
			this.lblMainStatus.Size = new System.Drawing.Size(106, 15);
			this.lblMainStatus.TabIndex = 0;
			this.lblMainStatus.Text = StringDecoder.Decode(74802);
			this.lblMainStatus.TextAlign = ContentAlignment.MiddleLeft;
			this.lblProductCaption.BackColor = Color.Transparent;
			this.lblProductCaption.Font = new Font(StringDecoder.Decode(50380), 12f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
			this.lblProductCaption.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblProductCaption.Location = new System.Drawing.Point(120, 38);
			this.lblProductCaption.Name = StringDecoder.Decode(74956);
			this.lblProductCaption.Size = new System.Drawing.Size(57, 15);
			this.lblProductCaption.TabIndex = 0;
			this.lblProductCaption.Text = StringDecoder.Decode(74969);
			this.lblWaterCaption.BackColor = Color.Transparent;
			this.lblWaterCaption.Font = new Font(StringDecoder.Decode(50380), 12f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
			this.lblWaterCaption.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblWaterCaption.Location = new System.Drawing.Point(120, 83);
			this.lblWaterCaption.Name = StringDecoder.Decode(74984);
			this.lblWaterCaption.Size = new System.Drawing.Size(44, 15);
			this.lblWaterCaption.TabIndex = 0;
			this.lblWaterCaption.Text = StringDecoder.Decode(74995);
			this.lblProductUnits.BackColor = Color.Transparent;
			this.lblProductUnits.Font = new Font(StringDecoder.Decode(50380), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblProductUnits.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblProductUnits.Location = new System.Drawing.Point(223, 42);
			this.lblProductUnits.Name = StringDecoder.Decode(46169);
			this.lblProductUnits.Size = new System.Drawing.Size(23, 45);
			this.lblProductUnits.TabIndex = 0;
			this.lblProductUnits.Text = StringDecoder.Decode(75006);
			this.lblWaterUnits.BackColor = Color.Transparent;
			this.lblWaterUnits.Font = new Font(StringDecoder.Decode(50380), 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblWaterUnits.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblWaterUnits.Location = new System.Drawing.Point(223, 89);
			this.lblWaterUnits.Name = StringDecoder.Decode(46430);
			this.lblWaterUnits.Size = new System.Drawing.Size(23, 28);
			this.lblWaterUnits.TabIndex = 0;
			this.lblWaterUnits.Text = StringDecoder.Decode(75025);
			this.btnDelivery.BackColor = Color.White;
			this.btnDelivery.FlatStyle = FlatStyle.Flat;
			this.btnDelivery.Image = Properties.Resources.tanker;
			this.btnDelivery.Location = new System.Drawing.Point(237, 3);
			this.btnDelivery.Name = StringDecoder.Decode(75036);
			this.btnDelivery.Size = new System.Drawing.Size(31, 23);
			this.btnDelivery.TabIndex = 2;
			this.btnDelivery.UseVisualStyleBackColor = false;
			this.btnDelivery.Click += new System.EventHandler(OnDeliveryClick);
			this.lblTankId.BackColor = Color.Transparent;
			this.lblTankId.Font = new Font(StringDecoder.Decode(50380), 12f, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
			this.lblTankId.Image = Properties.Resources.water_tank;
			this.lblTankId.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblTankId.Location = new System.Drawing.Point(5, 4);
			this.lblTankId.Name = StringDecoder.Decode(75059);
			this.lblTankId.Size = new System.Drawing.Size(41, 15);
			this.lblTankId.TabIndex = 0;
			this.lblTankId.Text = StringDecoder.Decode(74802);
			this.lblTankId.TextAlign = ContentAlignment.MiddleRight;
			this.picTank.BackColor = Color.Transparent;
			this.picTank.Dock = DockStyle.Fill;
			this.picTank.Image = Properties.Resources.tank_background;
			this.picTank.Location = new System.Drawing.Point(0, 0);
			this.picTank.Name = StringDecoder.Decode(47157);
			this.picTank.Size = new System.Drawing.Size(271, 161);
			this.picTank.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picTank.TabIndex = 1;
			this.picTank.TabStop = false;
			this.lblDelivered.Location = new System.Drawing.Point(183, 3);
			this.lblDelivered.Name = StringDecoder.Decode(75068);
			this.lblDelivered.Size = new System.Drawing.Size(48, 23);
			this.lblDelivered.TabIndex = 3;
			this.lblDelivered.Text = StringDecoder.Decode(43560);
			this.lblDelivered.TextAlign = ContentAlignment.TopRight;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.lblDelivered);
			this.Controls.Add(this.btnDelivery);
			this.Controls.Add(this.lblWater);
			this.Controls.Add(this.lblWaterUnits);
			this.Controls.Add(this.lblProductUnits);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblProductCaption);
			this.Controls.Add(this.lblWaterCaption);
			this.Controls.Add(this.lblGrade);
			this.Controls.Add(this.lblTankId);
			this.Controls.Add(this.lblMainStatus);
			this.Controls.Add(this.picTank);
			base.MinimumSize = new System.Drawing.Size(120, 0);
			this.Name = StringDecoder.Decode(75091);
			this.Size = new System.Drawing.Size(271, 161);
			this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaintTank);
			((System.ComponentModel.ISupportInitialize)picTank).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
