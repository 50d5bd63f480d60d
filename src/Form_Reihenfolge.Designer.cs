namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    partial class Form_Reihenfolge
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Reihenfolge));
            this.listBox_knoepfe = new System.Windows.Forms.ListBox();
            this.button_aufwaerts = new System.Windows.Forms.Button();
            this.button_abwaerts = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox_knoepfe
            // 
            this.listBox_knoepfe.FormattingEnabled = true;
            this.listBox_knoepfe.Location = new System.Drawing.Point(13, 10);
            this.listBox_knoepfe.Name = "listBox_knoepfe";
            this.listBox_knoepfe.Size = new System.Drawing.Size(231, 537);
            this.listBox_knoepfe.TabIndex = 0;
            // 
            // button_aufwaerts
            // 
            this.button_aufwaerts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_aufwaerts.BackgroundImage")));
            this.button_aufwaerts.Location = new System.Drawing.Point(258, 114);
            this.button_aufwaerts.Name = "button_aufwaerts";
            this.button_aufwaerts.Size = new System.Drawing.Size(31, 50);
            this.button_aufwaerts.TabIndex = 1;
            this.button_aufwaerts.UseVisualStyleBackColor = true;
            this.button_aufwaerts.Click += new System.EventHandler(this.button_aufwaerts_Click);
            // 
            // button_abwaerts
            // 
            this.button_abwaerts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_abwaerts.BackgroundImage")));
            this.button_abwaerts.Location = new System.Drawing.Point(258, 398);
            this.button_abwaerts.Name = "button_abwaerts";
            this.button_abwaerts.Size = new System.Drawing.Size(31, 50);
            this.button_abwaerts.TabIndex = 1;
            this.button_abwaerts.UseVisualStyleBackColor = true;
            this.button_abwaerts.Click += new System.EventHandler(this.button_abwaerts_Click);
            // 
            // Form_Reihenfolge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 555);
            this.Controls.Add(this.button_abwaerts);
            this.Controls.Add(this.button_aufwaerts);
            this.Controls.Add(this.listBox_knoepfe);
            this.Name = "Form_Reihenfolge";
            this.ShowIcon = false;
            this.Text = "Reihenfolge verändern";
            this.Load += new System.EventHandler(this.Form_Reihenfolge_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_knoepfe;
        private System.Windows.Forms.Button button_aufwaerts;
        private System.Windows.Forms.Button button_abwaerts;
    }
}
