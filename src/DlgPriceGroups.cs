/*
 * Lets the user edit price groups, each mapping grade ids to prices, on a working copy of the
 * configuration's groups. The constructor copies the groups, lists one entry per group and builds
 * one price box per grade, tagged with the grade id. Selecting a group loads its prices into the
 * boxes; Apply writes the boxes back into the selected group, while Add and Delete change the set
 * of groups. The caller reads NewPriceGroups after an OK result; closing any other way after
 * changes asks before discarding them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EmuPSS
{
    public class DlgPriceGroups : Form
    {
        /// <summary>
        /// Set by Apply, Add and Delete even when nothing ends up different; read only when closing
        /// without OK.
        /// </summary>
        private bool HasChanged;
        /// <summary>
        /// Outer key is the group id, inner key the grade id, value the price.
        /// </summary>
        public readonly Dictionary<byte, Dictionary<byte, short>> NewPriceGroups = new Dictionary<byte, Dictionary<byte, short>>();
        private readonly Config config;

        private IContainer components;
        private ListBox listBox1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button6;
        private Button button7;
        private Label label1;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolTip toolTip1;

        public DlgPriceGroups(Config cfg)
        {
            InitializeComponent();

            config = cfg;

            // Each inner dictionary is copied too, so edits here never reach cfg.PriceGroups.
            foreach (var groupKey in cfg.PriceGroups.Keys)
            {
                var dict = new Dictionary<byte, short>();
                NewPriceGroups.Add(groupKey, dict);
                foreach (var pair in cfg.PriceGroups[groupKey])
                {
                    dict.Add(pair.Key, pair.Value);
                }
            }

            // Drops the placeholder items added in InitializeComponent.
            listBox1.Items.Clear();
            foreach (var kv in NewPriceGroups)
            {
                _ = listBox1.Items.Add(new ListItem(string.Format(Localization.GroupName, kv.Key), kv.Key));
            }

            foreach (var g in cfg.Grades.Values)
            {
                var priceBox = new NumericUpDown
                {
                    Maximum = new decimal(new int[] { 9999, 0, 0, 0 }),
                    Minimum = new decimal(new int[] { 0, 0, 0, 0 }),
                    Width = 60
                };
                toolTip1.SetToolTip(priceBox, g.Name);
                // The handlers find a box's grade by unboxing this Tag as a byte.
                priceBox.Tag = g.Id;
                flowLayoutPanel1.Controls.Add(priceBox);
            }
            if (listBox1.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads the first group's
                // prices into the boxes.
                listBox1.SelectedIndex = 0;
            }
        }

        private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem is ListItem li)
            {
                // Only grades present in the group are written; a box whose grade has no entry
                // keeps its previous value. A stored price outside 0 to 9999 makes the
                // NumericUpDown throw.
                foreach (var kv in NewPriceGroups[li.Id])
                {
                    foreach (var x in flowLayoutPanel1.Controls)
                    {
                        if (x is NumericUpDown nud && (byte)nud.Tag == kv.Key)
                        {
                            nud.Value = kv.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typed values reach NewPriceGroups only here; pressing OK without Apply leaves them out.
        /// Grades missing from the group get a new entry.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            HasChanged = true;

            if (listBox1.SelectedItem is ListItem li)
            {
                foreach (var x in flowLayoutPanel1.Controls)
                {
                    if (x is NumericUpDown nud)
                    {
                        // The cast to short cannot overflow, since the boxes stop at 9999.
                        NewPriceGroups[li.Id][(byte)nud.Tag] = (short)nud.Value;
                    }
                }
            }
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            // Suggests one above the highest id: keys 0 and 3 give 4, and with 255 present the
            // byte cast wraps 256 to 0. No groups suggests 0.
            var dlg = new DlgSelectByte(Localization.MsgNewPriceGroup, NewPriceGroups.Keys.ToArray(), NewPriceGroups.Count > 0 ? (byte)(NewPriceGroups.Keys.Max() + 1) : (byte)0, byte.MaxValue);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HasChanged = true;

                // The new group starts with a copy of the first group's prices in enumeration
                // order, or empty when none exist.
                var val = NewPriceGroups.Values.FirstOrDefault();
                NewPriceGroups[dlg.Result] = new Dictionary<byte, short>();
                if (val != null)
                {
                    foreach (var kv in val)
                    {
                        NewPriceGroups[dlg.Result][kv.Key] = kv.Value;
                    }
                }

                // Selecting the new item loads its copied prices into the boxes.
                listBox1.SelectedIndex = listBox1.Items.Add(new ListItem(string.Format(Localization.GroupName, dlg.Result), dlg.Result));
            }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItem != null)
            {
                if (listBox1.SelectedItem is ListItem li)
                {
                    if (MessageBox.Show(Localization.MsgDeletePriceGroup, Localization.CapDeletePriceGroup, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        HasChanged = true;
                        NewPriceGroups.Remove(li.Id);
                        listBox1.Items.Remove(listBox1.SelectedItem);
                    }
                }
            }
        }

        private void DlgPriceGroups_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK skips the prompt; Cancel, Escape through CancelButton, or the close box reach it.
            if (DialogResult != DialogResult.OK)
            {
                if (HasChanged)
                {
                    if (MessageBox.Show(Localization.MsgDiscardChanges, Localization.CapDiscardChanges, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        // Cancelling keeps the dialog open with its edits.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void Button7_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and FormClosing lets it through.
            DialogResult = DialogResult.OK;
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
            components = new Container();
            listBox1 = new ListBox();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button6 = new Button();
            button7 = new Button();
            label1 = new Label();
            groupBox1 = new GroupBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            toolTip1 = new ToolTip(components);
            groupBox1.SuspendLayout();
            SuspendLayout();

            listBox1.Font = new Font(Control.DefaultFont.FontFamily, 9f);
            listBox1.FormattingEnabled = true;
            listBox1.ItemHeight = 15;
            listBox1.Items.AddRange(new object[] { "Group 1", "Group 2" });
            listBox1.Location = new Point(15, 34);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(61, 109);
            listBox1.TabIndex = 1;
            listBox1.SelectedIndexChanged += ListBox1_SelectedIndexChanged;

            button1.Location = new Point(131, 166);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 3;
            button1.Text = "Apply";
            button1.UseVisualStyleBackColor = true;
            button1.Click += Button1_Click;

            button2.Location = new Point(12, 149);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 4;
            button2.Text = "Add";
            button2.UseVisualStyleBackColor = true;
            button2.Click += Button2_Click;

            button3.Location = new Point(12, 178);
            button3.Name = "button3";
            button3.Size = new Size(75, 23);
            button3.TabIndex = 4;
            button3.Text = "Delete";
            button3.UseVisualStyleBackColor = true;
            button3.Click += Button3_Click;

            button6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button6.DialogResult = DialogResult.Cancel;
            button6.Location = new Point(233, 220);
            button6.Name = "button6";
            button6.Size = new Size(75, 23);
            button6.TabIndex = 4;
            button6.Text = "Cancel";
            button6.UseVisualStyleBackColor = true;

            button7.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button7.Location = new Point(152, 220);
            button7.Name = "button7";
            button7.Size = new Size(75, 23);
            button7.TabIndex = 4;
            button7.Text = "OK";
            button7.UseVisualStyleBackColor = true;
            button7.Click += Button7_Click;

            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(61, 13);
            label1.TabIndex = 5;
            label1.Text = "Price groups";

            groupBox1.Controls.Add(flowLayoutPanel1);
            groupBox1.Controls.Add(button1);
            groupBox1.Location = new Point(93, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(212, 199);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Prices";

            flowLayoutPanel1.Location = new Point(6, 22);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(200, 138);
            flowLayoutPanel1.TabIndex = 4;

            AcceptButton = button7;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button6;
            ClientSize = new Size(313, 248);
            Controls.Add(groupBox1);
            Controls.Add(label1);
            Controls.Add(button3);
            Controls.Add(button6);
            Controls.Add(button7);
            Controls.Add(button2);
            Controls.Add(listBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "DlgPriceGroups";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Price groups";
            FormClosing += DlgPriceGroups_FormClosing;
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
