namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    partial class Form_projekt_loeschen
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
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Abbruch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_loeschbar = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(150, 102);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(117, 30);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "&löschen";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Abbruch
            // 
            this.button_Abbruch.Location = new System.Drawing.Point(25, 102);
            this.button_Abbruch.Name = "button_Abbruch";
            this.button_Abbruch.Size = new System.Drawing.Size(117, 30);
            this.button_Abbruch.TabIndex = 3;
            this.button_Abbruch.Text = "&Abbruch";
            this.button_Abbruch.UseVisualStyleBackColor = true;
            this.button_Abbruch.Click += new System.EventHandler(this.button_Abbruch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Projektname:";
            // 
            // comboBox_loeschbar
            // 
            this.comboBox_loeschbar.FormattingEnabled = true;
            this.comboBox_loeschbar.Location = new System.Drawing.Point(17, 56);
            this.comboBox_loeschbar.Name = "comboBox_loeschbar";
            this.comboBox_loeschbar.Size = new System.Drawing.Size(263, 21);
            this.comboBox_loeschbar.TabIndex = 0;
            // 
            // Form_projekt_loeschen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 166);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Abbruch);
            this.Controls.Add(this.comboBox_loeschbar);
            this.MaximizeBox = false;
            this.Name = "Form_projekt_loeschen";
            this.ShowIcon = false;
            this.Text = "Projekt löschen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Abbruch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_loeschbar;
    }
}
