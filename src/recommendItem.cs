using System;

namespace WindowsApplication1
{
    /// <summary>
    /// A programme another user recommended: who (nev), what (musor), the rating (pont), on which
    /// channel (csatorna) and when it starts (kezdes).
    /// </summary>
    public class recommendItem
    {
        public string nev = "";
        public string musor = "";
        public int pont = 0;
        public string csatorna = "";
        public DateTime kezdes = DateTime.MinValue;
    }
}
