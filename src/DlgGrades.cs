/*
 * Edits the fuel grades kept in config.Grades, keyed by grade id, together with their prices. The
 * list box is not data-bound: FillGrades rebuilds it from the dictionary in id order and stores
 * each grade's id in a ListItem. The handlers then look the grade up again through
 * config.GetGrade. Adding asks for the id first and then for the grade's fields, and nothing is
 * created unless both dialogs end with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgGrades : Form
    {
        private readonly Config config;

        private ListBox lstGrades;

        private Button btnAdd;

        private Button btnEdit;

        private Button btnDelete;

        private Button btnClose;

        public DlgGrades(Config cfg)
        {
            InitializeComponent();
            config = cfg;
            // Id 0 selects nothing unless a grade with id 0 exists.
            FillGrades(0);
        }

        // Grades with their prices in every price group
        private void FillGrades(byte selectedId)
        {
            lstGrades.Items.Clear();
            foreach (Grade grade in config.Grades.Values.OrderBy((Grade g) => g.Id))
            {
                // Each line holds the id, the name and the text from PriceGroupsString: grade 2
                // reads "2: " and its name, then two spaces and PriceGroupsString(2).
                int index = lstGrades.Items.Add(new ListItem(string.Format("{0}: {1}  {2}", grade.Id, grade.Name, config.PriceGroupsString(grade.Id)), grade.Id));
                if (grade.Id == selectedId)
                {
                    // Reselects the grade that was just added or edited, matched by id, since the
                    // items are new objects.
                    lstGrades.SelectedIndex = index;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Passes the ids in use, 99, and a default id one above the highest: ids 1 and 3 give
            // 4, and an empty dictionary gives 1.
            using (DlgSelectByte dlgSelectByte = new DlgSelectByte("Выберите ID топлива", config.Grades.Keys.ToArray(), (config.Grades.Count != 0) ? ((byte)config.Grades.Keys.Max((byte id) => id + 1)) : ((byte)1), 99))
            {
                if (dlgSelectByte.ShowDialog(Owner) == DialogResult.OK)
                {
                    // null means a new grade; the id chosen above is used only when the Grade is
                    // built.
                    using (DlgGrade dlgGrade = new DlgGrade(null, config))
                    {
                        if (dlgGrade.ShowDialog() == DialogResult.OK)
                        {
                            Grade grade = new Grade(config, dlgSelectByte.Result, dlgGrade.GradeName, dlgGrade.Density, dlgGrade.TC);
                            // The add path passes true to SaveGrade, while the edit path uses its
                            // default. In both paths the prices are written after the grade.
                            config.SaveGrade(grade, true);
                            config.UpdateGradePrices(grade, dlgGrade.GradePrices());
                            FillGrades(grade.Id);
                        }
                    }
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // grade is null when nothing is selected or GetGrade finds no grade for the stored id,
            // and then the handler only beeps.
            Grade grade = (lstGrades.SelectedItem is ListItem listItem) ? config.GetGrade(listItem.Id) : null;
            if (grade == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            using (DlgGrade dlgGrade = new DlgGrade(grade, config))
            {
                if (dlgGrade.ShowDialog() == DialogResult.OK)
                {
                    // a grade is read-only: the edited one takes its place
                    Grade edited = new Grade(config, grade.Id, dlgGrade.GradeName, dlgGrade.Density, dlgGrade.TC);
                    // The dictionary entry is swapped before saving, so later lookups by this id
                    // return the edited object.
                    config.Grades[grade.Id] = edited;
                    config.SaveGrade(edited);
                    config.UpdateGradePrices(edited, dlgGrade.GradePrices());
                    FillGrades(edited.Id);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Grade grade = (lstGrades.SelectedItem is ListItem listItem) ? config.GetGrade(listItem.Id) : null;
            if (grade == null)
            {
                SystemSounds.Hand.Play();
                return;
            }
            if (MessageBox.Show(string.Format("Удалить топливо {0} ({1})?", grade.Id, grade.Name), "Удаление топлива", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                config.DeleteGrade(grade);
                // After a delete, nothing stays selected.
                FillGrades(0);
            }
        }

        private void InitializeComponent()
        {
            lstGrades = new ListBox();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            lstGrades.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstGrades.FormattingEnabled = true;
            lstGrades.Location = new Point(12, 12);
            lstGrades.Name = "lstGrades";
            lstGrades.Size = new Size(304, 238);
            lstGrades.TabIndex = 0;
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.Location = new Point(333, 12);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(75, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "Добавить";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            btnEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEdit.Location = new Point(333, 41);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = "Изменить";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDelete.Location = new Point(333, 70);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "Удалить";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(333, 227);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 4;
            btnClose.Text = "Закрыть";
            btnClose.UseVisualStyleBackColor = true;
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(420, 262);
            Controls.Add(lstGrades);
            Controls.Add(btnAdd);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DlgGrades";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Виды топлива";
            ResumeLayout(false);
        }
    }
}
