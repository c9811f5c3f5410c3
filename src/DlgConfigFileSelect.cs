/*
 * Lets the user pick the configuration file at start: either an existing *.emupss3 file, listed
 * from the program's folder or browsed to, or a new file created from a chosen template. Editing
 * or picking in either half checks that half's radio button, and the checked button decides what
 * OK does. OK checks the input, creates the new file through Config.CreateConfigFile when needed
 * and sets FileName before closing with DialogResult.OK. Cancel leaves FileName null.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EmuPSS
{
    // Choice of the configuration file at start: an existing *.emupss3 file or a new one from a template
    public class DlgConfigFileSelect : Form
    {
        /// <summary>
        /// Shared by the open and the save file dialogs.
        /// </summary>
        const string filter = "Конфигурационные файлы EmuPSS (*.emupss3)|*.emupss3|Все файлы (*.*)|*.*";

        private System.ComponentModel.IContainer components = null;
        private RadioButton rbOpen;
        private ComboBox cbFiles;
        private Button btnBrowse;
        private RadioButton rbNew;
        private ComboBox cbTemplate;
        private TextBox tbNewFile;
        private Button btnBrowseNew;
        private Button btnOk;
        private Button btnCancel;

        public DlgConfigFileSelect()
        {
            InitializeComponent();

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(dir, "*.emupss3"))
            {
                cbFiles.Items.Add(file);
            }
            foreach (TemplateNew tn in Enum.GetValues(typeof(TemplateNew)))
            {
                // Items show 1-based numbers but keep the enum value as their Id, so value 0 shows
                // as "Шаблон 1 (its name)".
                cbTemplate.Items.Add(new ListItem($"Шаблон {(byte)tn + 1} ({tn})", (byte)tn));
            }
            // Sets a default path first: selecting template 0 just below fires
            // cbTemplate_SelectedIndexChanged, which keeps this text's folder and replaces the
            // name.
            tbNewFile.Text = Path.Combine(dir, "emupss3.emupss3");
            // This must come before the radio choice below, because the selection handler checks
            // rbNew. When files exist, rbOpen then wins.
            cbTemplate.SelectedIndex = 0;
            if (cbFiles.Items.Count > 0)
            {
                cbFiles.SelectedIndex = 0;
                rbOpen.Checked = true;
            }
            else
            {
                rbNew.Checked = true;
            }
        }

        /// <summary>
        /// Set only by btnOk_Click, just before it closes with OK. It stays null otherwise.
        /// </summary>
        public string FileName { get; private set; }

        private void cbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            TemplateNew tn = (TemplateNew)((ListItem)cbTemplate.SelectedItem).Id;
            // Only the name comes from the template; the folder typed so far is kept, e.g.
            // C:\Cfg\old.emupss3 becomes C:\Cfg\<template>-emupss3.emupss3.
            tbNewFile.Text = Path.Combine(NewFileDirectory(), tn.ToString() + "-emupss3.emupss3");
            rbNew.Checked = true;
        }

        // folder of the new file; the program's folder while the box is empty
        private string NewFileDirectory()
        {
            // A whitespace-only box also falls back to the program's folder.
            return string.IsNullOrWhiteSpace(tbNewFile.Text) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(tbNewFile.Text);
        }

        private void cbFiles_TextChanged(object sender, EventArgs e)
        {
            // Fires on typing, on picking from the list and on the browse result, so any of them
            // selects the open mode.
            rbOpen.Checked = true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = filter;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    cbFiles.Text = ofd.FileName;
                }
            }
        }

        private void btnBrowseNew_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = filter;
                // Starts the save dialog on the current name and folder.
                sfd.FileName = Path.GetFileName(tbNewFile.Text);
                sfd.InitialDirectory = NewFileDirectory();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    tbNewFile.Text = sfd.FileName;
                    rbNew.Checked = true;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // btnOk has no DialogResult of its own, so each early return keeps the dialog open.
            if (rbOpen.Checked)
            {
                if (!File.Exists(cbFiles.Text))
                {
                    System.Media.SystemSounds.Hand.Play();
                    return;
                }
                // Stored as a full path, so a relative name is resolved against the current
                // directory.
                FileName = Path.GetFullPath(cbFiles.Text);
            }
            else
            {
                if (tbNewFile.Text.Trim().Length == 0)
                {
                    System.Media.SystemSounds.Hand.Play();
                    return;
                }
                string file = Path.GetFullPath(tbNewFile.Text.Trim());
                // An existing file is replaced only after Yes. No returns to the dialog without
                // creating anything.
                if (File.Exists(file) &&
                    MessageBox.Show($"Файл {Path.GetFileName(file)} уже существует. Заменить?", "EmuPSS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // FileName is set only after CreateConfigFile returns.
                Config.CreateConfigFile(file, (TemplateNew)((ListItem)cbTemplate.SelectedItem).Id);
                FileName = file;
            }
            DialogResult = DialogResult.OK;
        }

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
            this.rbOpen = new RadioButton();
            this.cbFiles = new ComboBox();
            this.btnBrowse = new Button();
            this.rbNew = new RadioButton();
            this.cbTemplate = new ComboBox();
            this.tbNewFile = new TextBox();
            this.btnBrowseNew = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // rbOpen
            // 
            this.rbOpen.AutoSize = true;
            this.rbOpen.Location = new System.Drawing.Point(12, 12);
            this.rbOpen.Name = "rbOpen";
            this.rbOpen.Size = new System.Drawing.Size(200, 17);
            this.rbOpen.TabIndex = 0;
            this.rbOpen.Text = "Открыть файл конфигурации:";
            this.rbOpen.UseVisualStyleBackColor = true;
            // 
            // cbFiles
            // 
            this.cbFiles.Location = new System.Drawing.Point(30, 35);
            this.cbFiles.Name = "cbFiles";
            this.cbFiles.Size = new System.Drawing.Size(370, 21);
            this.cbFiles.TabIndex = 1;
            this.cbFiles.TextChanged += new EventHandler(this.cbFiles_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(406, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // rbNew
            // 
            this.rbNew.AutoSize = true;
            this.rbNew.Location = new System.Drawing.Point(12, 70);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new System.Drawing.Size(200, 17);
            this.rbNew.TabIndex = 3;
            this.rbNew.Text = "Создать новый файл из шаблона:";
            this.rbNew.UseVisualStyleBackColor = true;
            // 
            // cbTemplate
            // 
            this.cbTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTemplate.Location = new System.Drawing.Point(30, 93);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(200, 21);
            this.cbTemplate.TabIndex = 4;
            this.cbTemplate.SelectedIndexChanged += new EventHandler(this.cbTemplate_SelectedIndexChanged);
            // 
            // tbNewFile
            // 
            this.tbNewFile.Location = new System.Drawing.Point(30, 120);
            this.tbNewFile.Name = "tbNewFile";
            this.tbNewFile.Size = new System.Drawing.Size(370, 20);
            this.tbNewFile.TabIndex = 5;
            // 
            // btnBrowseNew
            // 
            this.btnBrowseNew.Location = new System.Drawing.Point(406, 118);
            this.btnBrowseNew.Name = "btnBrowseNew";
            this.btnBrowseNew.Size = new System.Drawing.Size(30, 23);
            this.btnBrowseNew.TabIndex = 6;
            this.btnBrowseNew.Text = "...";
            this.btnBrowseNew.UseVisualStyleBackColor = true;
            this.btnBrowseNew.Click += new EventHandler(this.btnBrowseNew_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(280, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(361, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgConfigFileSelect
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(448, 195);
            this.Controls.Add(this.rbOpen);
            this.Controls.Add(this.cbFiles);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.rbNew);
            this.Controls.Add(this.cbTemplate);
            this.Controls.Add(this.tbNewFile);
            this.Controls.Add(this.btnBrowseNew);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgConfigFileSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "EmuPSS: файл конфигурации";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
