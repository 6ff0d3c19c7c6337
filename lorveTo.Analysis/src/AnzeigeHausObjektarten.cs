/*
 * Declares a node struct that nests copies of itself through its inserate list, the node kinds it
 * can take, and a choice between integer and dbase ids.
 */
using System;
using System.Collections.Generic;

namespace lorveTo.Analysis
{
    public struct AnzeigeHausObjektarten
    {
        public AnzeigeHausNodeArt NodeArt;
        public bool Iskaufen;
        public bool IsMieten;
        public String Objektart;
        public int Count;
        public ObjektArt objektArt;
        public int flaeche;
        public int InseratNummer;
        public int Preis;
        /// <summary>
        /// Copying the struct copies only this reference, so both copies share one child list.
        /// </summary>
        public List<AnzeigeHausObjektarten> inserate;
    }

    public enum AnzeigeHausNodeArt
    {
        home,
        kaufen,
        miete,
        objektart,
        inserat
    }

    public enum AuswahlNachIdOderDbase
    {
        intId,
        dbaseId
    }
}
