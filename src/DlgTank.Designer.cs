using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmuPSS
{
    public partial class DlgTank : Form
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgTank));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.numericUpDown1 = new NumericUpDown();
            this.label1 = new Label();
            this.cbGrade = new ComboBox();
            this.label2 = new Label();
            this.tabPage2 = new TabPage();
            this.label3 = new Label();
            this.clbAlarmStatus = new CheckedListBox();
            this.label4 = new Label();
            this.clbSubStatus = new CheckedListBox();
            this.cbMainStatus = new ComboBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tabPage3 = new TabPage();
            this.panel1 = new Panel();
            this.dtpTimestamp = new DateTimePicker();
            this.numDensityProbeTemp = new NumericUpDown();
            this.tbGTempSensor3 = new NumericUpDown();
            this.tbGTempSensor2 = new NumericUpDown();
            this.tbGTempSensor1 = new NumericUpDown();
            this.numAverageTemp = new NumericUpDown();
            this.numAvailableRoom = new NumericUpDown();
            this.numGrossStdVol = new NumericUpDown();
            this.numProductMassKG = new NumericUpDown();
            this.numGrossObsVol = new NumericUpDown();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.numProdTcDensity = new NumericUpDown();
            this.numProdDensity = new NumericUpDown();
            this.numShellCapacity = new NumericUpDown();
            this.numWaterVolume = new NumericUpDown();
            this.label14 = new Label();
            this.label15 = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.numMaxSafeFillCapacity = new NumericUpDown();
            this.numTcVolume = new NumericUpDown();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.label34 = new Label();
            this.label35 = new Label();
            this.label36 = new Label();
            this.label37 = new Label();
            this.numWaterLevelMm = new NumericUpDown();
            this.label38 = new Label();
            this.label39 = new Label();
            this.numProlLevelMm = new NumericUpDown();
            this.label40 = new Label();
            this.label41 = new Label();
            this.tabPage4 = new TabPage();
            this.numVol50 = new NumericUpDown();
            this.label42 = new Label();
            this.label43 = new Label();
            this.numVol5 = new NumericUpDown();
            this.label44 = new Label();
            this.numVol10 = new NumericUpDown();
            this.label45 = new Label();
            this.label46 = new Label();
            this.label47 = new Label();
            this.numVol15 = new NumericUpDown();
            this.label48 = new Label();
            this.label49 = new Label();
            this.numVol20 = new NumericUpDown();
            this.label50 = new Label();
            this.label51 = new Label();
            this.numVol25 = new NumericUpDown();
            this.label52 = new Label();
            this.label53 = new Label();
            this.numVol30 = new NumericUpDown();
            this.label54 = new Label();
            this.label55 = new Label();
            this.numVol35 = new NumericUpDown();
            this.label56 = new Label();
            this.label57 = new Label();
            this.numVol40 = new NumericUpDown();
            this.label58 = new Label();
            this.label59 = new Label();
            this.numVol45 = new NumericUpDown();
            this.label60 = new Label();
            this.label61 = new Label();
            this.numVol100 = new NumericUpDown();
            this.label62 = new Label();
            this.label63 = new Label();
            this.numVol55 = new NumericUpDown();
            this.label64 = new Label();
            this.numVol60 = new NumericUpDown();
            this.label65 = new Label();
            this.label66 = new Label();
            this.label67 = new Label();
            this.numVol65 = new NumericUpDown();
            this.label68 = new Label();
            this.label69 = new Label();
            this.numVol70 = new NumericUpDown();
            this.label70 = new Label();
            this.label71 = new Label();
            this.numVol75 = new NumericUpDown();
            this.label72 = new Label();
            this.label73 = new Label();
            this.numVol80 = new NumericUpDown();
            this.label74 = new Label();
            this.label75 = new Label();
            this.numVol85 = new NumericUpDown();
            this.label76 = new Label();
            this.label77 = new Label();
            this.numVol90 = new NumericUpDown();
            this.label78 = new Label();
            this.label79 = new Label();
            this.numVol95 = new NumericUpDown();
            this.label80 = new Label();
            this.label81 = new Label();
            this.numTankHeightMm = new NumericUpDown();
            this.label82 = new Label();
            this.label83 = new Label();
            this.pictureBox1 = new PictureBox();
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.numericUpDown1.BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.numDensityProbeTemp.BeginInit();
            this.tbGTempSensor3.BeginInit();
            this.tbGTempSensor2.BeginInit();
            this.tbGTempSensor1.BeginInit();
            this.numAverageTemp.BeginInit();
            this.numAvailableRoom.BeginInit();
            this.numGrossStdVol.BeginInit();
            this.numProductMassKG.BeginInit();
            this.numGrossObsVol.BeginInit();
            this.numProdTcDensity.BeginInit();
            this.numProdDensity.BeginInit();
            this.numShellCapacity.BeginInit();
            this.numWaterVolume.BeginInit();
            this.numMaxSafeFillCapacity.BeginInit();
            this.numTcVolume.BeginInit();
            this.numWaterLevelMm.BeginInit();
            this.numProlLevelMm.BeginInit();
            this.tabPage4.SuspendLayout();
            this.numVol50.BeginInit();
            this.numVol5.BeginInit();
            this.numVol10.BeginInit();
            this.numVol15.BeginInit();
            this.numVol20.BeginInit();
            this.numVol25.BeginInit();
            this.numVol30.BeginInit();
            this.numVol35.BeginInit();
            this.numVol40.BeginInit();
            this.numVol45.BeginInit();
            this.numVol100.BeginInit();
            this.numVol55.BeginInit();
            this.numVol60.BeginInit();
            this.numVol65.BeginInit();
            this.numVol70.BeginInit();
            this.numVol75.BeginInit();
            this.numVol80.BeginInit();
            this.numVol85.BeginInit();
            this.numVol90.BeginInit();
            this.numVol95.BeginInit();
            this.numTankHeightMm.BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = StringDecoder.Decode(47286);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(587, 299);
            this.tabControl1.TabIndex = 0;

            this.tabPage1.Controls.Add(this.numericUpDown1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cbGrade);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = StringDecoder.Decode(49566);
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(579, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = StringDecoder.Decode(50175);
            this.tabPage1.UseVisualStyleBackColor = true;

            this.numericUpDown1.Location = new System.Drawing.Point(67, 54);
            this.numericUpDown1.Name = StringDecoder.Decode(50192);
            this.numericUpDown1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown1.TabIndex = 10;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 56);
            this.label1.Name = StringDecoder.Decode(50209);
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = StringDecoder.Decode(50224);

            this.cbGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGrade.FormattingEnabled = true;
            this.cbGrade.Location = new System.Drawing.Point(67, 26);
            this.cbGrade.Name = StringDecoder.Decode(50241);
            this.cbGrade.Size = new System.Drawing.Size(494, 21);
            this.cbGrade.TabIndex = 4;

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 29);
            this.label2.Name = StringDecoder.Decode(46430);
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = StringDecoder.Decode(50256);

            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.clbAlarmStatus);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.clbSubStatus);
            this.tabPage2.Controls.Add(this.cbMainStatus);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = StringDecoder.Decode(49137);
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(579, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = StringDecoder.Decode(49156);
            this.tabPage2.UseVisualStyleBackColor = true;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 78);
            this.label3.Name = StringDecoder.Decode(48432);
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = StringDecoder.Decode(50269);

            this.clbAlarmStatus.FormattingEnabled = true;
            this.clbAlarmStatus.Location = new System.Drawing.Point(224, 94);
            this.clbAlarmStatus.Name = StringDecoder.Decode(50296);
            this.clbAlarmStatus.Size = new System.Drawing.Size(256, 139);
            this.clbAlarmStatus.TabIndex = 11;
            this.clbAlarmStatus.MouseMove += this.AlarmList_MouseMove;

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 78);
            this.label4.Name = StringDecoder.Decode(47347);
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = StringDecoder.Decode(47362);

            this.clbSubStatus.FormattingEnabled = true;
            this.clbSubStatus.Location = new System.Drawing.Point(9, 94);
            this.clbSubStatus.Name = StringDecoder.Decode(47621);
            this.clbSubStatus.Size = new System.Drawing.Size(159, 139);
            this.clbSubStatus.TabIndex = 8;

            this.cbMainStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMainStatus.FormattingEnabled = true;
            this.cbMainStatus.Items.AddRange(new object[]
            {
                StringDecoder.Decode(47642),
                StringDecoder.Decode(47667),
                StringDecoder.Decode(47680),
                StringDecoder.Decode(47689),
                StringDecoder.Decode(47700),
                StringDecoder.Decode(47719),
                StringDecoder.Decode(47748),
                StringDecoder.Decode(47765),
                StringDecoder.Decode(47796),
                StringDecoder.Decode(47835),
                StringDecoder.Decode(47852),
                StringDecoder.Decode(47883),
                StringDecoder.Decode(47922),
                StringDecoder.Decode(47945)
            });
            this.cbMainStatus.Location = new System.Drawing.Point(73, 26);
            this.cbMainStatus.Name = StringDecoder.Decode(47994);
            this.cbMainStatus.Size = new System.Drawing.Size(151, 21);
            this.cbMainStatus.TabIndex = 7;
            this.cbMainStatus.SelectedIndexChanged += this.MainStateCombo_SelectedIndexChanged;

            this.label5.Location = new System.Drawing.Point(230, 26);
            this.label5.Name = StringDecoder.Decode(49493);
            this.label5.Size = new System.Drawing.Size(342, 40);
            this.label5.TabIndex = 6;
            this.label5.Text = StringDecoder.Decode(48032);

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 29);
            this.label6.Name = StringDecoder.Decode(48017);
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = StringDecoder.Decode(48032);

            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Controls.Add(this.dtpTimestamp);
            this.tabPage3.Controls.Add(this.numDensityProbeTemp);
            this.tabPage3.Controls.Add(this.tbGTempSensor3);
            this.tabPage3.Controls.Add(this.tbGTempSensor2);
            this.tabPage3.Controls.Add(this.tbGTempSensor1);
            this.tabPage3.Controls.Add(this.numAverageTemp);
            this.tabPage3.Controls.Add(this.numAvailableRoom);
            this.tabPage3.Controls.Add(this.numGrossStdVol);
            this.tabPage3.Controls.Add(this.numProductMassKG);
            this.tabPage3.Controls.Add(this.numGrossObsVol);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.numProdTcDensity);
            this.tabPage3.Controls.Add(this.numProdDensity);
            this.tabPage3.Controls.Add(this.numShellCapacity);
            this.tabPage3.Controls.Add(this.numWaterVolume);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.label21);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.label23);
            this.tabPage3.Controls.Add(this.label24);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.label26);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.label29);
            this.tabPage3.Controls.Add(this.numMaxSafeFillCapacity);
            this.tabPage3.Controls.Add(this.numTcVolume);
            this.tabPage3.Controls.Add(this.label30);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.numWaterLevelMm);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.label39);
            this.tabPage3.Controls.Add(this.numProlLevelMm);
            this.tabPage3.Controls.Add(this.label40);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = StringDecoder.Decode(47309);
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(579, 273);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = StringDecoder.Decode(50321);
            this.tabPage3.UseVisualStyleBackColor = true;

            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(277, 10);
            this.panel1.Name = StringDecoder.Decode(50342);
            this.panel1.Size = new System.Drawing.Size(3, 257);
            this.panel1.TabIndex = 41;

            this.dtpTimestamp.Location = new System.Drawing.Point(15, 224);
            this.dtpTimestamp.Name = StringDecoder.Decode(50355);
            this.dtpTimestamp.Size = new System.Drawing.Size(200, 20);
            this.dtpTimestamp.TabIndex = 40;

            this.numDensityProbeTemp.DecimalPlaces = 1;
            this.numDensityProbeTemp.Font = new Font(StringDecoder.Decode(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numDensityProbeTemp.Location = new System.Drawing.Point(417, 134);
            this.numDensityProbeTemp.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numDensityProbeTemp.Name = StringDecoder.Decode(50421);
            this.numDensityProbeTemp.Size = new System.Drawing.Size(107, 20);
            this.numDensityProbeTemp.TabIndex = 39;
            this.numDensityProbeTemp.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numDensityProbeTemp, StringDecoder.Decode(50458));

            this.tbGTempSensor3.DecimalPlaces = 1;
            this.tbGTempSensor3.Location = new System.Drawing.Point(418, 230);
            this.tbGTempSensor3.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.tbGTempSensor3.Name = StringDecoder.Decode(50559);
            this.tbGTempSensor3.ReadOnly = true;
            this.tbGTempSensor3.Size = new System.Drawing.Size(107, 20);
            this.tbGTempSensor3.TabIndex = 39;
            this.tbGTempSensor3.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbGTempSensor3, StringDecoder.Decode(50586));

            this.tbGTempSensor2.DecimalPlaces = 1;
            this.tbGTempSensor2.Location = new System.Drawing.Point(418, 206);
            this.tbGTempSensor2.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.tbGTempSensor2.Name = StringDecoder.Decode(50695);
            this.tbGTempSensor2.ReadOnly = true;
            this.tbGTempSensor2.Size = new System.Drawing.Size(107, 20);
            this.tbGTempSensor2.TabIndex = 39;
            this.tbGTempSensor2.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbGTempSensor2, StringDecoder.Decode(50722));

            this.tbGTempSensor1.DecimalPlaces = 1;
            this.tbGTempSensor1.Location = new System.Drawing.Point(418, 182);
            this.tbGTempSensor1.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.tbGTempSensor1.Name = StringDecoder.Decode(50829);
            this.tbGTempSensor1.ReadOnly = true;
            this.tbGTempSensor1.Size = new System.Drawing.Size(107, 20);
            this.tbGTempSensor1.TabIndex = 39;
            this.tbGTempSensor1.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbGTempSensor1, StringDecoder.Decode(50856));

            this.numAverageTemp.DecimalPlaces = 1;
            this.numAverageTemp.Location = new System.Drawing.Point(418, 158);
            this.numAverageTemp.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numAverageTemp.Name = StringDecoder.Decode(50963);
            this.numAverageTemp.ReadOnly = true;
            this.numAverageTemp.Size = new System.Drawing.Size(107, 20);
            this.numAverageTemp.TabIndex = 39;
            this.numAverageTemp.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numAverageTemp, StringDecoder.Decode(50990));

            this.numAvailableRoom.DecimalPlaces = 2;
            this.numAvailableRoom.Location = new System.Drawing.Point(141, 157);
            this.numAvailableRoom.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numAvailableRoom.Name = StringDecoder.Decode(51089);
            this.numAvailableRoom.ReadOnly = true;
            this.numAvailableRoom.Size = new System.Drawing.Size(107, 20);
            this.numAvailableRoom.TabIndex = 38;
            this.numAvailableRoom.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numAvailableRoom, StringDecoder.Decode(51120));

            this.numGrossStdVol.DecimalPlaces = 2;
            this.numGrossStdVol.Font = new Font(StringDecoder.Decode(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numGrossStdVol.Location = new System.Drawing.Point(141, 133);
            this.numGrossStdVol.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numGrossStdVol.Name = StringDecoder.Decode(51308);
            this.numGrossStdVol.Size = new System.Drawing.Size(107, 20);
            this.numGrossStdVol.TabIndex = 37;
            this.numGrossStdVol.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numGrossStdVol, resources.GetString(StringDecoder.Decode(51335)));

            this.numProductMassKG.DecimalPlaces = 1;
            this.numProductMassKG.Location = new System.Drawing.Point(418, 62);
            this.numProductMassKG.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.numProductMassKG.Name = StringDecoder.Decode(51378);
            this.numProductMassKG.ReadOnly = true;
            this.numProductMassKG.Size = new System.Drawing.Size(107, 20);
            this.numProductMassKG.TabIndex = 36;
            this.numProductMassKG.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numProductMassKG, StringDecoder.Decode(51405));

            this.numGrossObsVol.DecimalPlaces = 2;
            this.numGrossObsVol.Location = new System.Drawing.Point(141, 109);
            this.numGrossObsVol.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numGrossObsVol.Name = StringDecoder.Decode(51476);
            this.numGrossObsVol.ReadOnly = true;
            this.numGrossObsVol.Size = new System.Drawing.Size(107, 20);
            this.numGrossObsVol.TabIndex = 36;
            this.numGrossObsVol.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numGrossObsVol, StringDecoder.Decode(51513));

            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(285, 234);
            this.label7.Name = StringDecoder.Decode(51751);
            this.label7.Size = new System.Drawing.Size(113, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = StringDecoder.Decode(51778);
            this.toolTip1.SetToolTip(this.label7, StringDecoder.Decode(50586));

            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(285, 210);
            this.label8.Name = StringDecoder.Decode(51821);
            this.label8.Size = new System.Drawing.Size(113, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = StringDecoder.Decode(51848);
            this.toolTip1.SetToolTip(this.label8, StringDecoder.Decode(50722));

            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 208);
            this.label9.Name = StringDecoder.Decode(51891);
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = StringDecoder.Decode(51906);

            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(285, 186);
            this.label10.Name = StringDecoder.Decode(51931);
            this.label10.Size = new System.Drawing.Size(113, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = StringDecoder.Decode(51958);
            this.toolTip1.SetToolTip(this.label10, StringDecoder.Decode(50856));

            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(285, 138);
            this.label11.Name = StringDecoder.Decode(52001);
            this.label11.Size = new System.Drawing.Size(134, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = StringDecoder.Decode(52016);
            this.toolTip1.SetToolTip(this.label11, StringDecoder.Decode(50458));

            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(285, 162);
            this.label12.Name = StringDecoder.Decode(52069);
            this.label12.Size = new System.Drawing.Size(109, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = StringDecoder.Decode(52084);
            this.toolTip1.SetToolTip(this.label12, StringDecoder.Decode(50990));

            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 161);
            this.label13.Name = StringDecoder.Decode(52125);
            this.label13.Size = new System.Drawing.Size(79, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = StringDecoder.Decode(52140);
            this.toolTip1.SetToolTip(this.label13, StringDecoder.Decode(51120));

            this.numProdTcDensity.Location = new System.Drawing.Point(418, 110);
            this.numProdTcDensity.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numProdTcDensity.Name = StringDecoder.Decode(52171);
            this.numProdTcDensity.ReadOnly = true;
            this.numProdTcDensity.Size = new System.Drawing.Size(107, 20);
            this.numProdTcDensity.TabIndex = 34;
            this.numProdTcDensity.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numProdTcDensity, StringDecoder.Decode(52208));

            this.numProdDensity.Location = new System.Drawing.Point(417, 86);
            this.numProdDensity.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numProdDensity.Name = StringDecoder.Decode(52342);
            this.numProdDensity.ReadOnly = true;
            this.numProdDensity.Size = new System.Drawing.Size(107, 20);
            this.numProdDensity.TabIndex = 34;
            this.numProdDensity.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numProdDensity, StringDecoder.Decode(52375));

            this.numShellCapacity.DecimalPlaces = 2;
            this.numShellCapacity.Font = new Font(StringDecoder.Decode(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numShellCapacity.Location = new System.Drawing.Point(418, 38);
            this.numShellCapacity.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numShellCapacity.Name = StringDecoder.Decode(52496);
            this.numShellCapacity.Size = new System.Drawing.Size(107, 20);
            this.numShellCapacity.TabIndex = 34;
            this.numShellCapacity.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numShellCapacity, StringDecoder.Decode(52527));

            this.numWaterVolume.DecimalPlaces = 2;
            this.numWaterVolume.Location = new System.Drawing.Point(141, 85);
            this.numWaterVolume.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numWaterVolume.Name = StringDecoder.Decode(52612);
            this.numWaterVolume.ReadOnly = true;
            this.numWaterVolume.Size = new System.Drawing.Size(107, 20);
            this.numWaterVolume.TabIndex = 34;
            this.numWaterVolume.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numWaterVolume, StringDecoder.Decode(52633));

            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 137);
            this.label14.Name = StringDecoder.Decode(52718);
            this.label14.Size = new System.Drawing.Size(118, 13);
            this.label14.TabIndex = 27;
            this.label14.Text = StringDecoder.Decode(52733);
            this.toolTip1.SetToolTip(this.label14, resources.GetString(StringDecoder.Decode(52778)));

            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(285, 66);
            this.label15.Name = StringDecoder.Decode(52809);
            this.label15.Size = new System.Drawing.Size(74, 13);
            this.label15.TabIndex = 23;
            this.label15.Text = StringDecoder.Decode(52824);
            this.toolTip1.SetToolTip(this.label15, StringDecoder.Decode(51405));

            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(531, 234);
            this.label16.Name = StringDecoder.Decode(52851);
            this.label16.Size = new System.Drawing.Size(18, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = StringDecoder.Decode(52866);

            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(531, 210);
            this.label17.Name = StringDecoder.Decode(52871);
            this.label17.Size = new System.Drawing.Size(18, 13);
            this.label17.TabIndex = 28;
            this.label17.Text = StringDecoder.Decode(52866);

            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 113);
            this.label18.Name = StringDecoder.Decode(52886);
            this.label18.Size = new System.Drawing.Size(121, 13);
            this.label18.TabIndex = 23;
            this.label18.Text = StringDecoder.Decode(52901);
            this.toolTip1.SetToolTip(this.label18, StringDecoder.Decode(51513));

            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(531, 186);
            this.label19.Name = StringDecoder.Decode(52946);
            this.label19.Size = new System.Drawing.Size(18, 13);
            this.label19.TabIndex = 28;
            this.label19.Text = StringDecoder.Decode(52866);

            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(531, 138);
            this.label20.Name = StringDecoder.Decode(52961);
            this.label20.Size = new System.Drawing.Size(18, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = StringDecoder.Decode(52866);

            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(531, 162);
            this.label21.Name = StringDecoder.Decode(52976);
            this.label21.Size = new System.Drawing.Size(18, 13);
            this.label21.TabIndex = 28;
            this.label21.Text = StringDecoder.Decode(52866);

            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(254, 161);
            this.label22.Name = StringDecoder.Decode(52991);
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 29;
            this.label22.Text = StringDecoder.Decode(53006);

            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(285, 114);
            this.label23.Name = StringDecoder.Decode(53009);
            this.label23.Size = new System.Drawing.Size(100, 13);
            this.label23.TabIndex = 24;
            this.label23.Text = StringDecoder.Decode(53024);
            this.toolTip1.SetToolTip(this.label23, StringDecoder.Decode(52208));

            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(285, 90);
            this.label24.Name = StringDecoder.Decode(53063);
            this.label24.Size = new System.Drawing.Size(83, 13);
            this.label24.TabIndex = 24;
            this.label24.Text = StringDecoder.Decode(53078);
            this.toolTip1.SetToolTip(this.label24, StringDecoder.Decode(52375));

            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(285, 42);
            this.label25.Name = StringDecoder.Decode(53111);
            this.label25.Size = new System.Drawing.Size(76, 13);
            this.label25.TabIndex = 24;
            this.label25.Text = StringDecoder.Decode(53126);
            this.toolTip1.SetToolTip(this.label25, StringDecoder.Decode(52527));

            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 89);
            this.label26.Name = StringDecoder.Decode(53157);
            this.label26.Size = new System.Drawing.Size(76, 13);
            this.label26.TabIndex = 24;
            this.label26.Text = StringDecoder.Decode(53172);
            this.toolTip1.SetToolTip(this.label26, StringDecoder.Decode(52633));

            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(254, 137);
            this.label27.Name = StringDecoder.Decode(53199);
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 30;
            this.label27.Text = StringDecoder.Decode(53006);

            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(531, 66);
            this.label28.Name = StringDecoder.Decode(53214);
            this.label28.Size = new System.Drawing.Size(19, 13);
            this.label28.TabIndex = 31;
            this.label28.Text = StringDecoder.Decode(53229);

            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(254, 113);
            this.label29.Name = StringDecoder.Decode(53234);
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 31;
            this.label29.Text = StringDecoder.Decode(53006);

            this.numMaxSafeFillCapacity.DecimalPlaces = 2;
            this.numMaxSafeFillCapacity.Location = new System.Drawing.Point(418, 14);
            this.numMaxSafeFillCapacity.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numMaxSafeFillCapacity.Name = StringDecoder.Decode(53249);
            this.numMaxSafeFillCapacity.ReadOnly = true;
            this.numMaxSafeFillCapacity.Size = new System.Drawing.Size(107, 20);
            this.numMaxSafeFillCapacity.TabIndex = 35;
            this.numMaxSafeFillCapacity.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numMaxSafeFillCapacity, StringDecoder.Decode(53290));

            this.numTcVolume.DecimalPlaces = 2;
            this.numTcVolume.Location = new System.Drawing.Point(141, 61);
            this.numTcVolume.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numTcVolume.Name = StringDecoder.Decode(53387);
            this.numTcVolume.ReadOnly = true;
            this.numTcVolume.Size = new System.Drawing.Size(107, 20);
            this.numTcVolume.TabIndex = 35;
            this.numTcVolume.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numTcVolume, StringDecoder.Decode(53424));

            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(531, 114);
            this.label30.Name = StringDecoder.Decode(53570);
            this.label30.Size = new System.Drawing.Size(32, 13);
            this.label30.TabIndex = 32;
            this.label30.Text = StringDecoder.Decode(53585);

            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(531, 90);
            this.label31.Name = StringDecoder.Decode(53594);
            this.label31.Size = new System.Drawing.Size(32, 13);
            this.label31.TabIndex = 32;
            this.label31.Text = StringDecoder.Decode(53585);

            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(531, 42);
            this.label32.Name = StringDecoder.Decode(53609);
            this.label32.Size = new System.Drawing.Size(13, 13);
            this.label32.TabIndex = 32;
            this.label32.Text = StringDecoder.Decode(53006);

            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(254, 89);
            this.label33.Name = StringDecoder.Decode(53624);
            this.label33.Size = new System.Drawing.Size(13, 13);
            this.label33.TabIndex = 32;
            this.label33.Text = StringDecoder.Decode(53006);

            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(285, 18);
            this.label34.Name = StringDecoder.Decode(53637);
            this.label34.Size = new System.Drawing.Size(108, 13);
            this.label34.TabIndex = 22;
            this.label34.Text = StringDecoder.Decode(53652);
            this.toolTip1.SetToolTip(this.label34, StringDecoder.Decode(53290));

            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(531, 18);
            this.label35.Name = StringDecoder.Decode(53699);
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 33;
            this.label35.Text = StringDecoder.Decode(53006);

            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 65);
            this.label36.Name = StringDecoder.Decode(49922);
            this.label36.Size = new System.Drawing.Size(118, 13);
            this.label36.TabIndex = 22;
            this.label36.Text = StringDecoder.Decode(53714);
            this.toolTip1.SetToolTip(this.label36, StringDecoder.Decode(53424));

            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(254, 65);
            this.label37.Name = StringDecoder.Decode(49610);
            this.label37.Size = new System.Drawing.Size(13, 13);
            this.label37.TabIndex = 33;
            this.label37.Text = StringDecoder.Decode(53006);

            this.numWaterLevelMm.DecimalPlaces = 1;
            this.numWaterLevelMm.Font = new Font(StringDecoder.Decode(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numWaterLevelMm.Location = new System.Drawing.Point(141, 37);
            this.numWaterLevelMm.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numWaterLevelMm.Name = StringDecoder.Decode(53759);
            this.numWaterLevelMm.Size = new System.Drawing.Size(107, 20);
            this.numWaterLevelMm.TabIndex = 21;
            this.numWaterLevelMm.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numWaterLevelMm, StringDecoder.Decode(53784));

            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 41);
            this.label38.Name = StringDecoder.Decode(49836);
            this.label38.Size = new System.Drawing.Size(64, 13);
            this.label38.TabIndex = 19;
            this.label38.Text = StringDecoder.Decode(53861);
            this.toolTip1.SetToolTip(this.label38, StringDecoder.Decode(53784));

            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(254, 41);
            this.label39.Name = StringDecoder.Decode(49874);
            this.label39.Size = new System.Drawing.Size(23, 13);
            this.label39.TabIndex = 20;
            this.label39.Text = StringDecoder.Decode(53886);

            this.numProlLevelMm.DecimalPlaces = 1;
            this.numProlLevelMm.Location = new System.Drawing.Point(141, 12);
            this.numProlLevelMm.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numProlLevelMm.Name = StringDecoder.Decode(53891);
            this.numProlLevelMm.ReadOnly = true;
            this.numProlLevelMm.Size = new System.Drawing.Size(107, 20);
            this.numProlLevelMm.TabIndex = 18;
            this.numProlLevelMm.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numProlLevelMm, StringDecoder.Decode(53920));

            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 16);
            this.label40.Name = StringDecoder.Decode(50039);
            this.label40.Size = new System.Drawing.Size(72, 13);
            this.label40.TabIndex = 17;
            this.label40.Text = StringDecoder.Decode(54078);
            this.toolTip1.SetToolTip(this.label40, StringDecoder.Decode(53920));

            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(254, 16);
            this.label41.Name = StringDecoder.Decode(46169);
            this.label41.Size = new System.Drawing.Size(23, 13);
            this.label41.TabIndex = 16;
            this.label41.Text = StringDecoder.Decode(53886);

            this.tabPage4.Controls.Add(this.numVol50);
            this.tabPage4.Controls.Add(this.label42);
            this.tabPage4.Controls.Add(this.label43);
            this.tabPage4.Controls.Add(this.numVol5);
            this.tabPage4.Controls.Add(this.label44);
            this.tabPage4.Controls.Add(this.numVol10);
            this.tabPage4.Controls.Add(this.label45);
            this.tabPage4.Controls.Add(this.label46);
            this.tabPage4.Controls.Add(this.label47);
            this.tabPage4.Controls.Add(this.numVol15);
            this.tabPage4.Controls.Add(this.label48);
            this.tabPage4.Controls.Add(this.label49);
            this.tabPage4.Controls.Add(this.numVol20);
            this.tabPage4.Controls.Add(this.label50);
            this.tabPage4.Controls.Add(this.label51);
            this.tabPage4.Controls.Add(this.numVol25);
            this.tabPage4.Controls.Add(this.label52);
            this.tabPage4.Controls.Add(this.label53);
            this.tabPage4.Controls.Add(this.numVol30);
            this.tabPage4.Controls.Add(this.label54);
            this.tabPage4.Controls.Add(this.label55);
            this.tabPage4.Controls.Add(this.numVol35);
            this.tabPage4.Controls.Add(this.label56);
            this.tabPage4.Controls.Add(this.label57);
            this.tabPage4.Controls.Add(this.numVol40);
            this.tabPage4.Controls.Add(this.label58);
            this.tabPage4.Controls.Add(this.label59);
            this.tabPage4.Controls.Add(this.numVol45);
            this.tabPage4.Controls.Add(this.label60);
            this.tabPage4.Controls.Add(this.label61);
            this.tabPage4.Controls.Add(this.numVol100);
            this.tabPage4.Controls.Add(this.label62);
            this.tabPage4.Controls.Add(this.label63);
            this.tabPage4.Controls.Add(this.numVol55);
            this.tabPage4.Controls.Add(this.label64);
            this.tabPage4.Controls.Add(this.numVol60);
            this.tabPage4.Controls.Add(this.label65);
            this.tabPage4.Controls.Add(this.label66);
            this.tabPage4.Controls.Add(this.label67);
            this.tabPage4.Controls.Add(this.numVol65);
            this.tabPage4.Controls.Add(this.label68);
            this.tabPage4.Controls.Add(this.label69);
            this.tabPage4.Controls.Add(this.numVol70);
            this.tabPage4.Controls.Add(this.label70);
            this.tabPage4.Controls.Add(this.label71);
            this.tabPage4.Controls.Add(this.numVol75);
            this.tabPage4.Controls.Add(this.label72);
            this.tabPage4.Controls.Add(this.label73);
            this.tabPage4.Controls.Add(this.numVol80);
            this.tabPage4.Controls.Add(this.label74);
            this.tabPage4.Controls.Add(this.label75);
            this.tabPage4.Controls.Add(this.numVol85);
            this.tabPage4.Controls.Add(this.label76);
            this.tabPage4.Controls.Add(this.label77);
            this.tabPage4.Controls.Add(this.numVol90);
            this.tabPage4.Controls.Add(this.label78);
            this.tabPage4.Controls.Add(this.label79);
            this.tabPage4.Controls.Add(this.numVol95);
            this.tabPage4.Controls.Add(this.label80);
            this.tabPage4.Controls.Add(this.label81);
            this.tabPage4.Controls.Add(this.numTankHeightMm);
            this.tabPage4.Controls.Add(this.label82);
            this.tabPage4.Controls.Add(this.label83);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = StringDecoder.Decode(54107);
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(579, 273);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = StringDecoder.Decode(54124);
            this.tabPage4.UseVisualStyleBackColor = true;

            this.numVol50.DecimalPlaces = 2;
            this.numVol50.Location = new System.Drawing.Point(331, 11);
            this.numVol50.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol50.Name = StringDecoder.Decode(54155);
            this.numVol50.ReadOnly = true;
            this.numVol50.Size = new System.Drawing.Size(107, 20);
            this.numVol50.TabIndex = 92;
            this.numVol50.TextAlign = HorizontalAlignment.Right;

            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(239, 15);
            this.label42.Name = StringDecoder.Decode(54170);
            this.label42.Size = new System.Drawing.Size(80, 13);
            this.label42.TabIndex = 90;
            this.label42.Text = StringDecoder.Decode(54185);

            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(444, 15);
            this.label43.Name = StringDecoder.Decode(54214);
            this.label43.Size = new System.Drawing.Size(13, 13);
            this.label43.TabIndex = 91;
            this.label43.Text = StringDecoder.Decode(53006);

            this.numVol5.DecimalPlaces = 2;
            this.numVol5.Location = new System.Drawing.Point(331, 243);
            this.numVol5.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol5.Name = StringDecoder.Decode(54229);
            this.numVol5.ReadOnly = true;
            this.numVol5.Size = new System.Drawing.Size(107, 20);
            this.numVol5.TabIndex = 89;
            this.numVol5.TextAlign = HorizontalAlignment.Right;

            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(239, 247);
            this.label44.Name = StringDecoder.Decode(54242);
            this.label44.Size = new System.Drawing.Size(74, 13);
            this.label44.TabIndex = 85;
            this.label44.Text = StringDecoder.Decode(54257);

            this.numVol10.DecimalPlaces = 2;
            this.numVol10.Location = new System.Drawing.Point(333, 217);
            this.numVol10.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol10.Name = StringDecoder.Decode(54284);
            this.numVol10.ReadOnly = true;
            this.numVol10.Size = new System.Drawing.Size(107, 20);
            this.numVol10.TabIndex = 88;
            this.numVol10.TextAlign = HorizontalAlignment.Right;

            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(444, 247);
            this.label45.Name = StringDecoder.Decode(54299);
            this.label45.Size = new System.Drawing.Size(13, 13);
            this.label45.TabIndex = 87;
            this.label45.Text = StringDecoder.Decode(53006);

            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(241, 221);
            this.label46.Name = StringDecoder.Decode(54314);
            this.label46.Size = new System.Drawing.Size(80, 13);
            this.label46.TabIndex = 84;
            this.label46.Text = StringDecoder.Decode(54329);

            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(444, 221);
            this.label47.Name = StringDecoder.Decode(54358);
            this.label47.Size = new System.Drawing.Size(13, 13);
            this.label47.TabIndex = 86;
            this.label47.Text = StringDecoder.Decode(53006);

            this.numVol15.DecimalPlaces = 2;
            this.numVol15.Location = new System.Drawing.Point(331, 191);
            this.numVol15.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol15.Name = StringDecoder.Decode(54373);
            this.numVol15.ReadOnly = true;
            this.numVol15.Size = new System.Drawing.Size(107, 20);
            this.numVol15.TabIndex = 83;
            this.numVol15.TextAlign = HorizontalAlignment.Right;

            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(239, 195);
            this.label48.Name = StringDecoder.Decode(54388);
            this.label48.Size = new System.Drawing.Size(80, 13);
            this.label48.TabIndex = 81;
            this.label48.Text = StringDecoder.Decode(54403);

            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(444, 195);
            this.label49.Name = StringDecoder.Decode(54432);
            this.label49.Size = new System.Drawing.Size(13, 13);
            this.label49.TabIndex = 82;
            this.label49.Text = StringDecoder.Decode(53006);

            this.numVol20.DecimalPlaces = 2;
            this.numVol20.Location = new System.Drawing.Point(331, 165);
            this.numVol20.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol20.Name = StringDecoder.Decode(54447);
            this.numVol20.ReadOnly = true;
            this.numVol20.Size = new System.Drawing.Size(107, 20);
            this.numVol20.TabIndex = 80;
            this.numVol20.TextAlign = HorizontalAlignment.Right;

            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(239, 169);
            this.label50.Name = StringDecoder.Decode(54462);
            this.label50.Size = new System.Drawing.Size(80, 13);
            this.label50.TabIndex = 78;
            this.label50.Text = StringDecoder.Decode(54477);

            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(444, 169);
            this.label51.Name = StringDecoder.Decode(54506);
            this.label51.Size = new System.Drawing.Size(13, 13);
            this.label51.TabIndex = 79;
            this.label51.Text = StringDecoder.Decode(53006);

            this.numVol25.DecimalPlaces = 2;
            this.numVol25.Location = new System.Drawing.Point(331, 139);
            this.numVol25.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol25.Name = StringDecoder.Decode(54521);
            this.numVol25.ReadOnly = true;
            this.numVol25.Size = new System.Drawing.Size(107, 20);
            this.numVol25.TabIndex = 77;
            this.numVol25.TextAlign = HorizontalAlignment.Right;

            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(239, 143);
            this.label52.Name = StringDecoder.Decode(54536);
            this.label52.Size = new System.Drawing.Size(80, 13);
            this.label52.TabIndex = 75;
            this.label52.Text = StringDecoder.Decode(54551);

            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(444, 143);
            this.label53.Name = StringDecoder.Decode(54580);
            this.label53.Size = new System.Drawing.Size(13, 13);
            this.label53.TabIndex = 76;
            this.label53.Text = StringDecoder.Decode(53006);

            this.numVol30.DecimalPlaces = 2;
            this.numVol30.Location = new System.Drawing.Point(331, 113);
            this.numVol30.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol30.Name = StringDecoder.Decode(54595);
            this.numVol30.ReadOnly = true;
            this.numVol30.Size = new System.Drawing.Size(107, 20);
            this.numVol30.TabIndex = 74;
            this.numVol30.TextAlign = HorizontalAlignment.Right;

            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(239, 117);
            this.label54.Name = StringDecoder.Decode(54610);
            this.label54.Size = new System.Drawing.Size(80, 13);
            this.label54.TabIndex = 72;
            this.label54.Text = StringDecoder.Decode(54625);

            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(444, 117);
            this.label55.Name = StringDecoder.Decode(54654);
            this.label55.Size = new System.Drawing.Size(13, 13);
            this.label55.TabIndex = 73;
            this.label55.Text = StringDecoder.Decode(53006);

            this.numVol35.DecimalPlaces = 2;
            this.numVol35.Location = new System.Drawing.Point(331, 88);
            this.numVol35.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol35.Name = StringDecoder.Decode(54669);
            this.numVol35.ReadOnly = true;
            this.numVol35.Size = new System.Drawing.Size(107, 20);
            this.numVol35.TabIndex = 71;
            this.numVol35.TextAlign = HorizontalAlignment.Right;

            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(239, 92);
            this.label56.Name = StringDecoder.Decode(54684);
            this.label56.Size = new System.Drawing.Size(80, 13);
            this.label56.TabIndex = 69;
            this.label56.Text = StringDecoder.Decode(54699);

            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(444, 92);
            this.label57.Name = StringDecoder.Decode(54728);
            this.label57.Size = new System.Drawing.Size(13, 13);
            this.label57.TabIndex = 70;
            this.label57.Text = StringDecoder.Decode(53006);

            this.numVol40.DecimalPlaces = 2;
            this.numVol40.Location = new System.Drawing.Point(331, 62);
            this.numVol40.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol40.Name = StringDecoder.Decode(54743);
            this.numVol40.ReadOnly = true;
            this.numVol40.Size = new System.Drawing.Size(107, 20);
            this.numVol40.TabIndex = 68;
            this.numVol40.TextAlign = HorizontalAlignment.Right;

            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(239, 66);
            this.label58.Name = StringDecoder.Decode(54758);
            this.label58.Size = new System.Drawing.Size(80, 13);
            this.label58.TabIndex = 66;
            this.label58.Text = StringDecoder.Decode(54773);

            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(444, 66);
            this.label59.Name = StringDecoder.Decode(54802);
            this.label59.Size = new System.Drawing.Size(13, 13);
            this.label59.TabIndex = 67;
            this.label59.Text = StringDecoder.Decode(53006);

            this.numVol45.DecimalPlaces = 2;
            this.numVol45.Location = new System.Drawing.Point(331, 37);
            this.numVol45.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol45.Name = StringDecoder.Decode(54817);
            this.numVol45.ReadOnly = true;
            this.numVol45.Size = new System.Drawing.Size(107, 20);
            this.numVol45.TabIndex = 65;
            this.numVol45.TextAlign = HorizontalAlignment.Right;

            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(239, 41);
            this.label60.Name = StringDecoder.Decode(54832);
            this.label60.Size = new System.Drawing.Size(80, 13);
            this.label60.TabIndex = 63;
            this.label60.Text = StringDecoder.Decode(54847);

            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(444, 41);
            this.label61.Name = StringDecoder.Decode(54876);
            this.label61.Size = new System.Drawing.Size(13, 13);
            this.label61.TabIndex = 64;
            this.label61.Text = StringDecoder.Decode(53006);

            this.numVol100.DecimalPlaces = 2;
            this.numVol100.Location = new System.Drawing.Point(98, 11);
            this.numVol100.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol100.Name = StringDecoder.Decode(54891);
            this.numVol100.ReadOnly = true;
            this.numVol100.Size = new System.Drawing.Size(107, 20);
            this.numVol100.TabIndex = 62;
            this.numVol100.TextAlign = HorizontalAlignment.Right;

            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(6, 15);
            this.label62.Name = StringDecoder.Decode(54908);
            this.label62.Size = new System.Drawing.Size(86, 13);
            this.label62.TabIndex = 60;
            this.label62.Text = StringDecoder.Decode(54923);

            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(211, 15);
            this.label63.Name = StringDecoder.Decode(54954);
            this.label63.Size = new System.Drawing.Size(13, 13);
            this.label63.TabIndex = 61;
            this.label63.Text = StringDecoder.Decode(53006);

            this.numVol55.DecimalPlaces = 2;
            this.numVol55.Location = new System.Drawing.Point(100, 243);
            this.numVol55.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol55.Name = StringDecoder.Decode(54969);
            this.numVol55.ReadOnly = true;
            this.numVol55.Size = new System.Drawing.Size(107, 20);
            this.numVol55.TabIndex = 59;
            this.numVol55.TextAlign = HorizontalAlignment.Right;

            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(6, 247);
            this.label64.Name = StringDecoder.Decode(54984);
            this.label64.Size = new System.Drawing.Size(80, 13);
            this.label64.TabIndex = 57;
            this.label64.Text = StringDecoder.Decode(54999);

            this.numVol60.DecimalPlaces = 2;
            this.numVol60.Location = new System.Drawing.Point(100, 217);
            this.numVol60.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol60.Name = StringDecoder.Decode(55028);
            this.numVol60.ReadOnly = true;
            this.numVol60.Size = new System.Drawing.Size(107, 20);
            this.numVol60.TabIndex = 59;
            this.numVol60.TextAlign = HorizontalAlignment.Right;

            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(211, 247);
            this.label65.Name = StringDecoder.Decode(55043);
            this.label65.Size = new System.Drawing.Size(13, 13);
            this.label65.TabIndex = 58;
            this.label65.Text = StringDecoder.Decode(53006);

            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(8, 221);
            this.label66.Name = StringDecoder.Decode(55058);
            this.label66.Size = new System.Drawing.Size(80, 13);
            this.label66.TabIndex = 57;
            this.label66.Text = StringDecoder.Decode(55073);

            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(211, 221);
            this.label67.Name = StringDecoder.Decode(55102);
            this.label67.Size = new System.Drawing.Size(13, 13);
            this.label67.TabIndex = 58;
            this.label67.Text = StringDecoder.Decode(53006);

            this.numVol65.DecimalPlaces = 2;
            this.numVol65.Location = new System.Drawing.Point(98, 191);
            this.numVol65.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol65.Name = StringDecoder.Decode(55117);
            this.numVol65.ReadOnly = true;
            this.numVol65.Size = new System.Drawing.Size(107, 20);
            this.numVol65.TabIndex = 56;
            this.numVol65.TextAlign = HorizontalAlignment.Right;

            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(6, 195);
            this.label68.Name = StringDecoder.Decode(55132);
            this.label68.Size = new System.Drawing.Size(80, 13);
            this.label68.TabIndex = 54;
            this.label68.Text = StringDecoder.Decode(55147);

            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(211, 195);
            this.label69.Name = StringDecoder.Decode(55176);
            this.label69.Size = new System.Drawing.Size(13, 13);
            this.label69.TabIndex = 55;
            this.label69.Text = StringDecoder.Decode(53006);

            this.numVol70.DecimalPlaces = 2;
            this.numVol70.Location = new System.Drawing.Point(98, 165);
            this.numVol70.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol70.Name = StringDecoder.Decode(55191);
            this.numVol70.ReadOnly = true;
            this.numVol70.Size = new System.Drawing.Size(107, 20);
            this.numVol70.TabIndex = 53;
            this.numVol70.TextAlign = HorizontalAlignment.Right;

            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(6, 169);
            this.label70.Name = StringDecoder.Decode(55206);
            this.label70.Size = new System.Drawing.Size(80, 13);
            this.label70.TabIndex = 51;
            this.label70.Text = StringDecoder.Decode(55221);

            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(211, 169);
            this.label71.Name = StringDecoder.Decode(55250);
            this.label71.Size = new System.Drawing.Size(13, 13);
            this.label71.TabIndex = 52;
            this.label71.Text = StringDecoder.Decode(53006);

            this.numVol75.DecimalPlaces = 2;
            this.numVol75.Location = new System.Drawing.Point(98, 139);
            this.numVol75.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol75.Name = StringDecoder.Decode(55265);
            this.numVol75.ReadOnly = true;
            this.numVol75.Size = new System.Drawing.Size(107, 20);
            this.numVol75.TabIndex = 50;
            this.numVol75.TextAlign = HorizontalAlignment.Right;

            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(6, 143);
            this.label72.Name = StringDecoder.Decode(55280);
            this.label72.Size = new System.Drawing.Size(80, 13);
            this.label72.TabIndex = 48;
            this.label72.Text = StringDecoder.Decode(55295);

            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(211, 143);
            this.label73.Name = StringDecoder.Decode(55324);
            this.label73.Size = new System.Drawing.Size(13, 13);
            this.label73.TabIndex = 49;
            this.label73.Text = StringDecoder.Decode(53006);

            this.numVol80.DecimalPlaces = 2;
            this.numVol80.Location = new System.Drawing.Point(98, 113);
            this.numVol80.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol80.Name = StringDecoder.Decode(55339);
            this.numVol80.ReadOnly = true;
            this.numVol80.Size = new System.Drawing.Size(107, 20);
            this.numVol80.TabIndex = 47;
            this.numVol80.TextAlign = HorizontalAlignment.Right;

            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(6, 117);
            this.label74.Name = StringDecoder.Decode(55354);
            this.label74.Size = new System.Drawing.Size(80, 13);
            this.label74.TabIndex = 45;
            this.label74.Text = StringDecoder.Decode(55369);

            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(211, 117);
            this.label75.Name = StringDecoder.Decode(55398);
            this.label75.Size = new System.Drawing.Size(13, 13);
            this.label75.TabIndex = 46;
            this.label75.Text = StringDecoder.Decode(53006);

            this.numVol85.DecimalPlaces = 2;
            this.numVol85.Location = new System.Drawing.Point(98, 88);
            this.numVol85.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol85.Name = StringDecoder.Decode(55413);
            this.numVol85.ReadOnly = true;
            this.numVol85.Size = new System.Drawing.Size(107, 20);
            this.numVol85.TabIndex = 44;
            this.numVol85.TextAlign = HorizontalAlignment.Right;

            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(6, 92);
            this.label76.Name = StringDecoder.Decode(55428);
            this.label76.Size = new System.Drawing.Size(80, 13);
            this.label76.TabIndex = 42;
            this.label76.Text = StringDecoder.Decode(55443);

            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(211, 92);
            this.label77.Name = StringDecoder.Decode(55472);
            this.label77.Size = new System.Drawing.Size(13, 13);
            this.label77.TabIndex = 43;
            this.label77.Text = StringDecoder.Decode(53006);

            this.numVol90.DecimalPlaces = 2;
            this.numVol90.Location = new System.Drawing.Point(98, 62);
            this.numVol90.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol90.Name = StringDecoder.Decode(55487);
            this.numVol90.ReadOnly = true;
            this.numVol90.Size = new System.Drawing.Size(107, 20);
            this.numVol90.TabIndex = 41;
            this.numVol90.TextAlign = HorizontalAlignment.Right;

            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(6, 66);
            this.label78.Name = StringDecoder.Decode(55502);
            this.label78.Size = new System.Drawing.Size(80, 13);
            this.label78.TabIndex = 39;
            this.label78.Text = StringDecoder.Decode(55517);

            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(211, 66);
            this.label79.Name = StringDecoder.Decode(55546);
            this.label79.Size = new System.Drawing.Size(13, 13);
            this.label79.TabIndex = 40;
            this.label79.Text = StringDecoder.Decode(53006);

            this.numVol95.DecimalPlaces = 2;
            this.numVol95.Location = new System.Drawing.Point(98, 37);
            this.numVol95.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numVol95.Name = StringDecoder.Decode(55561);
            this.numVol95.ReadOnly = true;
            this.numVol95.Size = new System.Drawing.Size(107, 20);
            this.numVol95.TabIndex = 38;
            this.numVol95.TextAlign = HorizontalAlignment.Right;

            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(6, 41);
            this.label80.Name = StringDecoder.Decode(55576);
            this.label80.Size = new System.Drawing.Size(80, 13);
            this.label80.TabIndex = 36;
            this.label80.Text = StringDecoder.Decode(55591);

            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(211, 41);
            this.label81.Name = StringDecoder.Decode(55620);
            this.label81.Size = new System.Drawing.Size(13, 13);
            this.label81.TabIndex = 37;
            this.label81.Text = StringDecoder.Decode(53006);

            this.numTankHeightMm.DecimalPlaces = 1;
            this.numTankHeightMm.Font = new Font(StringDecoder.Decode(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numTankHeightMm.Location = new System.Drawing.Point(476, 30);
            this.numTankHeightMm.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numTankHeightMm.Name = StringDecoder.Decode(55635);
            this.numTankHeightMm.Size = new System.Drawing.Size(96, 20);
            this.numTankHeightMm.TabIndex = 21;
            this.numTankHeightMm.TextAlign = HorizontalAlignment.Right;

            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(509, 13);
            this.label82.Name = StringDecoder.Decode(55660);
            this.label82.Size = new System.Drawing.Size(67, 13);
            this.label82.TabIndex = 20;
            this.label82.Text = StringDecoder.Decode(55675);

            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(553, 53);
            this.label83.Name = StringDecoder.Decode(55700);
            this.label83.Size = new System.Drawing.Size(23, 13);
            this.label83.TabIndex = 19;
            this.label83.Text = StringDecoder.Decode(53886);

            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = Properties.Resources.tank;
            this.pictureBox1.Location = new System.Drawing.Point(3, 313);
            this.pictureBox1.Name = StringDecoder.Decode(47157);
            this.pictureBox1.Size = new System.Drawing.Size(39, 37);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;

            this.buttonCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(524, 317);
            this.buttonCancel.Name = StringDecoder.Decode(48055);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = StringDecoder.Decode(48074);
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.buttonOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(443, 317);
            this.buttonOk.Name = StringDecoder.Decode(48087);
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = StringDecoder.Decode(48098);
            this.buttonOk.UseVisualStyleBackColor = true;

            base.AcceptButton = this.buttonOk;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new System.Drawing.Size(611, 352);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.tabControl1);
            base.Name = StringDecoder.Decode(55715);
            base.ShowIcon = false;
            this.Text = StringDecoder.Decode(55715);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.numericUpDown1.EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.numDensityProbeTemp.EndInit();
            this.tbGTempSensor3.EndInit();
            this.tbGTempSensor2.EndInit();
            this.tbGTempSensor1.EndInit();
            this.numAverageTemp.EndInit();
            this.numAvailableRoom.EndInit();
            this.numGrossStdVol.EndInit();
            this.numProductMassKG.EndInit();
            this.numGrossObsVol.EndInit();
            this.numProdTcDensity.EndInit();
            this.numProdDensity.EndInit();
            this.numShellCapacity.EndInit();
            this.numWaterVolume.EndInit();
            this.numMaxSafeFillCapacity.EndInit();
            this.numTcVolume.EndInit();
            this.numWaterLevelMm.EndInit();
            this.numProlLevelMm.EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.numVol50.EndInit();
            this.numVol5.EndInit();
            this.numVol10.EndInit();
            this.numVol15.EndInit();
            this.numVol20.EndInit();
            this.numVol25.EndInit();
            this.numVol30.EndInit();
            this.numVol35.EndInit();
            this.numVol40.EndInit();
            this.numVol45.EndInit();
            this.numVol100.EndInit();
            this.numVol55.EndInit();
            this.numVol60.EndInit();
            this.numVol65.EndInit();
            this.numVol70.EndInit();
            this.numVol75.EndInit();
            this.numVol80.EndInit();
            this.numVol85.EndInit();
            this.numVol90.EndInit();
            this.numVol95.EndInit();
            this.numTankHeightMm.EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
