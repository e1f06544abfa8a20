using System;

namespace MiriRio
{
    /// <summary>
    /// Plain mutable holder with public fields and no validation; every field keeps its type
    /// default (zero) except Nome, which starts empty rather than null.
    /// </summary>
    public class SetupElement
    {
        public short Numero;        //Numero in gara
        /// <summary>
        /// byte limits the stint length to 0–255 minutes.
        /// </summary>
        public byte LungStintAsciutto;  //Lunghezza massima dello stint in minuti
        public byte LungStintBagnato;   //Lunghezza massima dello stint in minuti
        public int Colore;              //Colore identificativo
        public float CapacitaSerbatoio; //In Lt.
        /// <summary>
        /// Stored as a raw byte with no check against any class list.
        /// </summary>
        public byte ClasseVettura;
        public short Pos;               //Posizione griglia di partenza
        public string Nome = "";        //Nome Vetture
        public int RefuelingTime;       // Refueling time
        public int DeltaIn;               // Ingresso Box
        public int DeltaOut;              // Uscita Box
        public int TyreChangeTime;        //Cambio gomme
        public int Index;
        public SetupElement()
        {
        }
    }
}
