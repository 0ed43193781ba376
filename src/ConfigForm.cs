/*
 * Lets the user pick the database file and one sensor for the shared config. The constructor puts
 * config.dbPath into the text box. Load, the browse button and leaving the edited text box each
 * call readSensorList, which reads the sensors from whatever path is typed and fills the list.
 * Only the OK handler writes back into config, taking the path text and the address of the
 * selected sensor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EleCon
{
    /// <summary>
    /// 設定画面（ＳＱＬＩＴＥファイルとセンサーを選ぶ）
    /// </summary>
    public partial class ConfigForm : Form
    {
        public Config config;

        public MainForm parent;

        /// <summary>
        /// Sensors from the last successful read, in the same order as the list box, so that a list
        /// index maps back to an address at OK; emptied when a read fails.
        /// </summary>
        private List<EnergySensor> energySensorList = new List<EnergySensor>();

        public ConfigForm(ref Config config)
        {
            InitializeComponent();
            this.config = config;
            textBoxDbPath.Text = config.dbPath;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            this.Text = MainForm.MyTitleVer() + " 設定";
            readSensorList();
        }

        /// <summary>
        /// テキストボックスのＤＢファイルからセンサーの一覧を読む。
        /// The dialog's config is not changed until OK.
        /// </summary>
        private void readSensorList()
        {
            Config wkConfig = new Config();
            // Only dbPath is set on the scratch Config, so readInfo reads the path as typed, even
            // if it was never accepted.
            wkConfig.dbPath = textBoxDbPath.Text;
            EnergyParam energyParam = new EnergyParam();

            listBoxSensor.Items.Clear();

            ReadDBDrawChart readDBDC = new ReadDBDrawChart();
            ReadDBDrawChart.ErrorReason rc = readDBDC.readInfo(parent, wkConfig, ref energyParam, ref energySensorList);

            // A missing or unopenable file gets a message; any other failure is silent. Both leave
            // the list empty.
            if (rc == ReadDBDrawChart.ErrorReason.NoSuchFile)
            {
                MessageBox.Show(this, "DBファイルが開けません。", MainForm.MyTitleVer() + " エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (rc != ReadDBDrawChart.ErrorReason.OK)
            {
                energySensorList.Clear();
                return;
            }

            foreach (EnergySensor energySensor in energySensorList)
            {
                listBoxSensor.Items.Add(energySensor.addr + " " + energySensor.name);
                // The sensor that config already names is preselected. If no address matches,
                // nothing is selected.
                if (energySensor.addr == config.sensorAddr)
                {
                    listBoxSensor.SelectedIndex = listBoxSensor.Items.Count - 1;
                }
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.FileName = textBoxDbPath.Text;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxDbPath.Text = openFileDialog.FileName;
                    readSensorList();
                }
            }
        }

        /// <summary>
        /// Fires when focus leaves the box after editing, or through ValidateChildren, so a typed
        /// path reloads the list.
        /// </summary>
        private void textBoxDbPath_Validated(object sender, EventArgs e)
        {
            readSensorList();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            config.dbPath = textBoxDbPath.Text;
            // With no selection, for example after a failed read, sensorAddr keeps its old value
            // while dbPath still takes the text.
            if (listBoxSensor.SelectedIndex >= 0)
            {
                config.sensorAddr = energySensorList[listBoxSensor.SelectedIndex].addr;
            }
        }
    }
}
