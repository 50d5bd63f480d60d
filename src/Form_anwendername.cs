/*
 * Dialog for switching the user name. The caller passes the current name through
 * setze_benutzername before showing it and reads the chosen name from the public text box after it
 * closes. On load it lists every distinct user name in the Projekte table. A double-click copies
 * an entry into the text box, OK keeps the typed or picked name, and Abbruch restores the old one.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    public class Form_anwendername : Form
    {
        private System.Windows.Forms.Label label_anwendername;
        private System.Windows.Forms.ListBox listBox_anwendernamen;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Abbruch;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBox_anwendername;
        public void setze_benutzername(String nutzername)
        {
            benutzername = nutzername ;
        }

        /// <summary>
        /// As a field initializer this runs when the form is created, so the database is located
        /// and opened, possibly with a file dialog, before the form appears.
        /// </summary>
        private ClassDBanbindung dban = new ClassDBanbindung();
        private System.ComponentModel.IContainer components = null;
        private String benutzername ;

        public Form_anwendername()
        {
            InitializeComponent();
        }

        private void Form_anwendername_Load(object sender, EventArgs e)
        {
            // Reads benutzername, so setze_benutzername must be called before the form is shown.
            label_anwendername.Text = "Aktueller Anwendername: " + benutzername ;
            textBox_anwendername.Text = benutzername ;
            OleDbDataReader dr = null ;
            StringBuilder sqltxt = new StringBuilder() ;
            listBox_anwendernamen.Items.Clear() ;
            sqltxt.Append("select distinct Benutzername from Projekte") ;
            // If the query fails, the list stays empty and a name can still be typed.
            try
            {
                dr = dban.miterg(sqltxt) ;
            }
            catch (Exception)
            {
                return ;
            }

            while (dr.Read())
            {
                listBox_anwendernamen.Items.Add(dr.GetValue(0).ToString()) ;
            }
            dr.Close();
        }

        private void button_Abbruch_Click(object sender, EventArgs e)
        {
            textBox_anwendername.Text = benutzername ;
            this.Close() ;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // An empty box would mean no user, so it falls back to the current name; e.g. old name
            // nutzer1 and empty text leaves nutzer1.
            if (textBox_anwendername.Text == "") textBox_anwendername.Text = benutzername ;
            this.Close() ;
        }

        private void listBox_anwendernamen_DoubleClick(object sender, EventArgs e)
        {
            // A double-click without a selection, e.g. below the entries, changes nothing.
            if (listBox_anwendernamen.SelectedItem != null)
                textBox_anwendername.Text = listBox_anwendernamen.SelectedItem.ToString() ;
        }

        /// <summary>
        /// Leaving the form acts like Abbruch: the text box ends up holding the current name and
        /// the form closes.
        /// </summary>
        private void Form_anwendername_Leave(object sender, EventArgs e)
        {
            if (textBox_anwendername.Text == "") textBox_anwendername.Text = benutzername ;
            button_Abbruch_Click(sender, e) ;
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
            this.label_anwendername = new System.Windows.Forms.Label();
            this.listBox_anwendernamen = new System.Windows.Forms.ListBox();
            this.textBox_anwendername = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Abbruch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_anwendername
            // 
            this.label_anwendername.AutoSize = true;
            this.label_anwendername.Location = new System.Drawing.Point(15, 14);
            this.label_anwendername.Name = "label_anwendername";
            this.label_anwendername.Size = new System.Drawing.Size(128, 13);
            this.label_anwendername.TabIndex = 0;
            this.label_anwendername.Text = "Aktueller Anwendername:";
            // 
            // listBox_anwendernamen
            // 
            this.listBox_anwendernamen.FormattingEnabled = true;
            this.listBox_anwendernamen.Location = new System.Drawing.Point(18, 121);
            this.listBox_anwendernamen.Name = "listBox_anwendernamen";
            this.listBox_anwendernamen.Size = new System.Drawing.Size(245, 173);
            this.listBox_anwendernamen.TabIndex = 2;
            this.listBox_anwendernamen.DoubleClick += new System.EventHandler(this.listBox_anwendernamen_DoubleClick);
            // 
            // textBox_anwendername
            // 
            this.textBox_anwendername.Location = new System.Drawing.Point(18, 78);
            this.textBox_anwendername.Name = "textBox_anwendername";
            this.textBox_anwendername.Size = new System.Drawing.Size(244, 20);
            this.textBox_anwendername.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(145, 323);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(117, 30);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "&übernehmen";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Abbruch
            // 
            this.button_Abbruch.Location = new System.Drawing.Point(18, 323);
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
            this.label1.Location = new System.Drawing.Point(15, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Neuer Anwendername:";
            // 
            // Form_anwendername
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 368);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Abbruch);
            this.Controls.Add(this.textBox_anwendername);
            this.Controls.Add(this.listBox_anwendernamen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_anwendername);
            this.Name = "Form_anwendername";
            this.ShowIcon = false;
            this.Text = "Anwender wechseln";
            this.Leave += new System.EventHandler(this.Form_anwendername_Leave);
            this.Load += new System.EventHandler(this.Form_anwendername_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
