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
            this.comboBox1 = new ComboBox();
            this.label2 = new Label();
            this.tabPage2 = new TabPage();
            this.label3 = new Label();
            this.checkedListBox1 = new CheckedListBox();
            this.label4 = new Label();
            this.checkedListBox2 = new CheckedListBox();
            this.comboBox2 = new ComboBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.tabPage3 = new TabPage();
            this.panel1 = new Panel();
            this.dateTimePicker1 = new DateTimePicker();
            this.numericUpDown2 = new NumericUpDown();
            this.numericUpDown3 = new NumericUpDown();
            this.numericUpDown4 = new NumericUpDown();
            this.numericUpDown5 = new NumericUpDown();
            this.numericUpDown6 = new NumericUpDown();
            this.numericUpDown7 = new NumericUpDown();
            this.numericUpDown8 = new NumericUpDown();
            this.numericUpDown9 = new NumericUpDown();
            this.numericUpDown10 = new NumericUpDown();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.numericUpDown11 = new NumericUpDown();
            this.numericUpDown12 = new NumericUpDown();
            this.numericUpDown13 = new NumericUpDown();
            this.numericUpDown14 = new NumericUpDown();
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
            this.numericUpDown15 = new NumericUpDown();
            this.numericUpDown16 = new NumericUpDown();
            this.label30 = new Label();
            this.label31 = new Label();
            this.label32 = new Label();
            this.label33 = new Label();
            this.label34 = new Label();
            this.label35 = new Label();
            this.label36 = new Label();
            this.label37 = new Label();
            this.numericUpDown17 = new NumericUpDown();
            this.label38 = new Label();
            this.label39 = new Label();
            this.numericUpDown18 = new NumericUpDown();
            this.label40 = new Label();
            this.label41 = new Label();
            this.tabPage4 = new TabPage();
            this.numericUpDown19 = new NumericUpDown();
            this.label42 = new Label();
            this.label43 = new Label();
            this.numericUpDown20 = new NumericUpDown();
            this.label44 = new Label();
            this.numericUpDown21 = new NumericUpDown();
            this.label45 = new Label();
            this.label46 = new Label();
            this.label47 = new Label();
            this.numericUpDown22 = new NumericUpDown();
            this.label48 = new Label();
            this.label49 = new Label();
            this.numericUpDown23 = new NumericUpDown();
            this.label50 = new Label();
            this.label51 = new Label();
            this.numericUpDown24 = new NumericUpDown();
            this.label52 = new Label();
            this.label53 = new Label();
            this.numericUpDown25 = new NumericUpDown();
            this.label54 = new Label();
            this.label55 = new Label();
            this.numericUpDown26 = new NumericUpDown();
            this.label56 = new Label();
            this.label57 = new Label();
            this.numericUpDown27 = new NumericUpDown();
            this.label58 = new Label();
            this.label59 = new Label();
            this.numericUpDown28 = new NumericUpDown();
            this.label60 = new Label();
            this.label61 = new Label();
            this.numericUpDown29 = new NumericUpDown();
            this.label62 = new Label();
            this.label63 = new Label();
            this.numericUpDown30 = new NumericUpDown();
            this.label64 = new Label();
            this.numericUpDown31 = new NumericUpDown();
            this.label65 = new Label();
            this.label66 = new Label();
            this.label67 = new Label();
            this.numericUpDown32 = new NumericUpDown();
            this.label68 = new Label();
            this.label69 = new Label();
            this.numericUpDown33 = new NumericUpDown();
            this.label70 = new Label();
            this.label71 = new Label();
            this.numericUpDown34 = new NumericUpDown();
            this.label72 = new Label();
            this.label73 = new Label();
            this.numericUpDown35 = new NumericUpDown();
            this.label74 = new Label();
            this.label75 = new Label();
            this.numericUpDown36 = new NumericUpDown();
            this.label76 = new Label();
            this.label77 = new Label();
            this.numericUpDown37 = new NumericUpDown();
            this.label78 = new Label();
            this.label79 = new Label();
            this.numericUpDown38 = new NumericUpDown();
            this.label80 = new Label();
            this.label81 = new Label();
            this.numericUpDown39 = new NumericUpDown();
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
            this.numericUpDown2.BeginInit();
            this.numericUpDown3.BeginInit();
            this.numericUpDown4.BeginInit();
            this.numericUpDown5.BeginInit();
            this.numericUpDown6.BeginInit();
            this.numericUpDown7.BeginInit();
            this.numericUpDown8.BeginInit();
            this.numericUpDown9.BeginInit();
            this.numericUpDown10.BeginInit();
            this.numericUpDown11.BeginInit();
            this.numericUpDown12.BeginInit();
            this.numericUpDown13.BeginInit();
            this.numericUpDown14.BeginInit();
            this.numericUpDown15.BeginInit();
            this.numericUpDown16.BeginInit();
            this.numericUpDown17.BeginInit();
            this.numericUpDown18.BeginInit();
            this.tabPage4.SuspendLayout();
            this.numericUpDown19.BeginInit();
            this.numericUpDown20.BeginInit();
            this.numericUpDown21.BeginInit();
            this.numericUpDown22.BeginInit();
            this.numericUpDown23.BeginInit();
            this.numericUpDown24.BeginInit();
            this.numericUpDown25.BeginInit();
            this.numericUpDown26.BeginInit();
            this.numericUpDown27.BeginInit();
            this.numericUpDown28.BeginInit();
            this.numericUpDown29.BeginInit();
            this.numericUpDown30.BeginInit();
            this.numericUpDown31.BeginInit();
            this.numericUpDown32.BeginInit();
            this.numericUpDown33.BeginInit();
            this.numericUpDown34.BeginInit();
            this.numericUpDown35.BeginInit();
            this.numericUpDown36.BeginInit();
            this.numericUpDown37.BeginInit();
            this.numericUpDown38.BeginInit();
            this.numericUpDown39.BeginInit();
            this.pictureBox1.BeginInit();
            base.SuspendLayout();

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47286);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(587, 299);
            this.tabControl1.TabIndex = 0;

            this.tabPage1.Controls.Add(this.numericUpDown1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.comboBox1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49566);
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(579, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50175);
            this.tabPage1.UseVisualStyleBackColor = true;

            this.numericUpDown1.Location = new System.Drawing.Point(67, 54);
            this.numericUpDown1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50192);
            this.numericUpDown1.Size = new System.Drawing.Size(63, 20);
            this.numericUpDown1.TabIndex = 10;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 56);
            this.label1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50209);
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50224);

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(67, 26);
            this.comboBox1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50241);
            this.comboBox1.Size = new System.Drawing.Size(494, 21);
            this.comboBox1.TabIndex = 4;

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 29);
            this.label2.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(46430);
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50256);

            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.checkedListBox1);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.checkedListBox2);
            this.tabPage2.Controls.Add(this.comboBox2);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49137);
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(579, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49156);
            this.tabPage2.UseVisualStyleBackColor = true;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 78);
            this.label3.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48432);
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50269);

            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(224, 94);
            this.checkedListBox1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50296);
            this.checkedListBox1.Size = new System.Drawing.Size(256, 139);
            this.checkedListBox1.TabIndex = 11;
            this.checkedListBox1.MouseMove += this.checkedListBox1_MouseMove;

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 78);
            this.label4.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47347);
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47362);

            this.checkedListBox2.FormattingEnabled = true;
            this.checkedListBox2.Location = new System.Drawing.Point(9, 94);
            this.checkedListBox2.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47621);
            this.checkedListBox2.Size = new System.Drawing.Size(159, 139);
            this.checkedListBox2.TabIndex = 8;

            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[]
            {
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47642),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47667),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47680),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47689),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47700),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47719),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47748),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47765),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47796),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47835),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47852),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47883),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47922),
                A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47945)
            });
            this.comboBox2.Location = new System.Drawing.Point(73, 26);
            this.comboBox2.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47994);
            this.comboBox2.Size = new System.Drawing.Size(151, 21);
            this.comboBox2.TabIndex = 7;
            this.comboBox2.SelectedIndexChanged += this.comboBox2_SelectedIndexChanged;

            this.label5.Location = new System.Drawing.Point(230, 26);
            this.label5.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49493);
            this.label5.Size = new System.Drawing.Size(342, 40);
            this.label5.TabIndex = 6;
            this.label5.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48032);

            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 29);
            this.label6.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48017);
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48032);

            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Controls.Add(this.dateTimePicker1);
            this.tabPage3.Controls.Add(this.numericUpDown2);
            this.tabPage3.Controls.Add(this.numericUpDown3);
            this.tabPage3.Controls.Add(this.numericUpDown4);
            this.tabPage3.Controls.Add(this.numericUpDown5);
            this.tabPage3.Controls.Add(this.numericUpDown6);
            this.tabPage3.Controls.Add(this.numericUpDown7);
            this.tabPage3.Controls.Add(this.numericUpDown8);
            this.tabPage3.Controls.Add(this.numericUpDown9);
            this.tabPage3.Controls.Add(this.numericUpDown10);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label8);
            this.tabPage3.Controls.Add(this.label9);
            this.tabPage3.Controls.Add(this.label10);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.numericUpDown11);
            this.tabPage3.Controls.Add(this.numericUpDown12);
            this.tabPage3.Controls.Add(this.numericUpDown13);
            this.tabPage3.Controls.Add(this.numericUpDown14);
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
            this.tabPage3.Controls.Add(this.numericUpDown15);
            this.tabPage3.Controls.Add(this.numericUpDown16);
            this.tabPage3.Controls.Add(this.label30);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.numericUpDown17);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.label39);
            this.tabPage3.Controls.Add(this.numericUpDown18);
            this.tabPage3.Controls.Add(this.label40);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47309);
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(579, 273);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50321);
            this.tabPage3.UseVisualStyleBackColor = true;

            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(277, 10);
            this.panel1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50342);
            this.panel1.Size = new System.Drawing.Size(3, 257);
            this.panel1.TabIndex = 41;

            this.dateTimePicker1.Location = new System.Drawing.Point(15, 224);
            this.dateTimePicker1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50355);
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 40;

            this.numericUpDown2.DecimalPlaces = 1;
            this.numericUpDown2.Font = new Font(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numericUpDown2.Location = new System.Drawing.Point(417, 134);
            this.numericUpDown2.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown2.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50421);
            this.numericUpDown2.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown2.TabIndex = 39;
            this.numericUpDown2.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown2, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50458));

            this.numericUpDown3.DecimalPlaces = 1;
            this.numericUpDown3.Location = new System.Drawing.Point(418, 230);
            this.numericUpDown3.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown3.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50559);
            this.numericUpDown3.ReadOnly = true;
            this.numericUpDown3.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown3.TabIndex = 39;
            this.numericUpDown3.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown3, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50586));

            this.numericUpDown4.DecimalPlaces = 1;
            this.numericUpDown4.Location = new System.Drawing.Point(418, 206);
            this.numericUpDown4.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown4.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50695);
            this.numericUpDown4.ReadOnly = true;
            this.numericUpDown4.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown4.TabIndex = 39;
            this.numericUpDown4.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown4, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50722));

            this.numericUpDown5.DecimalPlaces = 1;
            this.numericUpDown5.Location = new System.Drawing.Point(418, 182);
            this.numericUpDown5.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown5.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50829);
            this.numericUpDown5.ReadOnly = true;
            this.numericUpDown5.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown5.TabIndex = 39;
            this.numericUpDown5.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown5, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50856));

            this.numericUpDown6.DecimalPlaces = 1;
            this.numericUpDown6.Location = new System.Drawing.Point(418, 158);
            this.numericUpDown6.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown6.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50963);
            this.numericUpDown6.ReadOnly = true;
            this.numericUpDown6.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown6.TabIndex = 39;
            this.numericUpDown6.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown6, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50990));

            this.numericUpDown7.DecimalPlaces = 2;
            this.numericUpDown7.Location = new System.Drawing.Point(141, 157);
            this.numericUpDown7.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown7.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51089);
            this.numericUpDown7.ReadOnly = true;
            this.numericUpDown7.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown7.TabIndex = 38;
            this.numericUpDown7.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown7, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51120));

            this.numericUpDown8.DecimalPlaces = 2;
            this.numericUpDown8.Font = new Font(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numericUpDown8.Location = new System.Drawing.Point(141, 133);
            this.numericUpDown8.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown8.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51308);
            this.numericUpDown8.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown8.TabIndex = 37;
            this.numericUpDown8.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown8, resources.GetString(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51335)));

            this.numericUpDown9.DecimalPlaces = 1;
            this.numericUpDown9.Location = new System.Drawing.Point(418, 62);
            this.numericUpDown9.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.numericUpDown9.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51378);
            this.numericUpDown9.ReadOnly = true;
            this.numericUpDown9.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown9.TabIndex = 36;
            this.numericUpDown9.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown9, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51405));

            this.numericUpDown10.DecimalPlaces = 2;
            this.numericUpDown10.Location = new System.Drawing.Point(141, 109);
            this.numericUpDown10.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown10.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51476);
            this.numericUpDown10.ReadOnly = true;
            this.numericUpDown10.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown10.TabIndex = 36;
            this.numericUpDown10.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown10, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51513));

            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(285, 234);
            this.label7.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51751);
            this.label7.Size = new System.Drawing.Size(113, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51778);
            this.toolTip1.SetToolTip(this.label7, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50586));

            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(285, 210);
            this.label8.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51821);
            this.label8.Size = new System.Drawing.Size(113, 13);
            this.label8.TabIndex = 26;
            this.label8.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51848);
            this.toolTip1.SetToolTip(this.label8, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50722));

            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 208);
            this.label9.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51891);
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51906);

            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(285, 186);
            this.label10.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51931);
            this.label10.Size = new System.Drawing.Size(113, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51958);
            this.toolTip1.SetToolTip(this.label10, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50856));

            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(285, 138);
            this.label11.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52001);
            this.label11.Size = new System.Drawing.Size(134, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52016);
            this.toolTip1.SetToolTip(this.label11, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50458));

            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(285, 162);
            this.label12.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52069);
            this.label12.Size = new System.Drawing.Size(109, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52084);
            this.toolTip1.SetToolTip(this.label12, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50990));

            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 161);
            this.label13.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52125);
            this.label13.Size = new System.Drawing.Size(79, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52140);
            this.toolTip1.SetToolTip(this.label13, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51120));

            this.numericUpDown11.Location = new System.Drawing.Point(418, 110);
            this.numericUpDown11.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown11.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52171);
            this.numericUpDown11.ReadOnly = true;
            this.numericUpDown11.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown11.TabIndex = 34;
            this.numericUpDown11.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown11, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52208));

            this.numericUpDown12.Location = new System.Drawing.Point(417, 86);
            this.numericUpDown12.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown12.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52342);
            this.numericUpDown12.ReadOnly = true;
            this.numericUpDown12.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown12.TabIndex = 34;
            this.numericUpDown12.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown12, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52375));

            this.numericUpDown13.DecimalPlaces = 2;
            this.numericUpDown13.Font = new Font(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numericUpDown13.Location = new System.Drawing.Point(418, 38);
            this.numericUpDown13.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown13.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52496);
            this.numericUpDown13.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown13.TabIndex = 34;
            this.numericUpDown13.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown13, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52527));

            this.numericUpDown14.DecimalPlaces = 2;
            this.numericUpDown14.Location = new System.Drawing.Point(141, 85);
            this.numericUpDown14.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown14.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52612);
            this.numericUpDown14.ReadOnly = true;
            this.numericUpDown14.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown14.TabIndex = 34;
            this.numericUpDown14.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown14, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52633));

            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 137);
            this.label14.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52718);
            this.label14.Size = new System.Drawing.Size(118, 13);
            this.label14.TabIndex = 27;
            this.label14.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52733);
            this.toolTip1.SetToolTip(this.label14, resources.GetString(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52778)));

            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(285, 66);
            this.label15.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52809);
            this.label15.Size = new System.Drawing.Size(74, 13);
            this.label15.TabIndex = 23;
            this.label15.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52824);
            this.toolTip1.SetToolTip(this.label15, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51405));

            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(531, 234);
            this.label16.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52851);
            this.label16.Size = new System.Drawing.Size(18, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52866);

            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(531, 210);
            this.label17.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52871);
            this.label17.Size = new System.Drawing.Size(18, 13);
            this.label17.TabIndex = 28;
            this.label17.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52866);

            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 113);
            this.label18.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52886);
            this.label18.Size = new System.Drawing.Size(121, 13);
            this.label18.TabIndex = 23;
            this.label18.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52901);
            this.toolTip1.SetToolTip(this.label18, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(51513));

            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(531, 186);
            this.label19.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52946);
            this.label19.Size = new System.Drawing.Size(18, 13);
            this.label19.TabIndex = 28;
            this.label19.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52866);

            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(531, 138);
            this.label20.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52961);
            this.label20.Size = new System.Drawing.Size(18, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52866);

            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(531, 162);
            this.label21.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52976);
            this.label21.Size = new System.Drawing.Size(18, 13);
            this.label21.TabIndex = 28;
            this.label21.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52866);

            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(254, 161);
            this.label22.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52991);
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 29;
            this.label22.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(285, 114);
            this.label23.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53009);
            this.label23.Size = new System.Drawing.Size(100, 13);
            this.label23.TabIndex = 24;
            this.label23.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53024);
            this.toolTip1.SetToolTip(this.label23, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52208));

            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(285, 90);
            this.label24.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53063);
            this.label24.Size = new System.Drawing.Size(83, 13);
            this.label24.TabIndex = 24;
            this.label24.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53078);
            this.toolTip1.SetToolTip(this.label24, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52375));

            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(285, 42);
            this.label25.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53111);
            this.label25.Size = new System.Drawing.Size(76, 13);
            this.label25.TabIndex = 24;
            this.label25.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53126);
            this.toolTip1.SetToolTip(this.label25, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52527));

            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 89);
            this.label26.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53157);
            this.label26.Size = new System.Drawing.Size(76, 13);
            this.label26.TabIndex = 24;
            this.label26.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53172);
            this.toolTip1.SetToolTip(this.label26, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(52633));

            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(254, 137);
            this.label27.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53199);
            this.label27.Size = new System.Drawing.Size(13, 13);
            this.label27.TabIndex = 30;
            this.label27.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(531, 66);
            this.label28.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53214);
            this.label28.Size = new System.Drawing.Size(19, 13);
            this.label28.TabIndex = 31;
            this.label28.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53229);

            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(254, 113);
            this.label29.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53234);
            this.label29.Size = new System.Drawing.Size(13, 13);
            this.label29.TabIndex = 31;
            this.label29.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown15.DecimalPlaces = 2;
            this.numericUpDown15.Location = new System.Drawing.Point(418, 14);
            this.numericUpDown15.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown15.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53249);
            this.numericUpDown15.ReadOnly = true;
            this.numericUpDown15.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown15.TabIndex = 35;
            this.numericUpDown15.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown15, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53290));

            this.numericUpDown16.DecimalPlaces = 2;
            this.numericUpDown16.Location = new System.Drawing.Point(141, 61);
            this.numericUpDown16.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.numericUpDown16.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53387);
            this.numericUpDown16.ReadOnly = true;
            this.numericUpDown16.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown16.TabIndex = 35;
            this.numericUpDown16.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown16, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53424));

            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(531, 114);
            this.label30.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53570);
            this.label30.Size = new System.Drawing.Size(32, 13);
            this.label30.TabIndex = 32;
            this.label30.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53585);

            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(531, 90);
            this.label31.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53594);
            this.label31.Size = new System.Drawing.Size(32, 13);
            this.label31.TabIndex = 32;
            this.label31.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53585);

            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(531, 42);
            this.label32.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53609);
            this.label32.Size = new System.Drawing.Size(13, 13);
            this.label32.TabIndex = 32;
            this.label32.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(254, 89);
            this.label33.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53624);
            this.label33.Size = new System.Drawing.Size(13, 13);
            this.label33.TabIndex = 32;
            this.label33.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(285, 18);
            this.label34.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53637);
            this.label34.Size = new System.Drawing.Size(108, 13);
            this.label34.TabIndex = 22;
            this.label34.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53652);
            this.toolTip1.SetToolTip(this.label34, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53290));

            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(531, 18);
            this.label35.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53699);
            this.label35.Size = new System.Drawing.Size(13, 13);
            this.label35.TabIndex = 33;
            this.label35.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 65);
            this.label36.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49922);
            this.label36.Size = new System.Drawing.Size(118, 13);
            this.label36.TabIndex = 22;
            this.label36.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53714);
            this.toolTip1.SetToolTip(this.label36, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53424));

            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(254, 65);
            this.label37.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49610);
            this.label37.Size = new System.Drawing.Size(13, 13);
            this.label37.TabIndex = 33;
            this.label37.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown17.DecimalPlaces = 1;
            this.numericUpDown17.Font = new Font(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numericUpDown17.Location = new System.Drawing.Point(141, 37);
            this.numericUpDown17.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown17.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53759);
            this.numericUpDown17.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown17.TabIndex = 21;
            this.numericUpDown17.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown17, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53784));

            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 41);
            this.label38.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49836);
            this.label38.Size = new System.Drawing.Size(64, 13);
            this.label38.TabIndex = 19;
            this.label38.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53861);
            this.toolTip1.SetToolTip(this.label38, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53784));

            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(254, 41);
            this.label39.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(49874);
            this.label39.Size = new System.Drawing.Size(23, 13);
            this.label39.TabIndex = 20;
            this.label39.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53886);

            this.numericUpDown18.DecimalPlaces = 1;
            this.numericUpDown18.Location = new System.Drawing.Point(141, 12);
            this.numericUpDown18.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown18.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53891);
            this.numericUpDown18.ReadOnly = true;
            this.numericUpDown18.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown18.TabIndex = 18;
            this.numericUpDown18.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDown18, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53920));

            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 16);
            this.label40.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50039);
            this.label40.Size = new System.Drawing.Size(72, 13);
            this.label40.TabIndex = 17;
            this.label40.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54078);
            this.toolTip1.SetToolTip(this.label40, A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53920));

            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(254, 16);
            this.label41.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(46169);
            this.label41.Size = new System.Drawing.Size(23, 13);
            this.label41.TabIndex = 16;
            this.label41.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53886);

            this.tabPage4.Controls.Add(this.numericUpDown19);
            this.tabPage4.Controls.Add(this.label42);
            this.tabPage4.Controls.Add(this.label43);
            this.tabPage4.Controls.Add(this.numericUpDown20);
            this.tabPage4.Controls.Add(this.label44);
            this.tabPage4.Controls.Add(this.numericUpDown21);
            this.tabPage4.Controls.Add(this.label45);
            this.tabPage4.Controls.Add(this.label46);
            this.tabPage4.Controls.Add(this.label47);
            this.tabPage4.Controls.Add(this.numericUpDown22);
            this.tabPage4.Controls.Add(this.label48);
            this.tabPage4.Controls.Add(this.label49);
            this.tabPage4.Controls.Add(this.numericUpDown23);
            this.tabPage4.Controls.Add(this.label50);
            this.tabPage4.Controls.Add(this.label51);
            this.tabPage4.Controls.Add(this.numericUpDown24);
            this.tabPage4.Controls.Add(this.label52);
            this.tabPage4.Controls.Add(this.label53);
            this.tabPage4.Controls.Add(this.numericUpDown25);
            this.tabPage4.Controls.Add(this.label54);
            this.tabPage4.Controls.Add(this.label55);
            this.tabPage4.Controls.Add(this.numericUpDown26);
            this.tabPage4.Controls.Add(this.label56);
            this.tabPage4.Controls.Add(this.label57);
            this.tabPage4.Controls.Add(this.numericUpDown27);
            this.tabPage4.Controls.Add(this.label58);
            this.tabPage4.Controls.Add(this.label59);
            this.tabPage4.Controls.Add(this.numericUpDown28);
            this.tabPage4.Controls.Add(this.label60);
            this.tabPage4.Controls.Add(this.label61);
            this.tabPage4.Controls.Add(this.numericUpDown29);
            this.tabPage4.Controls.Add(this.label62);
            this.tabPage4.Controls.Add(this.label63);
            this.tabPage4.Controls.Add(this.numericUpDown30);
            this.tabPage4.Controls.Add(this.label64);
            this.tabPage4.Controls.Add(this.numericUpDown31);
            this.tabPage4.Controls.Add(this.label65);
            this.tabPage4.Controls.Add(this.label66);
            this.tabPage4.Controls.Add(this.label67);
            this.tabPage4.Controls.Add(this.numericUpDown32);
            this.tabPage4.Controls.Add(this.label68);
            this.tabPage4.Controls.Add(this.label69);
            this.tabPage4.Controls.Add(this.numericUpDown33);
            this.tabPage4.Controls.Add(this.label70);
            this.tabPage4.Controls.Add(this.label71);
            this.tabPage4.Controls.Add(this.numericUpDown34);
            this.tabPage4.Controls.Add(this.label72);
            this.tabPage4.Controls.Add(this.label73);
            this.tabPage4.Controls.Add(this.numericUpDown35);
            this.tabPage4.Controls.Add(this.label74);
            this.tabPage4.Controls.Add(this.label75);
            this.tabPage4.Controls.Add(this.numericUpDown36);
            this.tabPage4.Controls.Add(this.label76);
            this.tabPage4.Controls.Add(this.label77);
            this.tabPage4.Controls.Add(this.numericUpDown37);
            this.tabPage4.Controls.Add(this.label78);
            this.tabPage4.Controls.Add(this.label79);
            this.tabPage4.Controls.Add(this.numericUpDown38);
            this.tabPage4.Controls.Add(this.label80);
            this.tabPage4.Controls.Add(this.label81);
            this.tabPage4.Controls.Add(this.numericUpDown39);
            this.tabPage4.Controls.Add(this.label82);
            this.tabPage4.Controls.Add(this.label83);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54107);
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(579, 273);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54124);
            this.tabPage4.UseVisualStyleBackColor = true;

            this.numericUpDown19.DecimalPlaces = 2;
            this.numericUpDown19.Location = new System.Drawing.Point(331, 11);
            this.numericUpDown19.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown19.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54155);
            this.numericUpDown19.ReadOnly = true;
            this.numericUpDown19.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown19.TabIndex = 92;
            this.numericUpDown19.TextAlign = HorizontalAlignment.Right;

            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(239, 15);
            this.label42.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54170);
            this.label42.Size = new System.Drawing.Size(80, 13);
            this.label42.TabIndex = 90;
            this.label42.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54185);

            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(444, 15);
            this.label43.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54214);
            this.label43.Size = new System.Drawing.Size(13, 13);
            this.label43.TabIndex = 91;
            this.label43.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown20.DecimalPlaces = 2;
            this.numericUpDown20.Location = new System.Drawing.Point(331, 243);
            this.numericUpDown20.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown20.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54229);
            this.numericUpDown20.ReadOnly = true;
            this.numericUpDown20.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown20.TabIndex = 89;
            this.numericUpDown20.TextAlign = HorizontalAlignment.Right;

            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(239, 247);
            this.label44.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54242);
            this.label44.Size = new System.Drawing.Size(74, 13);
            this.label44.TabIndex = 85;
            this.label44.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54257);

            this.numericUpDown21.DecimalPlaces = 2;
            this.numericUpDown21.Location = new System.Drawing.Point(333, 217);
            this.numericUpDown21.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown21.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54284);
            this.numericUpDown21.ReadOnly = true;
            this.numericUpDown21.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown21.TabIndex = 88;
            this.numericUpDown21.TextAlign = HorizontalAlignment.Right;

            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(444, 247);
            this.label45.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54299);
            this.label45.Size = new System.Drawing.Size(13, 13);
            this.label45.TabIndex = 87;
            this.label45.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(241, 221);
            this.label46.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54314);
            this.label46.Size = new System.Drawing.Size(80, 13);
            this.label46.TabIndex = 84;
            this.label46.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54329);

            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(444, 221);
            this.label47.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54358);
            this.label47.Size = new System.Drawing.Size(13, 13);
            this.label47.TabIndex = 86;
            this.label47.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown22.DecimalPlaces = 2;
            this.numericUpDown22.Location = new System.Drawing.Point(331, 191);
            this.numericUpDown22.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown22.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54373);
            this.numericUpDown22.ReadOnly = true;
            this.numericUpDown22.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown22.TabIndex = 83;
            this.numericUpDown22.TextAlign = HorizontalAlignment.Right;

            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(239, 195);
            this.label48.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54388);
            this.label48.Size = new System.Drawing.Size(80, 13);
            this.label48.TabIndex = 81;
            this.label48.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54403);

            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(444, 195);
            this.label49.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54432);
            this.label49.Size = new System.Drawing.Size(13, 13);
            this.label49.TabIndex = 82;
            this.label49.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown23.DecimalPlaces = 2;
            this.numericUpDown23.Location = new System.Drawing.Point(331, 165);
            this.numericUpDown23.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown23.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54447);
            this.numericUpDown23.ReadOnly = true;
            this.numericUpDown23.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown23.TabIndex = 80;
            this.numericUpDown23.TextAlign = HorizontalAlignment.Right;

            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(239, 169);
            this.label50.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54462);
            this.label50.Size = new System.Drawing.Size(80, 13);
            this.label50.TabIndex = 78;
            this.label50.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54477);

            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(444, 169);
            this.label51.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54506);
            this.label51.Size = new System.Drawing.Size(13, 13);
            this.label51.TabIndex = 79;
            this.label51.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown24.DecimalPlaces = 2;
            this.numericUpDown24.Location = new System.Drawing.Point(331, 139);
            this.numericUpDown24.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown24.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54521);
            this.numericUpDown24.ReadOnly = true;
            this.numericUpDown24.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown24.TabIndex = 77;
            this.numericUpDown24.TextAlign = HorizontalAlignment.Right;

            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(239, 143);
            this.label52.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54536);
            this.label52.Size = new System.Drawing.Size(80, 13);
            this.label52.TabIndex = 75;
            this.label52.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54551);

            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(444, 143);
            this.label53.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54580);
            this.label53.Size = new System.Drawing.Size(13, 13);
            this.label53.TabIndex = 76;
            this.label53.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown25.DecimalPlaces = 2;
            this.numericUpDown25.Location = new System.Drawing.Point(331, 113);
            this.numericUpDown25.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown25.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54595);
            this.numericUpDown25.ReadOnly = true;
            this.numericUpDown25.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown25.TabIndex = 74;
            this.numericUpDown25.TextAlign = HorizontalAlignment.Right;

            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(239, 117);
            this.label54.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54610);
            this.label54.Size = new System.Drawing.Size(80, 13);
            this.label54.TabIndex = 72;
            this.label54.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54625);

            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(444, 117);
            this.label55.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54654);
            this.label55.Size = new System.Drawing.Size(13, 13);
            this.label55.TabIndex = 73;
            this.label55.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown26.DecimalPlaces = 2;
            this.numericUpDown26.Location = new System.Drawing.Point(331, 88);
            this.numericUpDown26.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown26.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54669);
            this.numericUpDown26.ReadOnly = true;
            this.numericUpDown26.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown26.TabIndex = 71;
            this.numericUpDown26.TextAlign = HorizontalAlignment.Right;

            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(239, 92);
            this.label56.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54684);
            this.label56.Size = new System.Drawing.Size(80, 13);
            this.label56.TabIndex = 69;
            this.label56.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54699);

            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(444, 92);
            this.label57.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54728);
            this.label57.Size = new System.Drawing.Size(13, 13);
            this.label57.TabIndex = 70;
            this.label57.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown27.DecimalPlaces = 2;
            this.numericUpDown27.Location = new System.Drawing.Point(331, 62);
            this.numericUpDown27.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown27.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54743);
            this.numericUpDown27.ReadOnly = true;
            this.numericUpDown27.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown27.TabIndex = 68;
            this.numericUpDown27.TextAlign = HorizontalAlignment.Right;

            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(239, 66);
            this.label58.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54758);
            this.label58.Size = new System.Drawing.Size(80, 13);
            this.label58.TabIndex = 66;
            this.label58.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54773);

            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(444, 66);
            this.label59.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54802);
            this.label59.Size = new System.Drawing.Size(13, 13);
            this.label59.TabIndex = 67;
            this.label59.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown28.DecimalPlaces = 2;
            this.numericUpDown28.Location = new System.Drawing.Point(331, 37);
            this.numericUpDown28.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown28.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54817);
            this.numericUpDown28.ReadOnly = true;
            this.numericUpDown28.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown28.TabIndex = 65;
            this.numericUpDown28.TextAlign = HorizontalAlignment.Right;

            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(239, 41);
            this.label60.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54832);
            this.label60.Size = new System.Drawing.Size(80, 13);
            this.label60.TabIndex = 63;
            this.label60.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54847);

            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(444, 41);
            this.label61.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54876);
            this.label61.Size = new System.Drawing.Size(13, 13);
            this.label61.TabIndex = 64;
            this.label61.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown29.DecimalPlaces = 2;
            this.numericUpDown29.Location = new System.Drawing.Point(98, 11);
            this.numericUpDown29.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown29.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54891);
            this.numericUpDown29.ReadOnly = true;
            this.numericUpDown29.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown29.TabIndex = 62;
            this.numericUpDown29.TextAlign = HorizontalAlignment.Right;

            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(6, 15);
            this.label62.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54908);
            this.label62.Size = new System.Drawing.Size(86, 13);
            this.label62.TabIndex = 60;
            this.label62.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54923);

            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(211, 15);
            this.label63.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54954);
            this.label63.Size = new System.Drawing.Size(13, 13);
            this.label63.TabIndex = 61;
            this.label63.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown30.DecimalPlaces = 2;
            this.numericUpDown30.Location = new System.Drawing.Point(100, 243);
            this.numericUpDown30.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown30.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54969);
            this.numericUpDown30.ReadOnly = true;
            this.numericUpDown30.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown30.TabIndex = 59;
            this.numericUpDown30.TextAlign = HorizontalAlignment.Right;

            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(6, 247);
            this.label64.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54984);
            this.label64.Size = new System.Drawing.Size(80, 13);
            this.label64.TabIndex = 57;
            this.label64.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(54999);

            this.numericUpDown31.DecimalPlaces = 2;
            this.numericUpDown31.Location = new System.Drawing.Point(100, 217);
            this.numericUpDown31.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown31.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55028);
            this.numericUpDown31.ReadOnly = true;
            this.numericUpDown31.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown31.TabIndex = 59;
            this.numericUpDown31.TextAlign = HorizontalAlignment.Right;

            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(211, 247);
            this.label65.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55043);
            this.label65.Size = new System.Drawing.Size(13, 13);
            this.label65.TabIndex = 58;
            this.label65.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(8, 221);
            this.label66.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55058);
            this.label66.Size = new System.Drawing.Size(80, 13);
            this.label66.TabIndex = 57;
            this.label66.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55073);

            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(211, 221);
            this.label67.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55102);
            this.label67.Size = new System.Drawing.Size(13, 13);
            this.label67.TabIndex = 58;
            this.label67.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown32.DecimalPlaces = 2;
            this.numericUpDown32.Location = new System.Drawing.Point(98, 191);
            this.numericUpDown32.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown32.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55117);
            this.numericUpDown32.ReadOnly = true;
            this.numericUpDown32.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown32.TabIndex = 56;
            this.numericUpDown32.TextAlign = HorizontalAlignment.Right;

            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(6, 195);
            this.label68.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55132);
            this.label68.Size = new System.Drawing.Size(80, 13);
            this.label68.TabIndex = 54;
            this.label68.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55147);

            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(211, 195);
            this.label69.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55176);
            this.label69.Size = new System.Drawing.Size(13, 13);
            this.label69.TabIndex = 55;
            this.label69.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown33.DecimalPlaces = 2;
            this.numericUpDown33.Location = new System.Drawing.Point(98, 165);
            this.numericUpDown33.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown33.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55191);
            this.numericUpDown33.ReadOnly = true;
            this.numericUpDown33.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown33.TabIndex = 53;
            this.numericUpDown33.TextAlign = HorizontalAlignment.Right;

            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(6, 169);
            this.label70.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55206);
            this.label70.Size = new System.Drawing.Size(80, 13);
            this.label70.TabIndex = 51;
            this.label70.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55221);

            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(211, 169);
            this.label71.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55250);
            this.label71.Size = new System.Drawing.Size(13, 13);
            this.label71.TabIndex = 52;
            this.label71.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown34.DecimalPlaces = 2;
            this.numericUpDown34.Location = new System.Drawing.Point(98, 139);
            this.numericUpDown34.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown34.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55265);
            this.numericUpDown34.ReadOnly = true;
            this.numericUpDown34.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown34.TabIndex = 50;
            this.numericUpDown34.TextAlign = HorizontalAlignment.Right;

            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(6, 143);
            this.label72.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55280);
            this.label72.Size = new System.Drawing.Size(80, 13);
            this.label72.TabIndex = 48;
            this.label72.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55295);

            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(211, 143);
            this.label73.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55324);
            this.label73.Size = new System.Drawing.Size(13, 13);
            this.label73.TabIndex = 49;
            this.label73.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown35.DecimalPlaces = 2;
            this.numericUpDown35.Location = new System.Drawing.Point(98, 113);
            this.numericUpDown35.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown35.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55339);
            this.numericUpDown35.ReadOnly = true;
            this.numericUpDown35.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown35.TabIndex = 47;
            this.numericUpDown35.TextAlign = HorizontalAlignment.Right;

            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(6, 117);
            this.label74.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55354);
            this.label74.Size = new System.Drawing.Size(80, 13);
            this.label74.TabIndex = 45;
            this.label74.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55369);

            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(211, 117);
            this.label75.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55398);
            this.label75.Size = new System.Drawing.Size(13, 13);
            this.label75.TabIndex = 46;
            this.label75.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown36.DecimalPlaces = 2;
            this.numericUpDown36.Location = new System.Drawing.Point(98, 88);
            this.numericUpDown36.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown36.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55413);
            this.numericUpDown36.ReadOnly = true;
            this.numericUpDown36.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown36.TabIndex = 44;
            this.numericUpDown36.TextAlign = HorizontalAlignment.Right;

            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(6, 92);
            this.label76.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55428);
            this.label76.Size = new System.Drawing.Size(80, 13);
            this.label76.TabIndex = 42;
            this.label76.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55443);

            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(211, 92);
            this.label77.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55472);
            this.label77.Size = new System.Drawing.Size(13, 13);
            this.label77.TabIndex = 43;
            this.label77.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown37.DecimalPlaces = 2;
            this.numericUpDown37.Location = new System.Drawing.Point(98, 62);
            this.numericUpDown37.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown37.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55487);
            this.numericUpDown37.ReadOnly = true;
            this.numericUpDown37.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown37.TabIndex = 41;
            this.numericUpDown37.TextAlign = HorizontalAlignment.Right;

            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(6, 66);
            this.label78.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55502);
            this.label78.Size = new System.Drawing.Size(80, 13);
            this.label78.TabIndex = 39;
            this.label78.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55517);

            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(211, 66);
            this.label79.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55546);
            this.label79.Size = new System.Drawing.Size(13, 13);
            this.label79.TabIndex = 40;
            this.label79.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown38.DecimalPlaces = 2;
            this.numericUpDown38.Location = new System.Drawing.Point(98, 37);
            this.numericUpDown38.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown38.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55561);
            this.numericUpDown38.ReadOnly = true;
            this.numericUpDown38.Size = new System.Drawing.Size(107, 20);
            this.numericUpDown38.TabIndex = 38;
            this.numericUpDown38.TextAlign = HorizontalAlignment.Right;

            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(6, 41);
            this.label80.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55576);
            this.label80.Size = new System.Drawing.Size(80, 13);
            this.label80.TabIndex = 36;
            this.label80.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55591);

            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(211, 41);
            this.label81.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55620);
            this.label81.Size = new System.Drawing.Size(13, 13);
            this.label81.TabIndex = 37;
            this.label81.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53006);

            this.numericUpDown39.DecimalPlaces = 1;
            this.numericUpDown39.Font = new Font(A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(50380), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.numericUpDown39.Location = new System.Drawing.Point(476, 30);
            this.numericUpDown39.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numericUpDown39.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55635);
            this.numericUpDown39.Size = new System.Drawing.Size(96, 20);
            this.numericUpDown39.TabIndex = 21;
            this.numericUpDown39.TextAlign = HorizontalAlignment.Right;

            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(509, 13);
            this.label82.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55660);
            this.label82.Size = new System.Drawing.Size(67, 13);
            this.label82.TabIndex = 20;
            this.label82.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55675);

            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(553, 53);
            this.label83.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55700);
            this.label83.Size = new System.Drawing.Size(23, 13);
            this.label83.TabIndex = 19;
            this.label83.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(53886);

            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = A.c4baf09e0adf18238a306dd170cb62488.tank;
            this.pictureBox1.Location = new System.Drawing.Point(3, 313);
            this.pictureBox1.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(47157);
            this.pictureBox1.Size = new System.Drawing.Size(39, 37);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;

            this.buttonCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(524, 317);
            this.buttonCancel.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48055);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48074);
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.buttonOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(443, 317);
            this.buttonOk.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48087);
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(48098);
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
            base.Name = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55715);
            base.ShowIcon = false;
            this.Text = A.c500927c9ef2d8e1f20fe117d2d10c11c.c2e36a34084948e580db2197aed3c1efc(55715);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.numericUpDown1.EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.numericUpDown2.EndInit();
            this.numericUpDown3.EndInit();
            this.numericUpDown4.EndInit();
            this.numericUpDown5.EndInit();
            this.numericUpDown6.EndInit();
            this.numericUpDown7.EndInit();
            this.numericUpDown8.EndInit();
            this.numericUpDown9.EndInit();
            this.numericUpDown10.EndInit();
            this.numericUpDown11.EndInit();
            this.numericUpDown12.EndInit();
            this.numericUpDown13.EndInit();
            this.numericUpDown14.EndInit();
            this.numericUpDown15.EndInit();
            this.numericUpDown16.EndInit();
            this.numericUpDown17.EndInit();
            this.numericUpDown18.EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.numericUpDown19.EndInit();
            this.numericUpDown20.EndInit();
            this.numericUpDown21.EndInit();
            this.numericUpDown22.EndInit();
            this.numericUpDown23.EndInit();
            this.numericUpDown24.EndInit();
            this.numericUpDown25.EndInit();
            this.numericUpDown26.EndInit();
            this.numericUpDown27.EndInit();
            this.numericUpDown28.EndInit();
            this.numericUpDown29.EndInit();
            this.numericUpDown30.EndInit();
            this.numericUpDown31.EndInit();
            this.numericUpDown32.EndInit();
            this.numericUpDown33.EndInit();
            this.numericUpDown34.EndInit();
            this.numericUpDown35.EndInit();
            this.numericUpDown36.EndInit();
            this.numericUpDown37.EndInit();
            this.numericUpDown38.EndInit();
            this.numericUpDown39.EndInit();
            this.pictureBox1.EndInit();
            base.ResumeLayout(false);
        }
    }
}
