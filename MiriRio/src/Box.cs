/*
 * Loads pit-stop records from a fixed-layout binary file into listaSoste, but only while
 * Commons.Semaphore is set. The constructor calls Open, which reads 210 blocks of 1000 bytes, each
 * holding 50 records of five Int32 values, and appends one list per block. Any open or read
 * failure is swallowed, leaving only the blocks completed before it.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace MiriRio {
    public class Box {


        public struct PitStop {
            public int inHour;
            public float estFuel;
            public int duration;
            public int totDuration;
            public int lapNumber;       
        }

        // lista di soste: primo elemento della lista è la lista delle soste collegate alla posizione 1 in gara
        // ogni elemento è un numero di soste
        public List<List<PitStop>> listaSoste = new List<List<PitStop>>();

        public Box(string fileName) {

            Open(fileName);
        }



        private void Open(string fileName) {

            long pos = 0;
            FileStream aFile = null;
            BinaryReader binReader = null;
            try {
                FileInfo box = new FileInfo(fileName);
                long max = 21000 * 10; // file size

                aFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                binReader = new BinaryReader(aFile);

                int a = 0;
                if (Commons.Semaphore) {

                    for (pos = 0; pos < max; pos += 1000) {
                        List<PitStop> tmp = new List<PitStop>();
                        // PitStop is a struct, so each Add stores a copy and reusing ps does not
                        // change earlier entries.
                        PitStop ps = new PitStop();
                        a = 0;
                        for (a = 0; a < 1000; a += 20) {
                             
                               ps.inHour = binReader.ReadInt32();
                                int f = binReader.ReadInt32();
                                // Fuel is stored in hundredths: a stored 4550 becomes 45.5.
                                ps.estFuel = (float)f / (float)100;
                                ps.duration = binReader.ReadInt32();
                                ps.totDuration = binReader.ReadInt32();
                                ps.lapNumber = binReader.ReadInt32();
                                if (ps.lapNumber == 0) ps.lapNumber = 1;
                                // Records with inHour of zero or less are dropped, but the block's
                                // list is added even when empty, so list index still matches block
                                // position.
                                if (ps.inHour > 0)
                                    tmp.Add(ps);
                            
                        }
                        // add a group of stops
                        listaSoste.Add(tmp);
                    }
                }

            }
            
            catch (Exception) {
            }
            finally {
                // Closing the reader also closes the stream it wraps, so the stream is closed
                // directly only when the reader was never created.
                if (binReader != null)
                    binReader.Close();
                else if (aFile != null)
                    aFile.Close();
            }


        }



    }



}
