/*
 * Event data for a click on an item, holding the constructor's three values in public, writable
 * fields, alongside an empty helper class.
 */
using System;

namespace jalreLin
{
    class GUI_HelperClasses
    {
        public GUI_HelperClasses() { }
    }
    public class InseratClickedEventArgs : EventArgs
    {
        public int InseratNummer;
        public int HausId;
        public bool NurInserat;

        public InseratClickedEventArgs(int inserat, int hausId, bool nurInserat)
        {
            InseratNummer = inserat;
            HausId = hausId;
            NurInserat = nurInserat;
        }
    }
}
