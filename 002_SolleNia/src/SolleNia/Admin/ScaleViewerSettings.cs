/*
 * Loads and stores the scale connection settings on an admin panel. When the panel is shown, each
 * control is filled from the "ScalePort" section of LocalSettings, and on save the values are
 * written back under the same keys. Combo boxes are stored by SelectedIndex rather than item text,
 * so the saved integers depend on the order of the items in the designer lists.
 */
using System;
using System.Windows.Forms;

using SeltaTro.Utility;
using SeltaTro.Controls;

namespace SolleNia.Admin
{
    public partial class ScaleViewerSettings : AdminPanel
    {
        public ScaleViewerSettings() {
            InitializeComponent();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// A combo box with nothing selected has SelectedIndex -1, and that value is saved as it
        /// is.
        /// </summary>
        private void ScaleViewerSettings_OnSave() {
            try {
                LocalSettings.WriteInt("ScalePort", "Mode", comboBox2.SelectedIndex);
                LocalSettings.WriteString("ScalePort", "Host", textBox1.Text);
                LocalSettings.WriteString("ScalePort", "Port", textBox2.Text);
                LocalSettings.WriteInt("ScalePort", "Baud", comboBox3.SelectedIndex);
                LocalSettings.WriteInt("ScalePort", "Parity", comboBox4.SelectedIndex);
                LocalSettings.WriteInt("ScalePort", "Bits", comboBox5.SelectedIndex);
                LocalSettings.WriteInt("ScalePort", "Format", comboBox6.SelectedIndex);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void ScaleViewerSettings_OnShown() {
            try {
                // Setting an index outside a combo's item range throws. The catch then shows the
                // message, and any control after the failing one is left unset.
                comboBox2.SelectedIndex = LocalSettings.ReadInt("ScalePort", "Mode", 0);
                textBox1.Text = LocalSettings.ReadString("ScalePort", "Host", string.Empty);
                textBox2.Text = LocalSettings.ReadString("ScalePort", "Port", "0");
                comboBox3.SelectedIndex = LocalSettings.ReadInt("ScalePort", "Baud", 0);
                comboBox4.SelectedIndex = LocalSettings.ReadInt("ScalePort", "Parity", 0);
                // The default of 1 selects "8" from the items "7" and "8".
                comboBox5.SelectedIndex = LocalSettings.ReadInt("ScalePort", "Bits", 1);
                comboBox6.SelectedIndex = LocalSettings.ReadInt("ScalePort", "Format", 0);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The current host text goes in by ref, and whatever the call leaves in it is written
        /// back.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            string text = textBox1.Text;
            SeltaTro.Forms.KeyboardDialog.GetStringValue("Host IP Address", ref text);
            textBox1.Text = text;
        }

        private void button2_Click(object sender, EventArgs e) {
            // Empty port text starts the prompt at 0.
            int num = 0;
            if (!String.IsNullOrEmpty(textBox2.Text))
                num = Convert.ToInt32(textBox2.Text);
            SeltaTro.Forms.KeyboardDialog.GetIntegerValue("Port Number", ref num);
            textBox2.Text = num.ToString();
        }
    }
}
