namespace ZalroZo.Haustechnik.Model.MessageLogger
{
    /// <summary>
    /// Die Namen der Elemente der Meldungen der Haustechnik (XML).
    /// </summary>
    public static class HaustechnikMessageElementNames
    {
        public const string Entities = "Entities";
    }

    /// <summary>
    /// Die Namen der Attribute der Meldungen der Haustechnik: Version, Nummer, Referenz, Typ, Kategorie, Texte und die
    /// Einträge (Rex/Lex) der Ebenen, auf die die Meldung verweist.
    /// </summary>
    public static class HaustechnikMessageAttributeNames
    {
        public const string Vers = "Vers";
        public const string No = "No";
        public const string Ref = "Ref";
        public const string Typ = "Typ";
        public const string Cat = "Cat";
        public const string T1 = "T1";
        public const string T2 = "T2";
        public const string Rex1 = "Rex1";
        public const string Lex1 = "Lex1";
        public const string Rex2 = "Rex2";
        public const string Lex2 = "Lex2";
        public const string Rex3 = "Rex3";
        public const string Lex3 = "Lex3";
        public const string Rex4 = "Rex4";
        public const string Lex4 = "Lex4";
        public const string Rex5 = "Rex5";
        public const string Lex5 = "Lex5";
        public const string Rex6 = "Rex6";
        public const string Lex6 = "Lex6";
        public const string Rex7 = "Rex7";
        public const string Lex7 = "Lex7";
        public const string Rex8 = "Rex8";
        public const string Lex8 = "Lex8";
        public const string Rex9 = "Rex9";
        public const string Lex9 = "Lex9";
    }

    /// <summary>
    /// Die Versionen des Formats der Meldungen.
    /// </summary>
    public static class GeneralMessageVersions
    {
        public const string Version2 = "2";
    }
}
