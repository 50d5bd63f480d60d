/*
 * Shows one coloured button per project of the current user and records a project switch in the
 * Zeiten table whenever a button is pressed. lade rebuilds the buttons from Projekte; it runs in
 * the constructor and again after a menu dialog that may have changed the projects. Every query,
 * insert and dialog works with the user name in benutzername, which the user dialog can replace. A
 * click also opens a short notice naming the project, and the two-second timer closes it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    /// <summary>
    /// Main window: one button per project of the current user; a click records the switch to
    /// that project in Zeiten. The menu opens the dialogs, and the bar reloads after a change.
    /// </summary>
    public class Startleiste : Form
    {
        /// <summary>
        /// Starts as the Windows login name; menu_anwender_Click replaces it, and every query and
        /// insert filters by it.
        /// </summary>
        private String benutzername = Environment.UserName ;
        private ClassDBanbindung dban = new ClassDBanbindung();
        /// <summary>
        /// The notice currently shown for the last switch; null until the first click.
        /// </summary>
        private Form_projektwechsel projektwechsel ;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menu_Menue;
        private System.Windows.Forms.ToolStripMenuItem menu_anwender;
        private System.Windows.Forms.ToolStripMenuItem menu_neues_projekt;
        private System.Windows.Forms.ToolStripMenuItem menu_projekt_bearbeiten;
        private System.Windows.Forms.ToolStripMenuItem menu_projekt_loeschen;
        private System.Windows.Forms.ToolStripMenuItem menu_reihenfolge;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_knoepfe;
        private System.Windows.Forms.Timer timer_projektwechsel;

        /// <summary>
        /// Owns the timer, so Dispose stops it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Startleiste()
        {
            InitializeComponent();
            lade() ;
        }

        /// <summary>
        /// Title and buttons for the current user, in the order of Ordnungszahl.
        /// </summary>
        void lade()
        {
            this.Text = "Projektzeiterfassung - " + benutzername ;
            // Clearing first keeps a reload from adding a second set of buttons.
            flowLayoutPanel_knoepfe.Controls.Clear() ;

            StringBuilder sqltxt = new StringBuilder() ;
            sqltxt.Append("select Projekt, foreR, foreG, foreB, backR, backG, backB from Projekte where Benutzername = ?") ;
            sqltxt.Append(" order by Ordnungszahl") ;
            // The reader is closed after the loop, so it stays open while the buttons are built.
            OleDbDataReader dr = dban.miterg(sqltxt, benutzername) ;
            while (dr.Read())
            {
                Button knopf = new Button() ;
                knopf.AutoSize = true ;
                knopf.Text = dr.GetString(0) ;
                // The casts unbox, so the colour columns must come back as Int32. Color.FromArgb
                // throws for a value outside 0..255. For example, the row (0, 0, 0, 255, 200, 0)
                // gives text FromArgb(0, 0, 0) on background FromArgb(255, 200, 0).
                knopf.ForeColor = Color.FromArgb((int)dr.GetValue(1), (int)dr.GetValue(2), (int)dr.GetValue(3)) ;
                knopf.BackColor = Color.FromArgb((int)dr.GetValue(4), (int)dr.GetValue(5), (int)dr.GetValue(6)) ;
                knopf.Click += new System.EventHandler(this.knopf_Click);
                flowLayoutPanel_knoepfe.Controls.Add(knopf) ;
            }
            dr.Close() ;
        }

        /// <summary>
        /// The new project runs from now until the next switch.
        /// </summary>
        private void knopf_Click(object sender, EventArgs e)
        {
            // The project is identified by the button caption, so two buttons with the same
            // caption record the same name.
            String projekt = ((Button)sender).Text ;
            StringBuilder sqltxt = new StringBuilder() ;
            sqltxt.Append("insert into Zeiten (Benutzername, Projekt, Beginn) values(?, ?, ?)") ;
            dban.ohneerg(sqltxt, benutzername, projekt, DateTime.Now) ;

            // Closing the earlier notice first leaves one notice open at a time.
            if (projektwechsel != null) projektwechsel.Close() ;
            projektwechsel = new Form_projektwechsel() ;
            projektwechsel.label.Text = projekt ;
            projektwechsel.Show() ;
            // Stop then Start restarts the countdown, so a quick second click still gets its full
            // two seconds.
            timer_projektwechsel.Stop() ;
            timer_projektwechsel.Start() ;
        }

        private void timer_projektwechsel_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from ticking again on a notice that is already
            // closed.
            timer_projektwechsel.Stop() ;
            projektwechsel.Close() ;
        }

        private void menu_anwender_Click(object sender, EventArgs e)
        {
            Form_anwendername form = new Form_anwendername() ;
            form.setze_benutzername(benutzername) ;
            form.ShowDialog() ;
            // The text box is read whatever the dialog returns, and lade then shows that user's
            // buttons.
            benutzername = form.textBox_anwendername.Text ;
            lade() ;
        }

        private void menu_neues_projekt_Click(object sender, EventArgs e)
        {
            Form_neues_projekt form = new Form_neues_projekt() ;
            form.setze_benutzername(benutzername) ;
            form.ShowDialog() ;
            if (form.erfolgreich) lade() ;
        }

        private void menu_projekt_bearbeiten_Click(object sender, EventArgs e)
        {
            Form_projekt_bearbeiten form = new Form_projekt_bearbeiten() ;
            form.setze_benutzername(benutzername) ;
            // This dialog reports a change through its DialogResult instead of erfolgreich.
            if (form.ShowDialog() == DialogResult.OK) lade() ;
        }

        private void menu_projekt_loeschen_Click(object sender, EventArgs e)
        {
            Form_projekt_loeschen form = new Form_projekt_loeschen() ;
            form.setze_benutzername(benutzername) ;
            form.ShowDialog() ;
            if (form.erfolgreich) lade() ;
        }

        private void menu_reihenfolge_Click(object sender, EventArgs e)
        {
            Form_Reihenfolge form = new Form_Reihenfolge() ;
            form.setze_benutzername(benutzername) ;
            form.ShowDialog() ;
            // Reloads unconditionally, because the order dialog writes each move as it happens.
            lade() ;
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menu_Menue = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_anwender = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_neues_projekt = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_projekt_bearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_projekt_loeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_reihenfolge = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel_knoepfe = new System.Windows.Forms.FlowLayoutPanel();
            this.timer_projektwechsel = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Menue});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(600, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menu_Menue
            // 
            this.menu_Menue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_anwender,
            this.menu_neues_projekt,
            this.menu_projekt_bearbeiten,
            this.menu_projekt_loeschen,
            this.menu_reihenfolge});
            this.menu_Menue.Name = "menu_Menue";
            this.menu_Menue.Text = "&Menü";
            // 
            // menu_anwender
            // 
            this.menu_anwender.Name = "menu_anwender";
            this.menu_anwender.Text = "&Anwender wechseln";
            this.menu_anwender.Click += new System.EventHandler(this.menu_anwender_Click);
            // 
            // menu_neues_projekt
            // 
            this.menu_neues_projekt.Name = "menu_neues_projekt";
            this.menu_neues_projekt.Text = "&Neues Projekt";
            this.menu_neues_projekt.Click += new System.EventHandler(this.menu_neues_projekt_Click);
            // 
            // menu_projekt_bearbeiten
            // 
            this.menu_projekt_bearbeiten.Name = "menu_projekt_bearbeiten";
            this.menu_projekt_bearbeiten.Text = "Projekt &bearbeiten";
            this.menu_projekt_bearbeiten.Click += new System.EventHandler(this.menu_projekt_bearbeiten_Click);
            // 
            // menu_projekt_loeschen
            // 
            this.menu_projekt_loeschen.Name = "menu_projekt_loeschen";
            this.menu_projekt_loeschen.Text = "Projekt &löschen";
            this.menu_projekt_loeschen.Click += new System.EventHandler(this.menu_projekt_loeschen_Click);
            // 
            // menu_reihenfolge
            // 
            this.menu_reihenfolge.Name = "menu_reihenfolge";
            this.menu_reihenfolge.Text = "&Reihenfolge";
            this.menu_reihenfolge.Click += new System.EventHandler(this.menu_reihenfolge_Click);
            // 
            // flowLayoutPanel_knoepfe
            // 
            this.flowLayoutPanel_knoepfe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_knoepfe.Name = "flowLayoutPanel_knoepfe";
            this.flowLayoutPanel_knoepfe.TabIndex = 1;
            // 
            // timer_projektwechsel
            // 
            this.timer_projektwechsel.Interval = 2000;
            this.timer_projektwechsel.Tick += new System.EventHandler(this.timer_projektwechsel_Tick);
            // 
            // Startleiste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 64);
            this.Controls.Add(this.flowLayoutPanel_knoepfe);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Startleiste";
            this.ShowIcon = false;
            this.Text = "Projektzeiterfassung";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
