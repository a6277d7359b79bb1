namespace Quick_Diabete_2
{
    /// <summary>
    /// Limiti clinici usati per colorare i campi della scheda (UpdateControlStyle: sotto MIN e
    /// sopra MAX rosso, tra i limiti neutro) e dai convertitori di diagnosi, terapia e LDL
    /// (QuickDiabeteForm.13). Ogni MAX e' l'ultimo valore ancora nella fascia inferiore, come
    /// "FPG > 125" del consiglio di diagnosi. I limiti confrontati come Int32 (eta', pressioni)
    /// sono int, gli altri double: UpdateControlStyle riconosce un valore "sul limite" con Equals
    /// sul tipo letto.
    /// </summary>
    public static class Config
    {
        // Glicemia a digiuno (mg/dl): < 70 ipoglicemia; 100-125 alterata glicemia a digiuno
        // (IFG); > 125 diabete.
        public const double MIN_VALUE_GLICEMIA_FPG = 70;
        public const double MED_VALUE_GLICEMIA_FPG = 100;
        public const double MAX_VALUE_GLICEMIA_FPG = 125;

        // Glicemia 2 ore dopo carico orale di glucosio (OGTT, mg/dl): < 140 normale;
        // 140-199 ridotta tolleranza al glucosio (IGT); > 199 diabete. La fascia "IFG" dei
        // convertitori (da MED_1 a MED_2) resta vuota: l'IFG si giudica solo a digiuno.
        public const double MIN_VALUE_GLICEMIA_POST_CARICO = 70;
        public const double MED_VALUE_1_GLICEMIA_POST_CARICO = 140;
        public const double MED_VALUE_2_GLICEMIA_POST_CARICO = 139;
        public const double MAX_VALUE_GLICEMIA_POST_CARICO = 199;

        // Glicemia in qualsiasi orario (mg/dl): > 199 (cioe' >= 200) sospetto diabete da
        // confermare con la glicemia a digiuno.
        public const double MIN_VALUE_GLICEMIA_RANDOM = 70;
        public const double MAX_VALUE_GLICEMIA_RANDOM = 199;

        // Emoglobina glicata HbA1c (%): obiettivo <= 7; 7-8 intensificare la terapia;
        // > 8 terapia di combinazione o insulina. Sotto 4 fuori dai valori di riferimento.
        public const double MIN_VALUE_EMOGLOBINA_GLICATA = 4.0;
        public const double MAX_VALUE_EMOGLOBINA_GLICATA = 7.0;
        public const double MAX_VALUE_2_EMOGLOBINA_GLICATA = 8.0;

        // Circonferenza addome (cm): obesita' addominale oltre 102 nell'uomo e 88 nella donna;
        // sotto 50 valore non plausibile.
        public const double MIN_VALUE_CIRCONFERENZA_ADDOME = 50;
        public const double MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO = 102;
        public const double MAX_VALUE_CIRCONFERENZA_ADDOME_DONNA = 88;

        // Pressione arteriosa (mmHg): obiettivo <= 130/80; sotto 90/60 ipotensione.
        public const int MIN_VALUE_PAS = 90;
        public const int MAX_VALUE_PAS = 130;
        public const int MIN_VALUE_PAD = 60;
        public const int MAX_VALUE_PAD = 80;

        // Colesterolo HDL (mg/dl): sotto 40 basso; oltre 96 nell'uomo e 115 nella donna
        // (2,5 e 3 mmol/l) valori estremi.
        public const double MIN_VALUE_COLESTEROLO_HDL = 40;
        public const double MAX_VALUE_COLESTEROLO_HDL_UOMO = 96;
        public const double MAX_VALUE_COLESTEROLO_HDL_DONNA = 115;

        // Colesterolo totale (mg/dl): desiderabile < 200; fino a 100 basso.
        public const double MIN_VALUE_COLESTEROLO_TOTALE = 100;
        public const double MAX_VALUE_COLESTEROLO_TOTALE = 199;

        // Colesterolo LDL (mg/dl): da 100 sopra l'obiettivo; da 130 alto.
        public const double MED_VALUE_COLESTEROLO_LDL = 100;
        public const double MAX_VALUE_COLESTEROLO_LDL = 130;

        // Trigliceridemia (mg/dl): normale < 150; fino a 40 basso.
        public const double MIN_VALUE_TRIGLICERIDEMIA = 40;
        public const double MAX_VALUE_TRIGLICERIDEMIA = 149;

        // Creatininemia (mg/dl): valori di riferimento 0,5-1,2.
        public const double MIN_VALUE_CREATININEMIA = 0.5;
        public const double MAX_VALUE_CREATININEMIA = 1.2;

        // Uricemia (mg/dl): iperuricemia oltre 7 nell'uomo e 6 nella donna; sotto 2,5 bassa.
        public const double MIN_VALUE_URICEMIA = 2.5;
        public const double MAX_VALUE_URICEMIA_UOMO = 7.0;
        public const double MAX_VALUE_URICEMIA_DONNA = 6.0;

        // Microalbuminuria (mg/24h): da 30 patologica.
        public const double MIN_VALUE_MICROALBUMINURIA = 0;
        public const double MAX_VALUE_MICROALBUMINURIA = 29;

        // Indice di Winsor (caviglia/braccio): < 0,5 arteriopatia grave; 0,5-0,9 arteriopatia;
        // 0,9-1,3 normale; > 1,3 arterie incomprimibili.
        public const double MIN_VALUE_WINSOR = 0.5;
        public const double MED_VALUE_WINSOR = 0.9;
        public const double MAX_VALUE_WINSOR = 1.3;

        // Eta' (anni), peso (kg) e altezza (cm) di un adulto: fuori da questi, valori non plausibili.
        public const int MIN_VALUE_ETA = 18;
        public const int MAX_VALUE_ETA = 100;
        public const double MIN_VALUE_PESO = 30;
        public const double MAX_VALUE_PESO = 200;
        public const double MIN_VALUE_ALTEZZA = 100;
        public const double MAX_VALUE_ALTEZZA = 220;
    }
}
