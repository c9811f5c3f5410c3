namespace EmuPSS
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiCreateNew = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiNewTemplate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiNewTemplate2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiNewTemplate3 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiNewTemplate4 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiNewTemplate5 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfGen = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfGrades = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfPgs = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfFps = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfTg = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfWp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfPp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiConfEpts = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiUsedDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiWebPage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiLogging = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmiCheckVersions = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiTrialReport = new System.Windows.Forms.ToolStripMenuItem();
            this.cpnlControls = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripSeparator1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(135, 54);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItem1.Text = "Открыть";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(131, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItem2.Text = "Выход";
            // 
            // timer2
            // 
            this.timer2.Interval = 60000;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiFile,
            this.cmiSettings,
            this.cmiHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(746, 24);
            this.menuStrip1.TabIndex = 38;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cmiFile
            // 
            this.cmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiCreateNew,
            this.cmiLoad,
            this.cmiSaveAs,
            this.toolStripSeparator2,
            this.cmiExit});
            this.cmiFile.Name = "cmiFile";
            this.cmiFile.Size = new System.Drawing.Size(37, 20);
            this.cmiFile.Text = "Файл";
            // 
            // cmiCreateNew
            // 
            this.cmiCreateNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiNewTemplate1,
            this.cmiNewTemplate2,
            this.cmiNewTemplate3,
            this.cmiNewTemplate4,
            this.cmiNewTemplate5});
            this.cmiCreateNew.Name = "cmiCreateNew";
            this.cmiCreateNew.Size = new System.Drawing.Size(211, 22);
            this.cmiCreateNew.Tag = "3";
            this.cmiCreateNew.Text = "Создать из шаблона";
            // 
            // cmiNewTemplate1
            // 
            this.cmiNewTemplate1.Name = "cmiNewTemplate1";
            this.cmiNewTemplate1.Size = new System.Drawing.Size(424, 22);
            this.cmiNewTemplate1.Tag = "0";
            this.cmiNewTemplate1.Text = "Шаблон 1";
            this.cmiNewTemplate1.Click += new System.EventHandler(this.CmiCreateNew_Click);
            // 
            // cmiNewTemplate2
            // 
            this.cmiNewTemplate2.Name = "cmiNewTemplate2";
            this.cmiNewTemplate2.Size = new System.Drawing.Size(424, 22);
            this.cmiNewTemplate2.Tag = "1";
            this.cmiNewTemplate2.Text = "Шаблон 2";
            this.cmiNewTemplate2.Click += new System.EventHandler(this.CmiCreateNew_Click);
            // 
            // cmiNewTemplate3
            // 
            this.cmiNewTemplate3.Name = "cmiNewTemplate3";
            this.cmiNewTemplate3.Size = new System.Drawing.Size(424, 22);
            this.cmiNewTemplate3.Tag = "2";
            this.cmiNewTemplate3.Text = "Шаблон 3";
            this.cmiNewTemplate3.Click += new System.EventHandler(this.CmiCreateNew_Click);
            // 
            // cmiNewTemplate4
            // 
            this.cmiNewTemplate4.Name = "cmiNewTemplate4";
            this.cmiNewTemplate4.Size = new System.Drawing.Size(424, 22);
            this.cmiNewTemplate4.Tag = "3";
            this.cmiNewTemplate4.Text = "Шаблон 4";
            this.cmiNewTemplate4.Click += new System.EventHandler(this.CmiCreateNew_Click);
            // 
            // cmiNewTemplate5
            // 
            this.cmiNewTemplate5.Name = "cmiNewTemplate5";
            this.cmiNewTemplate5.Size = new System.Drawing.Size(424, 22);
            this.cmiNewTemplate5.Tag = "4";
            this.cmiNewTemplate5.Text = "Шаблон 5";
            this.cmiNewTemplate5.Click += new System.EventHandler(this.CmiCreateNew_Click);
            // 
            // cmiLoad
            // 
            this.cmiLoad.Image = global::EmuPSS.Properties.Resources.load;
            this.cmiLoad.Name = "cmiLoad";
            this.cmiLoad.Size = new System.Drawing.Size(211, 22);
            this.cmiLoad.Text = "Загрузить...";
            this.cmiLoad.Click += new System.EventHandler(this.CmiLoad_Click);
            // 
            // cmiSaveAs
            // 
            this.cmiSaveAs.Image = global::EmuPSS.Properties.Resources.save_as;
            this.cmiSaveAs.Name = "cmiSaveAs";
            this.cmiSaveAs.Size = new System.Drawing.Size(211, 22);
            this.cmiSaveAs.Text = "Сохранить как...";
            this.cmiSaveAs.Click += new System.EventHandler(this.CmiSaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // cmiExit
            // 
            this.cmiExit.Name = "cmiExit";
            this.cmiExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.cmiExit.Size = new System.Drawing.Size(211, 22);
            this.cmiExit.Text = "Выход";
            this.cmiExit.Click += new System.EventHandler(this.CmiExit_Click);
            // 
            // cmiSettings
            // 
            this.cmiSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiConfGen,
            this.cmiConfGrades,
            this.cmiConfPgs,
            this.cmiConfFps,
            this.cmiConfTg,
            this.cmiConfWp,
            this.cmiConfPp,
            this.cmiConfEpts});
            this.cmiSettings.Name = "cmiSettings";
            this.cmiSettings.Size = new System.Drawing.Size(93, 20);
            this.cmiSettings.Text = "Настройки";
            // 
            // cmiConfGen
            // 
            this.cmiConfGen.Image = global::EmuPSS.Properties.Resources.settings;
            this.cmiConfGen.Name = "cmiConfGen";
            this.cmiConfGen.Size = new System.Drawing.Size(230, 22);
            this.cmiConfGen.Text = "Общие настройки";
            this.cmiConfGen.Click += new System.EventHandler(this.CmiConfGen_Click);
            // 
            // cmiConfGrades
            // 
            this.cmiConfGrades.Image = global::EmuPSS.Properties.Resources.grade;
            this.cmiConfGrades.Name = "cmiConfGrades";
            this.cmiConfGrades.Size = new System.Drawing.Size(230, 22);
            this.cmiConfGrades.Text = "Виды топлива";
            this.cmiConfGrades.Click += new System.EventHandler(this.CmiConfGrades_Click);
            // 
            // cmiConfPgs
            // 
            this.cmiConfPgs.Image = global::EmuPSS.Properties.Resources.prices;
            this.cmiConfPgs.Name = "cmiConfPgs";
            this.cmiConfPgs.Size = new System.Drawing.Size(230, 22);
            this.cmiConfPgs.Text = "Ценовые группы";
            this.cmiConfPgs.Click += new System.EventHandler(this.CmiConfPgs_Click);
            // 
            // cmiConfFps
            // 
            this.cmiConfFps.Image = global::EmuPSS.Properties.Resources.fuelling_point;
            this.cmiConfFps.Name = "cmiConfFps";
            this.cmiConfFps.Size = new System.Drawing.Size(230, 22);
            this.cmiConfFps.Text = "Топливораздаточные колонки";
            this.cmiConfFps.Click += new System.EventHandler(this.CmiConfFps_Click);
            // 
            // cmiConfTg
            // 
            this.cmiConfTg.Image = global::EmuPSS.Properties.Resources.water_tank;
            this.cmiConfTg.Name = "cmiConfTg";
            this.cmiConfTg.Size = new System.Drawing.Size(230, 22);
            this.cmiConfTg.Text = "Резервуары";
            this.cmiConfTg.Click += new System.EventHandler(this.CmiConfTg_Click);
            // 
            // cmiConfWp
            // 
            this.cmiConfWp.Image = global::EmuPSS.Properties.Resources.carwash1;
            this.cmiConfWp.Name = "cmiConfWp";
            this.cmiConfWp.Size = new System.Drawing.Size(230, 22);
            this.cmiConfWp.Text = "Мойки";
            this.cmiConfWp.Click += new System.EventHandler(this.CmiConfWp_Click);
            // 
            // cmiConfPp
            // 
            this.cmiConfPp.Image = global::EmuPSS.Properties.Resources.pricepoles;
            this.cmiConfPp.Name = "cmiConfPp";
            this.cmiConfPp.Size = new System.Drawing.Size(230, 22);
            this.cmiConfPp.Text = "Ценовые стелы";
            this.cmiConfPp.Click += new System.EventHandler(this.CmiConfPp_Click);
            // 
            // cmiConfEpts
            // 
            this.cmiConfEpts.Image = global::EmuPSS.Properties.Resources.edc;
            this.cmiConfEpts.Name = "cmiConfEpts";
            this.cmiConfEpts.Size = new System.Drawing.Size(230, 22);
            this.cmiConfEpts.Text = "Платёжные терминалы";
            this.cmiConfEpts.Click += new System.EventHandler(this.CmiConfEpts_Click);
            // 
            // cmiHelp
            // 
            this.cmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiAbout,
            this.cmiUsedDoc,
            this.cmiWebPage,
            this.cmiLogging,
            this.toolStripSeparator3,
            this.cmiCheckVersions,
            this.cmiTrialReport});
            this.cmiHelp.Name = "cmiHelp";
            this.cmiHelp.Size = new System.Drawing.Size(44, 20);
            this.cmiHelp.Text = "Справка";
            // 
            // cmiAbout
            // 
            this.cmiAbout.Name = "cmiAbout";
            this.cmiAbout.Size = new System.Drawing.Size(184, 22);
            this.cmiAbout.Text = "О программе";
            this.cmiAbout.Click += new System.EventHandler(this.CmiAbout_Click);
            // 
            // cmiUsedDoc
            // 
            this.cmiUsedDoc.Image = global::EmuPSS.Properties.Resources.internet;
            this.cmiUsedDoc.Name = "cmiUsedDoc";
            this.cmiUsedDoc.Size = new System.Drawing.Size(184, 22);
            this.cmiUsedDoc.Text = "Документация";
            this.cmiUsedDoc.Click += new System.EventHandler(this.CmiUsedDoc_Click);
            // 
            // cmiWebPage
            // 
            this.cmiWebPage.Image = global::EmuPSS.Properties.Resources.internet;
            this.cmiWebPage.Name = "cmiWebPage";
            this.cmiWebPage.Size = new System.Drawing.Size(184, 22);
            this.cmiWebPage.Text = "Веб-страница";
            this.cmiWebPage.Click += new System.EventHandler(this.CmiWebPage_Click);
            // 
            // cmiLogging
            // 
            this.cmiLogging.Name = "cmiLogging";
            this.cmiLogging.Size = new System.Drawing.Size(184, 22);
            this.cmiLogging.Text = "Журналирование";
            this.cmiLogging.Click += new System.EventHandler(this.CmiLogging_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // cmiCheckVersions
            // 
            this.cmiCheckVersions.Checked = true;
            this.cmiCheckVersions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmiCheckVersions.Name = "cmiCheckVersions";
            this.cmiCheckVersions.Size = new System.Drawing.Size(184, 22);
            this.cmiCheckVersions.Text = "Проверять обновления";
            this.cmiCheckVersions.Click += new System.EventHandler(this.CmiCheckUpdates_Click);
            // 
            // cmiTrialReport
            // 
            this.cmiTrialReport.Checked = true;
            this.cmiTrialReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cmiTrialReport.Name = "cmiTrialReport";
            this.cmiTrialReport.Size = new System.Drawing.Size(184, 22);
            this.cmiTrialReport.Text = "Отправлять статистику";
            this.cmiTrialReport.Click += new System.EventHandler(this.CmiTrialReport_Click);
            // 
            // cpnlControls
            // 
            this.cpnlControls.AutoSize = true;
            this.cpnlControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cpnlControls.Location = new System.Drawing.Point(0, 27);
            this.cpnlControls.MaximumSize = new System.Drawing.Size(350, 0);
            this.cpnlControls.Name = "cpnlControls";
            this.cpnlControls.Size = new System.Drawing.Size(0, 0);
            this.cpnlControls.TabIndex = 41;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(746, 344);
            this.Controls.Add(this.cpnlControls);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(300, 39);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EmuPSS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EmuPssFuelingServer_FormClosing);
            this.Load += new System.EventHandler(this.FrmFuelAct_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmiFile;
        private System.Windows.Forms.ToolStripMenuItem cmiLoad;
        private System.Windows.Forms.ToolStripMenuItem cmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem cmiExit;
        private System.Windows.Forms.ToolStripMenuItem cmiSettings;
        private System.Windows.Forms.ToolStripMenuItem cmiConfGen;
        private System.Windows.Forms.ToolStripMenuItem cmiConfGrades;
        private System.Windows.Forms.ToolStripMenuItem cmiConfFps;
        private System.Windows.Forms.FlowLayoutPanel cpnlControls;
        private System.Windows.Forms.ToolStripMenuItem cmiHelp;
        private System.Windows.Forms.ToolStripMenuItem cmiAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cmiUsedDoc;
        private System.Windows.Forms.ToolStripMenuItem cmiCreateNew;
        private System.Windows.Forms.ToolStripMenuItem cmiConfPp;
        private System.Windows.Forms.ToolStripMenuItem cmiConfTg;
        private System.Windows.Forms.ToolStripMenuItem cmiConfWp;
        private System.Windows.Forms.ToolStripMenuItem cmiConfEpts;
        private System.Windows.Forms.ToolStripMenuItem cmiConfPgs;
        private System.Windows.Forms.ToolStripMenuItem cmiLogging;
        private System.Windows.Forms.ToolStripMenuItem cmiWebPage;
        private System.Windows.Forms.ToolStripMenuItem cmiNewTemplate1;
        private System.Windows.Forms.ToolStripMenuItem cmiNewTemplate2;
        private System.Windows.Forms.ToolStripMenuItem cmiNewTemplate4;
        private System.Windows.Forms.ToolStripMenuItem cmiNewTemplate5;
        private System.Windows.Forms.ToolStripMenuItem cmiNewTemplate3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem cmiCheckVersions;
        private System.Windows.Forms.ToolStripMenuItem cmiTrialReport;
    }
}
