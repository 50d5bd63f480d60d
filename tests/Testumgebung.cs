using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Norviren.Soehne.valsavel.projektzeiterfassung;
using Xunit;

// The program finds its files through the working folder, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace projektzeiterfassung.Tests
{
    /// <summary>
    /// Each test starts in a working folder of its own that holds the template and no ini or
    /// database yet.
    /// </summary>
    public abstract class Testumgebung : IDisposable
    {
        protected const string Datenbank = @"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.mdb";
        protected const string Ini = @"C:\Users\Public\Projektzeiterfassung\projektzeiterfassung.ini";
        protected readonly string ordner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string vorher = Environment.CurrentDirectory;

        protected Testumgebung()
        {
            Directory.CreateDirectory(ordner);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "projektzeiterfassung.mdb_leer"), Path.Combine(ordner, Datenbank + "_leer"));
            Environment.CurrentDirectory = ordner;
        }

        public void Dispose()
        {
            Form[] offen = new Form[Application.OpenForms.Count];
            ((System.Collections.ICollection)Application.OpenForms).CopyTo(offen, 0);
            foreach (Form form in offen)
                form.Dispose();
            Environment.CurrentDirectory = vorher;
            Directory.Delete(ordner, true);
        }

        /// <summary>Rows of a query, read through the program's own database access.</summary>
        protected static List<object[]> zeilen(int spalten, string sql, params object[] werte)
        {
            ClassDBanbindung dban = new ClassDBanbindung();
            List<object[]> ergebnis = new List<object[]>();
            var dr = dban.miterg(new StringBuilder(sql), werte);
            while (dr.Read())
            {
                object[] zeile = new object[spalten];
                for (int i = 0; i < spalten; i++) zeile[i] = dr.GetValue(i);
                ergebnis.Add(zeile);
            }
            dr.Close();
            dban.schluss();
            return ergebnis;
        }

        protected static void projekt(string benutzer, string name, int ordnungszahl)
        {
            ClassDBanbindung dban = new ClassDBanbindung();
            dban.ohneerg(new StringBuilder("insert into Projekte values(?, ?, 0, 0, 0, 255, 255, 255, ?)"), benutzer, name, ordnungszahl);
            dban.schluss();
        }

        protected static T feld<T>(object objekt, string name)
        {
            return (T)objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);
        }

        /// <summary>Runs an event handler of a form, as the event itself does.</summary>
        protected static void klick(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Answers the next modal box of Windows Forms itself (a message or a colour dialog) as a
        /// user would, once it is open.
        /// </summary>
        protected static void antworte(DialogResult antwort)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Assembly == typeof(Form).Assembly && form.Modal)
                    {
                        timer.Dispose();
                        form.DialogResult = antwort;
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
