/*
 * Saves and loads the per-level score lists as comma-separated text in the application's isolated
 * storage. To save, the scores in Levele go into a static buffer array, are joined into
 * obiekDoZapisu and written out. To load, the file's first line goes into obiekDoZapisu, is parsed
 * into the buffer and copied back into Levele. The full and trial scores follow the same path with
 * their own list, array and file. StworzPlik or StworzPlikTrial must have run before the matching
 * save, and a read must come before the matching parse.
 */
namespace Baloon.Game
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;

    internal class Punkty
    {
        /// <summary>
        /// Static buffer shared by every instance between the level score list and the text; it has
        /// room for 100 levels, indexes 0 to 99.
        /// </summary>
        public static int[] tabPunkty = new int[100];

        public static int[] tabPunktyTrial = new int[100];

        /// <summary>
        /// Scores in transit: built before a write, filled by a read, then parsed; it stays null
        /// when no file was read.
        /// </summary>
        public string obiekDoZapisu;

        public Punkty()
        {
        }

        /// <summary>
        /// Copies each level score into the buffer, then appends each one with a comma. Starting
        /// from null works because concatenation treats null as empty, so scores 3, 0, 2 give
        /// "3,0,2,".
        /// </summary>
        public void utworzStringa()
        {
            this.obiekDoZapisu = null;
            for (int i = 0; i < Levele.listaPunkowZaLevele.Count; i++)
            {
                Punkty.tabPunkty[i] = Levele.listaPunkowZaLevele[i];
            }
            for (int i = 0; i < Levele.listaPunkowZaLevele.Count; i++)
            {
                this.obiekDoZapisu = this.obiekDoZapisu + Punkty.tabPunkty[i] + ",";
            }
        }

        /// <summary>
        /// Same as utworzStringa, for the trial score list and trial buffer.
        /// </summary>
        public void utworzStringaTrial()
        {
            this.obiekDoZapisu = null;
            for (int i = 0; i < Levele.listaPunkowZaLeveleTrial.Count; i++)
            {
                Punkty.tabPunktyTrial[i] = Levele.listaPunkowZaLeveleTrial[i];
            }
            for (int i = 0; i < Levele.listaPunkowZaLeveleTrial.Count; i++)
            {
                this.obiekDoZapisu = this.obiekDoZapisu + Punkty.tabPunktyTrial[i] + ",";
            }
        }

        /// <summary>
        /// Parses the text back into the buffer and then into the level list; with null text
        /// nothing changes.
        /// </summary>
        public void odczytajStringa()
        {
            if (this.obiekDoZapisu != null)
            {
                int licznik = 0;
                // The trailing comma leaves a last empty piece: "3,0,2," splits into "3", "0", "2"
                // and "".
                string[] daneLevelu = this.obiekDoZapisu.Split(new char[] { ',' });
                foreach (string dl in daneLevelu)
                {
                    // A piece that does not parse, such as that last empty one, or an index past
                    // 99, is skipped and leaves that slot's earlier value.
                    try
                    {
                        Punkty.tabPunkty[licznik] = int.Parse(dl);
                    }
                    catch (Exception ex)
                    {
                    }
                    // Advances even when parsing fails, so each piece stays at its own level
                    // index.
                    licznik++;
                }
                // Only as many entries as the list already has are copied back; the list is not
                // resized, and extra pieces are dropped.
                for (int i = 0; i < Levele.listaPunkowZaLevele.Count; i++)
                {
                    Levele.listaPunkowZaLevele[i] = Punkty.tabPunkty[i];
                }
            }
        }

        /// <summary>
        /// Same as odczytajStringa, for the trial buffer and trial score list.
        /// </summary>
        public void odczytajStringaTrial()
        {
            if (this.obiekDoZapisu != null)
            {
                int licznik = 0;
                string[] daneLevelu = this.obiekDoZapisu.Split(new char[] { ',' });
                foreach (string dl in daneLevelu)
                {
                    try
                    {
                        Punkty.tabPunktyTrial[licznik] = int.Parse(dl);
                    }
                    catch (Exception ex)
                    {
                    }
                    licznik++;
                }
                for (int i = 0; i < Levele.listaPunkowZaLeveleTrial.Count; i++)
                {
                    Levele.listaPunkowZaLeveleTrial[i] = Punkty.tabPunktyTrial[i];
                }
            }
        }

        /// <summary>
        /// Creates an empty file only when none exists, so saved scores survive; zapisDanych opens
        /// the file with FileMode.Open, which needs it to exist.
        /// </summary>
        public static void StworzPlik()
        {
            if (!IsolatedStorageFile.GetUserStoreForApplication().FileExists("myFile.txt"))
            {
                IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
                StreamWriter sw = new StreamWriter(new IsolatedStorageFileStream("myFile.txt", FileMode.Create, store));
                sw.Close();
            }
        }

        /// <summary>
        /// Trial counterpart of StworzPlik.
        /// </summary>
        public static void StworzPlikTrial()
        {
            if (!IsolatedStorageFile.GetUserStoreForApplication().FileExists("myFileTrial.txt"))
            {
                IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
                StreamWriter sw = new StreamWriter(new IsolatedStorageFileStream("myFileTrial.txt", FileMode.Create, store));
                sw.Close();
            }
        }

        /// <summary>
        /// Builds the text from the current scores and writes it without a newline, so the whole
        /// record stays on one line.
        /// </summary>
        public void zapisDanych()
        {
            this.utworzStringa();
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            IsolatedStorageFileStream strumien = store.OpenFile("myFile.txt", FileMode.Open, FileAccess.Write);
            using (StreamWriter sw = new StreamWriter(strumien))
            {
                sw.Write(this.obiekDoZapisu);
                sw.Close();
            }
        }

        /// <summary>
        /// Trial counterpart of zapisDanych.
        /// </summary>
        public void zapisDanychTrial()
        {
            this.utworzStringaTrial();
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            IsolatedStorageFileStream strumien = store.OpenFile("myFileTrial.txt", FileMode.Open, FileAccess.Write);
            using (StreamWriter sw = new StreamWriter(strumien))
            {
                sw.Write(this.obiekDoZapisu);
                sw.Close();
            }
        }

        /// <summary>
        /// Reads only the first line, which holds the whole record. An absent file leaves
        /// obiekDoZapisu as it was; an empty file makes ReadLine return null, so the later parse
        /// does nothing.
        /// </summary>
        public void odczytZPliku()
        {
            if (IsolatedStorageFile.GetUserStoreForApplication().FileExists("myFile.txt"))
            {
                IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream strumien = store.OpenFile("myFile.txt", FileMode.Open, FileAccess.Read);
                using (StreamReader sr = new StreamReader(strumien))
                {
                    this.obiekDoZapisu = sr.ReadLine();
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Trial counterpart of odczytZPliku.
        /// </summary>
        public void odczytZPlikuTrial()
        {
            if (IsolatedStorageFile.GetUserStoreForApplication().FileExists("myFileTrial.txt"))
            {
                IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream strumien = store.OpenFile("myFileTrial.txt", FileMode.Open, FileAccess.Read);
                using (StreamReader sr = new StreamReader(strumien))
                {
                    this.obiekDoZapisu = sr.ReadLine();
                    sr.Close();
                }
            }
        }
    }
}
