/*
 * Dialog to change the colours of one of the current user's projects. setze_benutzername stores
 * the user and fills the combo box with that user's project names. Choosing a project loads its
 * stored colours into both colour buttons, and the colour dialogs change that preview. ändern
 * writes the text and background colour of button_schriftfarbe back to the chosen project's row.
 * Typed text that names no listed project is turned back to the last selected one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace  Norviren.Soehne.valsavel.projektzeiterfassung
{
    public class Form_projekt_bearbeiten : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColorDialog colorDialog_farb;
        private System.Windows.Forms.Button button_Abbruch;
        private System.Windows.Forms.Button button_OK;
        public System.Windows.Forms.Button button_color;
        public System.Windows.Forms.Button button_schriftfarbe;
        public System.Windows.Forms.ComboBox comboBox_aenderbar;

        private System.ComponentModel.IContainer components = null;
        Color forefarbe = new Color() ;
        Color backfarbe = new Color() ;
        /// <summary>
        /// combotext holds the last project chosen from the list; the TextChanged handler uses it
        /// to undo typed text.
        /// </summary>
        String benutzername, combotext ;
        private ClassDBanbindung dban = new ClassDBanbindung();

        public Form_projekt_bearbeiten()
        {
            InitializeComponent();
            // With DialogResult set, a click also closes the form when it is shown with
            // ShowDialog, after the click handler has run, and tells the caller which button was
            // used.
            button_Abbruch.DialogResult = DialogResult.Cancel ;
            button_OK.DialogResult = DialogResult.OK ;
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
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialog_farb = new System.Windows.Forms.ColorDialog();
            this.button_Abbruch = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_color = new System.Windows.Forms.Button();
            this.button_schriftfarbe = new System.Windows.Forms.Button();
            this.comboBox_aenderbar = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Projektname:";
            // 
            // button_Abbruch
            // 
            this.button_Abbruch.Location = new System.Drawing.Point(23, 125);
            this.button_Abbruch.Name = "button_Abbruch";
            this.button_Abbruch.Size = new System.Drawing.Size(117, 30);
            this.button_Abbruch.TabIndex = 2;
            this.button_Abbruch.Text = "&Abbruch";
            this.button_Abbruch.UseVisualStyleBackColor = true;
            this.button_Abbruch.Click += new System.EventHandler(this.button_Abbruch_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(148, 125);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(117, 30);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "&ändern";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_color
            // 
            this.button_color.Location = new System.Drawing.Point(23, 80);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(117, 30);
            this.button_color.TabIndex = 2;
            this.button_color.Text = "&Farbauswahl";
            this.button_color.UseVisualStyleBackColor = true;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // button_schriftfarbe
            // 
            this.button_schriftfarbe.Location = new System.Drawing.Point(148, 80);
            this.button_schriftfarbe.Name = "button_schriftfarbe";
            this.button_schriftfarbe.Size = new System.Drawing.Size(117, 30);
            this.button_schriftfarbe.TabIndex = 2;
            this.button_schriftfarbe.Text = "&Schrift-Farbauswahl";
            this.button_schriftfarbe.UseVisualStyleBackColor = true;
            this.button_schriftfarbe.Click += new System.EventHandler(this.button_schriftfarbe_Click);
            // 
            // comboBox_aenderbar
            // 
            this.comboBox_aenderbar.Location = new System.Drawing.Point(17, 43);
            this.comboBox_aenderbar.Name = "comboBox_aenderbar";
            this.comboBox_aenderbar.Size = new System.Drawing.Size(263, 21);
            this.comboBox_aenderbar.TabIndex = 0;
            this.comboBox_aenderbar.SelectedIndexChanged += new System.EventHandler(this.comboBox_aenderbar_SelectedIndexChanged);
            this.comboBox_aenderbar.TextChanged += new System.EventHandler(this.comboBox_aenderbar_TextChanged);
            // 
            // Form_projekt_bearbeiten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 169);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_schriftfarbe);
            this.Controls.Add(this.button_color);
            this.Controls.Add(this.comboBox_aenderbar);
            this.Controls.Add(this.button_Abbruch);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Form_projekt_bearbeiten";
            this.ShowIcon = false;
            this.Text = "Projekt bearbeiten";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void button_Abbruch_Click(object sender, EventArgs e)
        {
            this.Close() ;
        }

        /// <summary>
        /// Both buttons keep the same text and background colours, so button_schriftfarbe always
        /// holds both current values, which the update in button_OK_Click reads.
        /// </summary>
        private void button_color_Click(object sender, EventArgs e)
        {
            // On Cancel nothing is repainted, so the saved colours stay as they are.
            if (colorDialog_farb.ShowDialog() != DialogResult.OK) return ;
            backfarbe = colorDialog_farb.Color ;
            button_color.BackColor = colorDialog_farb.Color ;
            button_color.ForeColor = button_schriftfarbe.ForeColor ;
            button_schriftfarbe.BackColor = button_color.BackColor ;
        }

        private void button_schriftfarbe_Click(object sender, EventArgs e)
        {
            if (colorDialog_farb.ShowDialog() != DialogResult.OK) return ;
            forefarbe = colorDialog_farb.Color ;
            button_schriftfarbe.ForeColor = colorDialog_farb.Color ;
            button_schriftfarbe.BackColor = button_color.BackColor ;
            button_color.ForeColor = button_schriftfarbe.ForeColor ;
        }

        /// <summary>
        /// Colours are taken from button_schriftfarbe, not from forefarbe and backfarbe. E.g. black
        /// on white gives update Projekte set foreR =0, foreG = 0, foreB = 0, backR = 255, backG =
        /// 255, backB = 255 where Benutzername = ? and Projekt = ?. If no row matches, nothing
        /// changes and no message appears.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder() ;
            sb.Append("update Projekte set foreR =") ;
            sb.Append(button_schriftfarbe.ForeColor.R) ;
            sb.Append(", foreG = ") ;
            sb.Append(button_schriftfarbe.ForeColor.G) ;
            sb.Append(", foreB = ") ;
            sb.Append(button_schriftfarbe.ForeColor.B) ;
            sb.Append(", backR = ") ;
            sb.Append(button_schriftfarbe.BackColor.R) ;
            sb.Append(", backG = ") ;
            sb.Append(button_schriftfarbe.BackColor.G) ;
            sb.Append(", backB = ") ;
            sb.Append(button_schriftfarbe.BackColor.B) ;
            sb.Append(" where Benutzername = ?") ;
            sb.Append(" and Projekt = ?") ;

           try
           {
              dban.ohneerg(sb, benutzername, comboBox_aenderbar.Text) ;
           }
           catch (Exception)
           {
               MessageBox.Show("Das Projekt konnte nicht geändert werden!") ;
           }

        }
        /// <summary>
        /// Must be called before the form is shown, because only here is the project list filled.
        /// </summary>
        public void setze_benutzername(String nutzername)
        {
            benutzername = nutzername ;
            lade() ;
        }
        void lade()
        {
            OleDbDataReader dr ;
            StringBuilder sqltxt = new StringBuilder() ;

            comboBox_aenderbar.Items.Clear() ;
            sqltxt.Append("select Projekt from Projekte where Benutzername = ?") ;

            try
            {
              dr = dban.miterg(sqltxt, benutzername) ;
            }
            catch (Exception)
            {
                MessageBox.Show("Vermutlich gibt es keine Angaben zu Projekten in der Datenbank!") ;
                // After the message the exception is rethrown, so it reaches the caller of
                // setze_benutzername.
                throw ;
            }

            while (dr.Read())
            {
                comboBox_aenderbar.Items.Add(dr.GetString(0)) ;
            }
            dr.Close() ;
        }

        /// <summary>
        /// Compares the text with each list entry; when none matches exactly, the text is set back
        /// to combotext, so only listed project names stay in the box.
        /// </summary>
        private void comboBox_aenderbar_TextChanged(object sender, EventArgs e)
        {
            Boolean gefunden = false ;
            foreach (String s in comboBox_aenderbar.Items)
            {
                if (comboBox_aenderbar.Text == s) gefunden = true ;
            }
            if (gefunden == false)
                comboBox_aenderbar.Text = combotext ;
        }

        private void comboBox_aenderbar_SelectedIndexChanged(object sender, EventArgs e)
        {
            combotext = comboBox_aenderbar.Text ;
            OleDbDataReader dr ;
            StringBuilder sqltxt = new StringBuilder() ;

            sqltxt.Append("select foreR, foreG, foreB, backR, backG, backB from Projekte where Benutzername = ?") ;
            sqltxt.Append(" and Projekt = ?") ;

            try
            {
                dr = dban.miterg(sqltxt, benutzername, comboBox_aenderbar.Text) ;
            }
            catch (Exception)
            {
                MessageBox.Show("Vermutlich gibt es keine Angaben zu Projekten in der Datenbank!") ;
                throw ;
            }

            while (dr.Read())
            {
                // Columns 0 to 2 are the text red, green and blue, and 3 to 5 the background;
                // FromArgb accepts only 0 to 255 per part. If several rows match, the last one
                // read wins.
                button_color.ForeColor = Color.FromArgb(Convert.ToUInt16(dr.GetValue(0)), Convert.ToUInt16(dr.GetValue(1)), Convert.ToUInt16(dr.GetValue(2))) ;
                button_color.BackColor = Color.FromArgb(Convert.ToUInt16(dr.GetValue(3)), Convert.ToUInt16(dr.GetValue(4)), Convert.ToUInt16(dr.GetValue(5))) ;

                button_schriftfarbe.ForeColor = button_color.ForeColor ;
                button_schriftfarbe.BackColor = button_color.BackColor ;

            }
            dr.Close() ;
        }
    }
}
