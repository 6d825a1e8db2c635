namespace SalOfflineConfigurationEditor
{
    partial class OffllineGenForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonGenerateConfig = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonGenerateConfig
            // 
            this.buttonGenerateConfig.Location = new System.Drawing.Point(50, 17);
            this.buttonGenerateConfig.Name = "buttonGenerateConfig";
            this.buttonGenerateConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonGenerateConfig.TabIndex = 0;
            this.buttonGenerateConfig.Text = "Generate Config";
            this.buttonGenerateConfig.UseVisualStyleBackColor = true;
            this.buttonGenerateConfig.Click += new System.EventHandler(this.buttonGenerateConfig_Click);
            // 
            // OffllineGenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(173, 52);
            this.Controls.Add(this.buttonGenerateConfig);
            this.Name = "OffllineGenForm";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonGenerateConfig;
    }
}
