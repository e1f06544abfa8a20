using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace MiriRio
{       
    /// <summary>
    /// Holds one race setup in parallel per-car arrays indexed by slot, plus a list with only the
    /// named slots, and fills shared race settings in Commons when a file is read.
    /// </summary>
    public class SetUp
    {
        public static List<List<bool>> tc = new List<List<bool>>();
       //SETTIAMO I CAMPI PUBBLICI E PRIVATI
        public string[] Nome = new string[Commons.MAXNUMVETT];
        public Int16[] Numero = new Int16[Commons.MAXNUMVETT];
        public byte[] LungStintAsciutto = new byte[Commons.MAXNUMVETT];
        public byte[] LungStintBagnato = new byte[Commons.MAXNUMVETT];
        public int[] Colore = new int[Commons.MAXNUMVETT];
        public float[] CapacitaSerbatoio = new float[Commons.MAXNUMVETT];
        public byte[] ClasseVettura = new byte[Commons.MAXNUMVETT];
        public float DurataGara;// float, adesso
        public int FlagGara; // Bit1 = Wet / Dry; Bit2 = ChatOff / ReadWrite
        private byte[] Messaggio;
        private int ManualeOAutomatico;
        public int numSettori;
        public int OraStart;        
        public int[] RefuelingTime = new int[Commons.MAXNUMVETT]; //Millisecondi
        public int[] DeltaIn = new int[Commons.MAXNUMVETT];//millisecondi
        public int[] DeltaOut = new int[Commons.MAXNUMVETT];//millisecondi
        public int[] TyreChangeTime = new int[Commons.MAXNUMVETT];
        public List<SetupElement> setupList = new List<SetupElement>();        
        public short[] LastSect = new short[Commons.MAXNUMVETT];// Ultimo settore effettuato dal concorrente

        // constructor
        public SetUp() {} 
        /// <summary>
        /// Loads the file at once; if it is missing, unreadable or Commons.Semaphore is false, the
        /// fields keep their defaults.
        /// </summary>
        public SetUp(string fileName)     
        {
            Open(fileName);               
        }
        //SALVA IL FILE
        public void Save(string fileName)
        {
            BinaryWriter bw;
            //apre il binaryWriter su disco
            try
            {
                // The output always goes to this fixed path under the working directory, and any
                // existing file there is replaced.
                bw = new BinaryWriter(new FileStream(@".\Live\SetUp.NS", FileMode.Create));
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message + "\n Cannot create file.");
                return;
            }

            // The write order and field widths must match what Open reads back, field by field, or
            // every later field shifts.
            try
            {
                /*normalizzazione dei dati del file di setup rendendo il nome di 20 caratteri (i numeri non hanno bisogno di modifica) */
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    int diff = 0;
                    // Slots never named (a new setup) are written as empty names.
                    if (Nome[i] == null) Nome[i] = "";
                    // The name is padded with zero characters to at least 21 and cut to 20, so
                    // names longer than 20 are truncated and shorter ones end with zeros.
                    if (Nome[i].Length < 20) diff = 20 - Nome[i].Length;
                    string spazi = "\0";
                    for (int x = 0; x < diff; x++)
                    {
                        spazi += "\0";
                    }
                    string nome = Nome[i] + spazi;
                    // With the default encoding of BinaryWriter, 20 ASCII characters take 20
                    // bytes, which is the width Open reads.
                    bw.Write(nome.ToCharArray(0, 20));
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(Numero[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(LungStintAsciutto[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(LungStintBagnato[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(Colore[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write((float)CapacitaSerbatoio[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(ClasseVettura[i]);
                }
                byte[] b = new byte[2];
                // These two empty bytes fill the reserved slot after the class bytes so the race
                // fields land where the reader expects them.
                bw.Write(b);//aggiungiamo 2 byte vuoti per rispettare la struttura del tracker
                bw.Write((float)DurataGara);
                bw.Write(FlagGara);
                bw.Write(Messaggio ?? new byte[100]);
                // The message and the start mode are written back as they were read, keeping their
                // place in the layout.
                bw.Write(ManualeOAutomatico);
                bw.Write(numSettori);
                bw.Write(OraStart);
                // The four pit-timing blocks come last, which gives the 3552-byte layout that Open
                // recognises.
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(RefuelingTime[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(DeltaIn[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(DeltaOut[i]);
                }
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    bw.Write(TyreChangeTime[i]);
                }
                               
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message + "\n Cannot write to file.");
                return;
            }

            // Closing flushes the written bytes to disk.
            bw.Close();           
        }
        //LEGGE IL FILE DI SETUP DAL DISCO
        private void Open(string fileName)
        {
            int i = 0;
            //versione file di setup 
            Int16 ver = 2;
            FileInfo setupFile = new FileInfo(fileName);
            
            if (setupFile.Exists)
            {
                        long length = setupFile.Length;
                        
                        // The size picks the layout. Each slot takes 20+2+1+1+4+4+1 = 33 bytes,
                        // and 122 bytes of race fields follow, so 70 slots give 2310 + 122 = 2432.
                        // The four pit-timing int arrays add 4 × 4 × 70 = 1120, which gives 3552.
                        if (length == 2432)
                        { ver = 1; }
                        else if (length == 3552)
                            {ver = 2;}
                            else { ver = 0; }

                        byte[] bufferN = new byte[20];
                        
            // Nothing is read unless this shared flag is set.
            if (Commons.Semaphore == true)
            {                
                   FileStream binaryFile = null;//creiamo un filestream su disco in formato binario
                   try
                    {              

                        binaryFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);                   
                        BinaryReader br = new BinaryReader(binaryFile);//creiamo il binaryReader
                                                        
                        SetupElement e  = new SetupElement();//ripulisce la lista di setup
                        setupList.Clear();
                        
                        // qui tracker carica del file di setup
                        //legge il nome della vettura dal disco(20byte)
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            //legge 20 byte
                            bufferN = br.ReadBytes(20);
                            // Slots whose name starts with a zero byte count as empty and get no
                            // list entry.
                            Nome[i] = ASCIIStringFromNullTerminatedBytes(bufferN);    

                            // A list entry is made only for named slots, so the later loops touch
                            // the list only when this same test passes.
                            if(Nome[i].Length>0)
                            {
                                e = new SetupElement();                        
                                e.Nome = Nome[i];
                                e.Index = i;
                                setupList.Add(e);
                            }
                        }

                        //legge i numeri di gara
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            Numero[i] = br.ReadInt16();

                            if(Nome[i].Length>0)
                            { 
                                setupList[i].Numero = Numero[i]; 
                            }
                        }                        

                        //legge la lunghezza degli stint - dry
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            LungStintAsciutto[i] = br.ReadByte();                            
                            if (Nome[i].Length > 0) 
                            { 
                                setupList[i].LungStintAsciutto = LungStintAsciutto[i]; 
                            }
                        }

                        //legge la lunghezza degli stint - wet
                         for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {                            
                            LungStintBagnato[i] = br.ReadByte();                                                     
                           if (Nome[i].Length>0)
                           {
                                setupList[i].LungStintBagnato = LungStintBagnato[i];
                           }
                        }

                        //legge il colore
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            Colore[i] = br.ReadInt32();                            
                           if (Nome[i].Length>0)
                           {
                                setupList[i].Colore = Colore[i];
                           }
                        }

                        //legge la capacità del serbatoio - numero di giri
                        i=0;
                        bufferN = new byte[4];
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            bufferN = br.ReadBytes(4);//legge 4 byte per il float
                            CapacitaSerbatoio[i] = BitConverter.ToSingle(bufferN, 0);
                           if (Nome[i].Length>0)
                           {
                                setupList[i].CapacitaSerbatoio = CapacitaSerbatoio[i];
                           }
                        }

                        //legge la classe vettura
                        for (i = 0; i < Commons.MAXNUMVETT; i++)
                        {
                            ClasseVettura[i] = br.ReadByte();
                            
                            if (Nome[i].Length>0)
                            {
                                setupList[i].ClasseVettura = ClasseVettura[i];
                            }
                        }

                        // These two reserved bytes sit between the class bytes and the race
                        // length, and must be consumed to keep the following fields aligned.
                        bufferN = br.ReadBytes(2);//legge 2 byte di riserva

                        bufferN = br.ReadBytes(4);//legge 4 byte per la durata
                        DurataGara = BitConverter.ToSingle(bufferN, 0);
                        // The file stores the race length in hours as a float, and Commons gets
                        // milliseconds, for example 2.5 h gives 2.5 × 3600 × 1000 = 9,000,000.
                        Commons.DurataGara = Convert.ToInt32(DurataGara * 3600 * 1000);

                        //legge i flag di gara - solo i primi 2 Bit sono utilizzati (v. commento)
                        FlagGara = br.ReadInt32();                        
                        // Only the bit with value 2 is tested here: set means wet, clear means
                        // dry.
                        if ((FlagGara & 2) == 2)                      
                            Commons.CondizioneGara = "Wet";
                        else                        
                            Commons.CondizioneGara = "Dry";
                            
                      //legge il messaggio (non utilizzato)
                      Messaggio = br.ReadBytes(100);
                      //legge il flag dell'ora di partenza (automatica/manuale)
                      ManualeOAutomatico = br.ReadInt32();
                      //legge il numero dei settori
                      bufferN = br.ReadBytes(4);
                      numSettori = BitConverter.ToInt32(bufferN, 0);
                      // Any count outside 3 to 5, including 0 or a negative, falls back to 3
                      // before it is shared.
                      if (numSettori > 5 || numSettori < 3) numSettori = 3; //controlliamo che sia compreso tra 3 e 5 compresi
                      Commons.NumSectors = numSettori;
                      //legge l'ora di partenza
                      bufferN = br.ReadBytes(4);
                      OraStart = BitConverter.ToInt32(bufferN, 0);
                      Commons.oraPartenza = OraStart;

                        //Il file è versione Quattro
                        if (ver == 2)
                        {
                            //legge Refuelin Time per vettura
                            for (i = 0; i < Commons.MAXNUMVETT; i++)
                            {
                                // These four blocks exist only in the 3552-byte layout. For the
                                // shorter layout the per-car timing arrays keep what they held
                                // before.
                                RefuelingTime[i] = br.ReadInt32();
                                
                                if (Nome[i].Length>0)
                                {
                                    setupList[i].RefuelingTime = RefuelingTime[i];
                                }
                            }
                            //legge DeltaIn per vettura
                            for (i = 0; i < Commons.MAXNUMVETT; i++)
                            {
                                DeltaIn[i] = br.ReadInt32();                                
                                if (Nome[i].Length>0)
                                {
                                    setupList[i].DeltaIn = DeltaIn[i];
                                }
                            }
                            //legge DeltaOut per vettura
                            for (i = 0; i < Commons.MAXNUMVETT; i++)
                            {
                                DeltaOut[i] = br.ReadInt32();
                                
                                if (Nome[i].Length>0)
                                {
                                    setupList[i].DeltaOut = DeltaOut[i];
                                }
                            }
                            //legge Tyre Change Time per vettura
                            for(i=0; i< Commons.MAXNUMVETT; i++)
                            {
                                TyreChangeTime[i] = br.ReadInt32();
                                
                                if (Nome[i].Length > 0)
                                {
                                    setupList[i].TyreChangeTime = TyreChangeTime[i];
                                }
                            }
                        }                      

                    br.Close();
                    binaryFile.Close();
                }
                catch (Exception)
                {
                    // A short or unreadable file keeps what was read so far, but is closed so
                    // that it can be written again.
                    if (binaryFile != null)
                        binaryFile.Close();
                }
            }
          
          }
        }                     
        //helper string da byte
        private string ASCIIStringFromNullTerminatedBytes(byte[] bytes)
        {
            // Counts bytes up to the first zero. If there is none, all bytes are used, so a full
            // 20-byte name has no terminator.
            int size = 0;
            for (int index = 0; index < bytes.Length; index++)
            {
                if (bytes[index] == 0)
                    break;
                else
                    size++;
            }
            // Bytes above 127 decode as '?' with the ASCII encoding.
            return System.Text.Encoding.ASCII.GetString(bytes, 0, size);
        }
        //helper find per index
        public int FindIndexByNumber(Int16 number)
        {            
            // Searches only named slots, and returns -1 when no car has this number. If numbers
            // repeat, the first match wins.
            int i = setupList.FindIndex(o => o.Numero == number);
            return i;
        }
        //helper find per numero
        public SetupElement FindByNumberList(Int16 number)
        {
            // Returns the first entry with this number, or the default value when none matches.
            SetupElement c = setupList.Find(o => o.Numero == number);
            return c;
        }

        private float EstraiValoreFloat(byte[] incoming)
        {
            return 0.1f;
        }
    }
}
