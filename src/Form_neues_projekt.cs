/*
 * Dialog that creates a new project row for the current user with a name, a text colour and a
 * background colour. The caller sets the user with setze_benutzername and, after the dialog
 * closes, reads erfolgreich, projektname and both colours from the public fields. On anlegen it
 * takes the highest Ordnungszahl plus one and inserts the row. User and name go in as parameters,
 * while colour bytes and the number go in as literal digits. A failed insert shows a message and
 * keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    public class Form_neues_projekt : Form
    {
        private String benutzername ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_projektname;
        private System.Windows.Forms.ColorDialog colorDialog_farb;
        private System.Windows.Forms.Button button_Abbruch;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_color;
        private System.Windows.Forms.Button button_schriftfarbe;

        public void setze_benutzername(String nutzername)
        {
            benutzername = nutzername ;
        }

        public Color forefarbe = Color.Black;
        public Color backfarbe = Color.White;
        public String projektname = "";
        /// <summary>
        /// Set true only after the insert succeeded; projektname is filled even when it failed, so
        /// callers should check this first.
        /// </summary>
        public Boolean erfolgreich = false ;

        private System.ComponentModel.IContainer components = null;

        public Form_neues_projekt()
        {
            InitializeComponent();
        }

        private void button_Abbruch_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both buttons act as one preview, each showing the text colour on the background colour,
        /// so a change made through one is copied onto the other.
        /// </summary>
        private void button_color_Click(object sender, EventArgs e)
        {
            // On Cancel nothing changes, so the preview keeps showing the colours that are saved.
            if (colorDialog_farb.ShowDialog() != DialogResult.OK) return ;
            backfarbe = colorDialog_farb.Color ;
            button_color.BackColor = colorDialog_farb.Color ;
            button_color.ForeColor = button_schriftfarbe.ForeColor ;
            button_schriftfarbe.ForeColor = button_color.ForeColor ;
            button_schriftfarbe.BackColor = colorDialog_farb.Color ;
        }

        private void button_schriftfarbe_Click(object sender, EventArgs e)
        {
            if (colorDialog_farb.ShowDialog() != DialogResult.OK) return ;
            forefarbe = colorDialog_farb.Color ;

            button_schriftfarbe.ForeColor = colorDialog_farb.Color ;
            button_schriftfarbe.BackColor = button_color.BackColor ;
            button_color.BackColor = button_schriftfarbe.BackColor ;
            button_color.ForeColor = button_schriftfarbe.ForeColor ;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {

            // Stays 0 when the table is empty (max returns DBNull and the cast fails; the catch
            // closes the reader), so the first project gets 0.
            int ordnzahl = 0 ;
            projektname = textBox_projektname.Text ;
            OleDbDataReader dr = null ;

            StringBuilder sqltxt = new StringBuilder() ;
            sqltxt.Append("select max(Ordnungszahl) from Projekte ") ;
            try
            {
                dr = dban.miterg(sqltxt) ;
                while (dr.Read())
                {
                    // The cast needs the column to come back as a 32-bit integer; e.g. a largest
                    // number of 4 gives 5 for the new project.
                    ordnzahl = (int)dr.GetValue(0) ;
                    ordnzahl++ ;
                }
                dr.Close() ;
            }
            catch
            {
                if (dr != null) dr.Close() ;
            }

            sqltxt = new StringBuilder() ;
            // With default colours on an empty table the values part becomes values(?,
            // ?,0,0,0,255,255,255,0); colour parts are bytes from 0 to 255, so they can be written
            // as plain digits.
            sqltxt.Append("insert into Projekte (Benutzername, Projekt, foreR, foreG, foreB, backR, backG, backB, Ordnungszahl) values(") ;
            sqltxt.Append("?") ;
            sqltxt.Append(", ") ;
            sqltxt.Append("?") ;
            sqltxt.Append(",") ;
            sqltxt.Append(forefarbe.R) ;
            sqltxt.Append(",") ;
            sqltxt.Append(forefarbe.G) ;
            sqltxt.Append(",") ;
            sqltxt.Append(forefarbe.B) ;
            sqltxt.Append(",") ;
            sqltxt.Append(backfarbe.R) ;
            sqltxt.Append(",") ;
            sqltxt.Append(backfarbe.G) ;
            sqltxt.Append(",") ;
            sqltxt.Append(backfarbe.B) ;
            sqltxt.Append(",") ;
            sqltxt.Append(ordnzahl) ;
            sqltxt.Append(")") ;
           
            try
            {
                // Values bind by position: benutzername fills the first ?, the project name the
                // second.
                dban.ohneerg(sqltxt, benutzername, textBox_projektname.Text) ;
                erfolgreich = true ;
                this.Close() ;
            }
            catch (Exception)
            {
                // Any failure lands here, not only a duplicate name; the dialog stays open so the
                // name can be changed and the insert tried again.
                MessageBox.Show("Das Projekt konnte nicht angelegt werden.\nWahrscheinlich ist der Projektname schon vergeben!") ;
            }
        }
        private ClassDBanbindung dban = new ClassDBanbindung();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name box accepts at most 32 characters, and both colour buttons start with a white
        /// background, matching backfarbe.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_projektname = new System.Windows.Forms.TextBox();
            this.colorDialog_farb = new System.Windows.Forms.ColorDialog();
            this.button_Abbruch = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_color = new System.Windows.Forms.Button();
            this.button_schriftfarbe = new System.Windows.Forms.Button();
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
            // textBox_projektname
            // 
            this.textBox_projektname.Location = new System.Drawing.Point(23, 45);
            this.textBox_projektname.MaxLength = 32;
            this.textBox_projektname.Name = "textBox_projektname";
            this.textBox_projektname.Size = new System.Drawing.Size(242, 20);
            this.textBox_projektname.TabIndex = 1;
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
            this.button_OK.Text = "&anlegen";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_color
            // 
            this.button_color.BackColor = System.Drawing.Color.White;
            this.button_color.Location = new System.Drawing.Point(23, 80);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(117, 30);
            this.button_color.TabIndex = 2;
            this.button_color.Text = "&Farbauswahl";
            this.button_color.UseVisualStyleBackColor = false;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // button_schriftfarbe
            // 
            this.button_schriftfarbe.BackColor = System.Drawing.Color.White;
            this.button_schriftfarbe.Location = new System.Drawing.Point(148, 80);
            this.button_schriftfarbe.Name = "button_schriftfarbe";
            this.button_schriftfarbe.Size = new System.Drawing.Size(117, 30);
            this.button_schriftfarbe.TabIndex = 2;
            this.button_schriftfarbe.Text = "&Schrift-Farbauswahl";
            this.button_schriftfarbe.UseVisualStyleBackColor = false;
            this.button_schriftfarbe.Click += new System.EventHandler(this.button_schriftfarbe_Click);
            // 
            // Form_neues_projekt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 169);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_schriftfarbe);
            this.Controls.Add(this.button_color);
            this.Controls.Add(this.button_Abbruch);
            this.Controls.Add(this.textBox_projektname);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Form_neues_projekt";
            this.ShowIcon = false;
            this.Text = "Neues Projekt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
