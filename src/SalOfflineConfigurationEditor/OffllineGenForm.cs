/*
 * Handles the window's single button: it asks for a target file first and reads the microscope
 * configuration only if the user confirms the save dialog, then writes it and reports completion.
 */
using System;
using System.Windows.Forms;
using Rendario.Applications.SAL.SalOfflineConfigurationEditor;

namespace SalOfflineConfigurationEditor
{
    public partial class OffllineGenForm : Form
    {
        public OffllineGenForm()
        {
            InitializeComponent();
        }

        private void buttonGenerateConfig_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.DefaultExt = ".config";
            DialogResult result = dialog.ShowDialog();
            // On cancel, neither the microscope is queried nor a file written.
            if (result == DialogResult.OK)
            {
                var config = OfflineSalConfigurationGenerator.GetCurrentMicroscopeConfiguration();
                config.Save(dialog.FileName);
                MessageBox.Show("Finished creating current microscope configuration.");
            }
        }
    }
}
