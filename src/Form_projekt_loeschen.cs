using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    //bietet ein Form um Projekte des Projektsplitters zu löschen
    public partial class Form_projekt_loeschen : Form
    {
        /// <summary>
        /// Read by the caller after the form closes. It is set only after a delete that did not
        /// throw.
        /// </summary>
        public string projektname = "";
        public bool erfolgreich = false;
        private string benutzername;
        private ClassDBanbindung dban = new ClassDBanbindung();


        public Form_projekt_loeschen()
        {
            InitializeComponent();
        }

        //Hochkommas für SQL verdoppeln
        private static string maskiere(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        //Schliesst dises Form ohne ein Projekt zu löschen
        private void button_Abbruch_Click(object sender, EventArgs e)
        {          
            Close();
        }

        //löscht Projekt aus der Datenbank
        private void button_OK_Click(object sender, EventArgs e)
        {
            StringBuilder sqlbefehl = new StringBuilder();
            
            //Projekt löschen
            if (comboBox_loeschbar.Text != "Pause") //Pause kann nicht gelöscht werden.
            {
                //Projekt Löschen
                // Only text exactly equal to "Pause" is spared. The combo box lets the user type,
                // so any other typed text reaches this delete.
                sqlbefehl.Append("delete from Projekte where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Projekt ='");
                sqlbefehl.Append(maskiere(comboBox_loeschbar.Text));
                sqlbefehl.Append("'");

                try
                {
                    dban.ohneerg(sqlbefehl);
                    // The result fields are set only after ohneerg returns. If it throws,
                    // erfolgreich stays false.
                    projektname = comboBox_loeschbar.Text;
                    erfolgreich = true;

                    // The form closes only on success. After an error it stays open.
                    Close(); //nach dem Löschen schliessen
                }
                catch (System.Exception excpt)
                {
                    MessageBox.Show("Das Projekt konnte nicht gelöscht werden.\nWahrscheinlich ist das Projekt schon gelöscht!\nBitte starten Sie das Programm neu.");
                }
            }
        }

        //listet zu löschende Projekte auf die comboBox
        private void lade()
        {
            OleDbDataReader reader;
            StringBuilder sqlbefehl = new StringBuilder();

            comboBox_loeschbar.Items.Clear();

            sqlbefehl.Append("select Projekt from Projekte where Benutzername = '");
            sqlbefehl.Append(maskiere(benutzername));
            sqlbefehl.Append("'");

            try
            {
                reader = dban.miterg(sqlbefehl);
            }

            catch (System.Exception excpt)
            {
                MessageBox.Show("Vermutlich gibt es keine angaben zu Projekten in der Datenbank!");
                // After the message the exception is rethrown, so it reaches whoever called
                // setze_benutzername.
                throw;
            }

            
            while (reader.Read())
            {
                // GetString needs a text column and throws on a null value.
                comboBox_loeschbar.Items.Add(reader.GetString(0));
            }
            reader.Close();

        }

        /// <summary>
        /// Benutzernamen setzen und die Projekte laden
        /// </summary>
        /// <param name="nutzername">Bentzernamen setzen</param>
        public void setze_benutzername(string nutzername)
        {
            benutzername = nutzername;

            // Loading happens here, not in the constructor, because the list depends on the user
            // name.
            lade();
        }
    }
}
