/*
 * Shows one user's projects in a list box, sorted by their Ordnungszahl, and moves the selected
 * project one place up or down. Each button handler reads the selected project's Ordnungszahl and
 * that of its neighbour in the user's order, then swaps the two values in the Projekte table. The
 * swap takes three updates and uses a spare value above every stored Ordnungszahl. Afterwards the
 * handler reloads the list through the Load handler. setze_benutzername must be called before the
 * form loads, because every query filters on that user name.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;


namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    public partial class Form_Reihenfolge : Form
    {
        /// <summary>
        /// Set only through setze_benutzername; every query and update in this form is limited to
        /// rows of this user.
        /// </summary>
        private string benutzername;
        private ClassDBanbindung dban = new ClassDBanbindung();

        /// <summary>
        /// Stores the user name but does not reload the list, so call it before the form is shown
        /// and the Load handler runs.
        /// </summary>
        public void setze_benutzername(string nutzername)
        {
            benutzername = nutzername;
        }

        public Form_Reihenfolge()
        {
            InitializeComponent();
        }

        //Hochkommas für SQL verdoppeln
        private static string maskiere(string wert)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null is passed through unchanged.
            return wert == null ? null : wert.Replace("'", "''");
        }

        /// <summary>
        /// Also called directly by both button handlers after a swap to show the new order. The
        /// list index of each project then matches its rank in the Ordnungszahl order, and the top
        /// and bottom guards rely on that.
        /// </summary>
        private void Form_Reihenfolge_Load(object sender, EventArgs e)
        {
            OleDbDataReader reader = null;
            StringBuilder sqlbefehl = new StringBuilder();
            //Reihenfolge der Knöpfe anzeigen

            listBox_knoepfe.Items.Clear();
            // Sorting by Ordnungszahl makes the list position match the order that the up and down
            // buttons change.
            sqlbefehl.Append("select Projekt from Projekte where Benutzername = '");
            sqlbefehl.Append(maskiere(benutzername));
            sqlbefehl.Append("' order by Ordnungszahl");

            try
            {
                reader = dban.miterg(sqlbefehl);
            }
            catch (Exception e2)
            {
                // If the query fails, the list stays empty because it was cleared above.
                return;
            }
            while (reader.Read())
            {
                // Only the project name is kept. The handlers later find the row again by this
                // name together with the user name.
                listBox_knoepfe.Items.Add(reader.GetValue(0).ToString());
            }
            reader.Close();
        }

        private void button_aufwaerts_Click(object sender, EventArgs e)
        {
            OleDbDataReader reader = null;
            StringBuilder sqlbefehl = new StringBuilder();
            int alteOrdnungszahl;
            int naechsteOrdnungszahl;
            int neueOrdnungszahl;
            //Knopf soll nach oben wandern 
            if (listBox_knoepfe.SelectedItem != null && listBox_knoepfe.SelectedIndex != 0)
            {
                // Each while loop below keeps the last row it reads, so a value stays 0 when its
                // query returns no row.
                alteOrdnungszahl = 0;
                naechsteOrdnungszahl = 0;
                neueOrdnungszahl = 0;
                //Ordnungszahl des selektierten Projektes holen
                sqlbefehl.Append("select Ordnungszahl from Projekte where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Projekt = '");
                sqlbefehl.Append(maskiere(listBox_knoepfe.SelectedItem.ToString()));
                sqlbefehl.Append("'");

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    // An unboxing cast, so it only succeeds when the database returns the column
                    // as a 32-bit integer.
                    alteOrdnungszahl = (int ) reader.GetValue(0);
                }
                reader.Close();

                // höchste kleine Ordnungszahl des selektierten Benutzers bestimmen
                sqlbefehl = new StringBuilder();
                // The largest Ordnungszahl below the selected one is the project shown directly
                // above it in the list.
                sqlbefehl.Append("select max(Ordnungszahl) from Projekte where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Ordnungszahl <");
                sqlbefehl.Append(alteOrdnungszahl);

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    naechsteOrdnungszahl = (int)reader.GetValue(0);
                }
                reader.Close();

                //feststellen wie hoch die höchste Ordnungszahl ist
                sqlbefehl = new StringBuilder();
                // No user filter here, so the result is higher than every Ordnungszahl of every
                // user. That keeps the temporary value from matching any other row during the
                // swap.
                sqlbefehl.Append("select max(Ordnungszahl)+1 from Projekte");

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    neueOrdnungszahl = (int)reader.GetValue(0);
                }
                reader.Close();


                //Ordnungszahl des Projektes mit der nächst kleineren Ordnungszahl auf den höchsten vorhanden wert setzen
                sqlbefehl = new StringBuilder();
                // Step one of the swap parks the neighbour on the temporary value. Step two can
                // then give the selected project the neighbour's number while step three can still
                // find the neighbour by the temporary value.
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(neueOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = ? and Ordnungszahl = ");
                sqlbefehl.Append(naechsteOrdnungszahl);

                try
                {
                    // Here the user name is passed with the command for the ? placeholder instead
                    // of being written into the SQL text.
                    dban.ohneerg(sqlbefehl, benutzername);
                }
                catch (Exception e2)
                {
                    
                }

                //Ordnungszahl des selektierten Projektes auf die des Projektes mit der nächst kleineren ordnungszahl setzen
                sqlbefehl = new StringBuilder();
                // Step two matches the selected project by name, not by number, because after step
                // one no row holds alteOrdnungszahl except this one.
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(naechsteOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Projekt = '");
                sqlbefehl.Append(maskiere(listBox_knoepfe.SelectedItem.ToString()));
                sqlbefehl.Append("'");

                try
                {
                    dban.ohneerg(sqlbefehl);
                }
                catch (Exception e2)
                {
                }

                //Ordnungszahl des Projektes mit der höchsten kleineren Ordnungszahl ändern
                sqlbefehl = new StringBuilder();
                // Step three moves the parked neighbour to the selected project's old number.
                // Example: A=3, B=5, C=9 and a table maximum of 12; moving C up gives alte=9,
                // naechste=5, neue=13, so B becomes 13, C becomes 5, and B becomes 9.
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(alteOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Ordnungszahl = ");
                sqlbefehl.Append(neueOrdnungszahl);

                try
                {
                    dban.ohneerg(sqlbefehl);
                }
                catch (Exception e2)
                {
                }

                // Reloading clears the list items, which also clears the selection, so the user
                // must select the project again before the next move.
                Form_Reihenfolge_Load(sender, e);
            }
        }

        private void button_abwaerts_Click(object sender, EventArgs e)
        {
            OleDbDataReader reader = null;
            StringBuilder sqlbefehl = new StringBuilder();
            int alteOrdnungszahl;
            int naechsteOrdnungszahl;
            int neueOrdnungszahl;
            //Knopf soll nach unten wandern 
            if (listBox_knoepfe.SelectedItem != null && listBox_knoepfe.SelectedIndex != listBox_knoepfe.Items.Count - 1)
            {
                // Mirrors the upward move. The neighbour here is the next larger Ordnungszahl, and
                // the guard above excludes the last list entry.
                alteOrdnungszahl = 0;
                naechsteOrdnungszahl = 0;
                neueOrdnungszahl = 0;
                //Ordnungszahl des selektierten Projektes holen
                sqlbefehl.Append("select Ordnungszahl from Projekte where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Projekt = '");
                sqlbefehl.Append(maskiere(listBox_knoepfe.SelectedItem.ToString()));
                sqlbefehl.Append("'");

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    alteOrdnungszahl = (int)reader.GetValue(0);
                }
                reader.Close();

                // minimale grössere Ordnungszahl des selektierten Benutzers bestimmen
                sqlbefehl = new StringBuilder();
                // The smallest Ordnungszahl above the selected one is the project shown directly
                // below it in the list.
                sqlbefehl.Append("select min(Ordnungszahl) from Projekte where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Ordnungszahl >");
                sqlbefehl.Append(alteOrdnungszahl);

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    naechsteOrdnungszahl = (int)reader.GetValue(0);
                }
                reader.Close();

                //feststellen wie hoch die höchste Ordnungszahl ist
                sqlbefehl = new StringBuilder();
                // As in the upward move, the maximum is taken over all users, so the temporary
                // value collides with no existing row.
                sqlbefehl.Append("select max(Ordnungszahl)+1 from Projekte");

                try
                {
                    reader = dban.miterg(sqlbefehl);
                }
                catch (Exception e2)
                {
                    return;
                }
                while (reader.Read())
                {
                    neueOrdnungszahl = (int)reader.GetValue(0);
                }
                reader.Close();


                //Ordnungszahl des Projektes mit der nächst grösseren Ordnungszahl auf den höchsten vorhanden wert setzen
                sqlbefehl = new StringBuilder();
                // Parks the lower neighbour on the temporary value so that the two rows stay apart
                // while the numbers are exchanged.
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(neueOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = ? and Ordnungszahl = ");
                sqlbefehl.Append(naechsteOrdnungszahl);

                try
                {
                    dban.ohneerg(sqlbefehl, benutzername);
                }
                catch (Exception e2)
                {

                }

                //Ordnungszahl des selektierten Projektes auf die des Projektes mit der nächst grösseren ordnungszahl setzen
                sqlbefehl = new StringBuilder();
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(naechsteOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Projekt = '");
                sqlbefehl.Append(maskiere(listBox_knoepfe.SelectedItem.ToString()));
                sqlbefehl.Append("'");

                try
                {
                    dban.ohneerg(sqlbefehl);
                }
                catch (Exception e2)
                {
                   
                }
                

                //Ordnungszahl des Projektes mit der minimalen grösseren Ordnungszahl ändern
                sqlbefehl = new StringBuilder();
                // Gives the parked neighbour the selected project's old number. Example: A=3, B=5,
                // C=9; moving A down gives alte=3, naechste=5 and a temporary value one above the
                // table maximum, so B ends at 3 and A at 5.
                sqlbefehl.Append("update Projekte set Ordnungszahl = ");
                sqlbefehl.Append(alteOrdnungszahl);
                sqlbefehl.Append(" where Benutzername = '");
                sqlbefehl.Append(maskiere(benutzername));
                sqlbefehl.Append("' and Ordnungszahl = ");
                sqlbefehl.Append(neueOrdnungszahl);

                try
                {
                    dban.ohneerg(sqlbefehl);
                }
                catch (Exception e2)
                {
                }

                // Rebuilds the list so it shows the new order.
                Form_Reihenfolge_Load(sender, e);
            }
        }
    }
}
