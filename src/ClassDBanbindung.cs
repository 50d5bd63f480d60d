/*
 * Locates the Access database file, opens one OLE DB connection to it and runs SQL text for the
 * forms through a single shared command. The constructor reads the database path from the first
 * line of an ini file. If that file is empty, it is a first start: the default path is used and
 * saved, or the user is asked for the file. miterg returns a reader and ohneerg runs a statement
 * without a result; both reuse the same command, so each call replaces the previous text and
 * parameters.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace Norviren.Soehne.valsavel.projektzeiterfassung
{
    public class ClassDBanbindung
    {
        OleDbConnection conn;
        OleDbCommand com;
        /// <summary>
        /// Turns false only when the file dialog is cancelled; conn and com are then never created,
        /// so callers must check it before running any query.
        /// </summary>
        public Boolean erfolgreich = true ;
        public ClassDBanbindung()
        {
            String Datei = null ;
            String Datenbankpfad = @"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.mdb";  // Pfad der Datenbank
            FileStream fs;
            // OpenOrCreate makes an empty ini if none exists, so ReadLine below returns null and
            // the first-start branch is taken.
            FileStream fs0 = new FileStream(@"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.ini", FileMode.OpenOrCreate, FileAccess.ReadWrite);   
            StreamReader sr0 = new StreamReader(fs0) ;

            Datei = sr0.ReadLine() ;    // Abfrage des Pfades für die openFileDialog-Sitzung im Vorhinein
            sr0.Close() ;
            fs0.Close() ;

            if (File.Exists(Datenbankpfad) == false) File.Copy(Datenbankpfad + "_leer", Datenbankpfad) ;    // damit für den ersten Programmstart auch eine leere Datei vorhanden ist
                                                                                                            //      _leer hinten wird weggenommen

            if (Datei == null)  // erster Start des Programms
            {
                Datei = "C:\\Users\\Public\\Projektzeiterfassung";  // default-Ordner

                if (File.Exists(Datei + "\\projektzeiterfassung.mdb")) // wenn Datei im default-Ordner gefunden wird
                {
                    Datenbankpfad = Datei + "\\projektzeiterfassung.mdb";  // default-Pfad der Datenbank
                    fs = new FileStream(@"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.ini", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                    StreamWriter sw = new StreamWriter(fs) ;
                    sw.Write(Datenbankpfad) ;  // Pfad der projektzeiterfassung.mdb Datei in Datei schreiben
                    sw.Close() ;
                    fs.Close() ;
                }
                else
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();   // fragen nach dem Pfad der projektzeiterfassung.mdb
                    openFileDialog.InitialDirectory = Environment.CurrentDirectory ;
                    openFileDialog.FileName = "projektzeiterfassung.mdb" ;
                    openFileDialog.CheckFileExists = true ;
                    openFileDialog.DefaultExt = "ini" ;
                    openFileDialog.Title = "projektzeiterfassung.mdb bitte auswählen";

                    Boolean fertig = false ;
                    while (fertig == false)
                    {
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            String dbpfad = openFileDialog.FileName ;
                            // Splits the chosen path at backslashes and accepts it only if one
                            // segment equals the file name exactly, case included; e.g.
                            // D:\Daten\projektzeiterfassung.mdb gives D:, Daten and
                            // projektzeiterfassung.mdb and passes, while any other name leaves
                            // fertig false and reopens the dialog.
                            String[] dbpfadarray = dbpfad.Split("\\".ToCharArray()) ;
                            foreach (String s in dbpfadarray)
                            {
                                if (s == "projektzeiterfassung.mdb")    // Test des Dateinamens
                                {
                                    fertig = true ;
                                    if (File.Exists(@"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.ini"))
                                    {
                                        // The old ini is removed so the new path goes into an
                                        // empty file; OpenOrCreate does not truncate, so longer
                                        // old content would otherwise remain after it.
                                        File.Delete(@"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.ini") ;
                                    }
                                    // The path is saved, but Datenbankpfad is not changed, so this
                                    // run still opens the default path.
                                    FileStream fs1 = new FileStream(Datei + "\\projektzeiterfassung.ini", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                                    StreamWriter sw1 = new StreamWriter(fs1) ;
                                    sw1.Write(dbpfad) ;
                                    sw1.Close() ;
                                    fs1.Close() ;
                                }
                            }
                        }
                        else
                        {
                            fertig = true ;
                            erfolgreich = false ;
                        }
                    }
                }
            }
            else // es gibt einen einzuarbeitenden Pfad
            {
                // The ini's first line is taken as the full database path as it stands, with no
                // check that the file exists; a wrong path only shows up at conn.Open.
                Datenbankpfad = Datei ;
            }

            if (erfolgreich == true)
            {
                conn = new OleDbConnection();
                conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Datenbankpfad + ";Persist Security Info=True;Jet OLEDB:Database Password=DB_PASSWORT";
                // Open throws if the file is missing, locked or the password is wrong, and the
                // exception leaves the constructor, so creating the owning form fails as well.
                conn.Open();
                com = new OleDbCommand();
                com.Connection = conn;
            }
        }

        public OleDbDataReader miterg(StringBuilder sqltxt)
        {
            com.CommandText = sqltxt.ToString() ;
            // Clearing is needed because com is shared: parameters left from an earlier call would
            // otherwise be sent with this text.
            com.Parameters.Clear() ;
            return com.ExecuteReader() ;
        }

        public OleDbDataReader miterg(StringBuilder sqltxt, params object[] werte)
        {
            setze_befehl(sqltxt, werte) ;
            return com.ExecuteReader() ;
        }

        public void ohneerg(StringBuilder sqltxt)
        {
            com.CommandText = sqltxt.ToString() ;
            com.Parameters.Clear() ;
            com.ExecuteNonQuery() ;
        }

        public void ohneerg(StringBuilder sqltxt, params object[] werte)
        {
            setze_befehl(sqltxt, werte) ;
            com.ExecuteNonQuery() ;
        }

        /// <summary>
        /// Parameters all get the name "?" because OLE DB binds them by position, so the n-th value
        /// fills the n-th ? in the SQL. E.g. a text with two ? and the values ("nutzer1", "P1")
        /// binds nutzer1 first and P1 second. A null array adds no parameters, and a null value is
        /// sent as an empty string.
        /// </summary>
        void setze_befehl(StringBuilder sqltxt, object[] werte)
        {
            com.CommandText = sqltxt.ToString() ;
            com.Parameters.Clear() ;
            if (werte == null) return ;
            foreach (object wert in werte)
            {
                com.Parameters.AddWithValue("?", wert ?? "") ;
            }
        }

        /// <summary>
        /// Closes and disposes both connection and command; the object runs no further queries
        /// after this.
        /// </summary>
        public void schluss()
        {
            conn.Close() ;
            conn.Dispose() ;
            com.Dispose() ;
        }
    }
}
