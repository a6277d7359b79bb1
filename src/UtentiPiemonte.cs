/*
 * Builds a fixed, in-memory roster of UtentePiemonte entries and hands it out through one get-only
 * property. The constructor creates an empty list and appends the entries in source order. Each
 * entry is made from a name string and a code string, and some entries also take a DateTime.
 * Nothing is read from outside: the roster is exactly what the constructor writes, with no
 * sorting, deduplication or format checks, so later entries never replace earlier ones. Callers
 * create an instance and then read Utenti, which returns the list object itself, so the instance
 * and all its readers share one mutable collection.
 */
using System;
using System.Collections.Generic;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Raccoglie tutti gli utenti validi in Piemonte.
    /// </summary>
    class UtentiPiemonte
    {
        /// <summary>
        /// Backing store for the roster. It is assigned once, in the constructor, and never
        /// reassigned. For the life of an instance, Utenti therefore returns this same List object,
        /// though its contents can still change through that reference because List&lt;T&gt; is
        /// mutable.
        /// </summary>
        private List<UtentePiemonte> utenti;

        /// <summary>
        /// Takes no arguments and has no other source of data, so every instance gets a fresh list
        /// filled with the same hard-coded entries in the same order. Two instances hold equal
        /// contents but separate List objects, so adding or removing through one instance's Utenti
        /// leaves the other untouched. All the work happens here, so every UtentePiemonte is built
        /// at construction time even if a caller later reads only one entry.
        /// </summary>
        public UtentiPiemonte()
        {
            // The list must exist before the first Add. Without this assignment the field would
            // still be null and the first Add would throw NullReferenceException. List<T> starts
            // with its default capacity and grows its internal array as entries are appended.
            utenti = new List<UtentePiemonte>();
            // Entries are appended, so list position follows source order: this one is index 0 and
            // the next is index 1. These two share a name but have different codes. List<T>.Add
            // does not look at existing entries, so both are kept, and code that takes the first
            // entry matching a name gets index 0.
            utenti.Add(new UtentePiemonte("belrario", "belrario"));
            utenti.Add(new UtentePiemonte("belrario", "openeti"));
            // From here on, most entries use the two-argument form, a name followed by a code. The
            // code stays a string rather than a number, so its characters, including letters and
            // any leading zeros, reach UtentePiemonte exactly as written.
            utenti.Add(new UtentePiemonte("Utente001", "60282D"));
            utenti.Add(new UtentePiemonte("Utente002", "60203N"));
            utenti.Add(new UtentePiemonte("Utente003", "61177Y"));
            utenti.Add(new UtentePiemonte("Utente004", "60458M"));
            utenti.Add(new UtentePiemonte("Utente005", "60253P"));
            utenti.Add(new UtentePiemonte("Utente006", "60626D"));
            utenti.Add(new UtentePiemonte("Utente007", "60483X"));
            utenti.Add(new UtentePiemonte("Utente008", "60108P"));
            utenti.Add(new UtentePiemonte("Utente009", "60452F"));
            utenti.Add(new UtentePiemonte("Utente010", "60559J"));
            utenti.Add(new UtentePiemonte("Utente011", "60366Q"));
            utenti.Add(new UtentePiemonte("Utente012", "61292U"));
            utenti.Add(new UtentePiemonte("Utente013", "60838A"));
            utenti.Add(new UtentePiemonte("Utente014", "60623A"));
            utenti.Add(new UtentePiemonte("Utente015", "60703K"));
            utenti.Add(new UtentePiemonte("Utente016", "61196L"));
            utenti.Add(new UtentePiemonte("Utente017", "60716F"));
            utenti.Add(new UtentePiemonte("Utente018", "60594W"));
            utenti.Add(new UtentePiemonte("Utente019", "60659W"));
            utenti.Add(new UtentePiemonte("Utente020", "60544D"));
            utenti.Add(new UtentePiemonte("Utente021", "60418D"));
            utenti.Add(new UtentePiemonte("Utente022", "61350R"));
            utenti.Add(new UtentePiemonte("Utente023", "60900M"));
            utenti.Add(new UtentePiemonte("Utente024", "60893S"));
            utenti.Add(new UtentePiemonte("Utente025", "60939F"));
            utenti.Add(new UtentePiemonte("Utente026", "60503B"));
            utenti.Add(new UtentePiemonte("Utente027", "60785D"));

            utenti.Add(new UtentePiemonte("Utente028", "61390A"));
            utenti.Add(new UtentePiemonte("Utente029", "60515W"));
            utenti.Add(new UtentePiemonte("Utente030", "61238D"));

            utenti.Add(new UtentePiemonte("Utente031", "61909F"));
            utenti.Add(new UtentePiemonte("Utente032", "61031R"));

            utenti.Add(new UtentePiemonte("Utente033", "61113Q"));
            utenti.Add(new UtentePiemonte("Utente034", "61661D"));
            utenti.Add(new UtentePiemonte("Utente035", "60485Z"));
            utenti.Add(new UtentePiemonte("Utente036", "23678G"));
            utenti.Add(new UtentePiemonte("Utente037", "60432T"));
            utenti.Add(new UtentePiemonte("Utente038", "61597N"));
            utenti.Add(new UtentePiemonte("Utente039", "60152A"));
            utenti.Add(new UtentePiemonte("Utente040", "60678Z"));
            utenti.Add(new UtentePiemonte("Utente041", "61239E"));
            utenti.Add(new UtentePiemonte("Utente042", "60090C"));
            utenti.Add(new UtentePiemonte("Utente043", "61084P"));
            utenti.Add(new UtentePiemonte("Utente044", "60699P"));
            utenti.Add(new UtentePiemonte("Utente045", "61075V"));
            utenti.Add(new UtentePiemonte("Utente046", "60665L"));
            utenti.Add(new UtentePiemonte("Utente047", "60534Z"));
            utenti.Add(new UtentePiemonte("Utente048", "25443P"));
            utenti.Add(new UtentePiemonte("Utente049", "60755N"));
            utenti.Add(new UtentePiemonte("Utente050", "61288G"));
            utenti.Add(new UtentePiemonte("Utente051", "60735A"));
            utenti.Add(new UtentePiemonte("Utente052", "60664K"));
            utenti.Add(new UtentePiemonte("Utente053", "60898F"));
            utenti.Add(new UtentePiemonte("Utente054", "60684C"));
            utenti.Add(new UtentePiemonte("Utente055", "60446H"));
            utenti.Add(new UtentePiemonte("Utente056", "61200L"));
            utenti.Add(new UtentePiemonte("Utente057", "61472Y"));
            utenti.Add(new UtentePiemonte("Utente058", "60426V"));
            utenti.Add(new UtentePiemonte("Utente059", "61433R"));
            utenti.Add(new UtentePiemonte("Utente060", "61533M"));
            utenti.Add(new UtentePiemonte("Utente061", "61269L"));
            utenti.Add(new UtentePiemonte("Utente062", "60783B"));
            utenti.Add(new UtentePiemonte("Utente063", "61178H"));
            utenti.Add(new UtentePiemonte("Utente064", "60451E"));
            utenti.Add(new UtentePiemonte("Utente065", "61197M"));
            utenti.Add(new UtentePiemonte("Utente066", "60533Y"));
            utenti.Add(new UtentePiemonte("Utente067", "60254Q"));
            utenti.Add(new UtentePiemonte("Utente068", "61942X"));
            utenti.Add(new UtentePiemonte("Utente069", "61067V"));
            utenti.Add(new UtentePiemonte("Utente070", "60221F"));
            utenti.Add(new UtentePiemonte("Utente071", "62010Z"));
            utenti.Add(new UtentePiemonte("Utente072", "60498E"));
            utenti.Add(new UtentePiemonte("Utente073", "60628P"));

            utenti.Add(new UtentePiemonte("Utente074", "61025K"));
            utenti.Add(new UtentePiemonte("Utente075", "60343R"));
            utenti.Add(new UtentePiemonte("Utente076", "60824U"));
            utenti.Add(new UtentePiemonte("Utente077", "60632B"));
            utenti.Add(new UtentePiemonte("Utente078", "61439X"));
            utenti.Add(new UtentePiemonte("Utente079", "60629Q"));
            utenti.Add(new UtentePiemonte("Utente080", "60424T"));
            utenti.Add(new UtentePiemonte("Utente081", "61501W"));
            utenti.Add(new UtentePiemonte("Utente082", "60111Z"));
            utenti.Add(new UtentePiemonte("Utente083", "61923L"));
            utenti.Add(new UtentePiemonte("Utente084", "61379J"));
            utenti.Add(new UtentePiemonte("Utente085", "60500L"));
            // This name already appeared earlier with another code. Nothing here checks for
            // repeats, so the roster now holds two entries under that name. A search by name alone
            // finds both, or only the earlier one if it stops at the first match. A search on name
            // and code together tells them apart.
            utenti.Add(new UtentePiemonte("Utente016", "60624B"));
            utenti.Add(new UtentePiemonte("Utente086", "60381G"));
            utenti.Add(new UtentePiemonte("Utente087", "60106D"));
            utenti.Add(new UtentePiemonte("Utente088", "61136P"));
            utenti.Add(new UtentePiemonte("Utente089", "60447A"));
            utenti.Add(new UtentePiemonte("Utente090", "60067G"));
            utenti.Add(new UtentePiemonte("Utente091", "60267M"));
            utenti.Add(new UtentePiemonte("Utente092", "60417U"));
            utenti.Add(new UtentePiemonte("Utente093", "60399J"));
            utenti.Add(new UtentePiemonte("Utente094", "61431P"));
            utenti.Add(new UtentePiemonte("Utente095", "40555A"));
            utenti.Add(new UtentePiemonte("Utente096", "40540P"));
            utenti.Add(new UtentePiemonte("Utente097", "42451Y"));
            utenti.Add(new UtentePiemonte("Utente098", "40569Q"));
            utenti.Add(new UtentePiemonte("Utente099", "40380P"));
            utenti.Add(new UtentePiemonte("Utente100", "40465G"));
            utenti.Add(new UtentePiemonte("Utente101", "40534V"));
            utenti.Add(new UtentePiemonte("Utente102", "61314Z"));
            // Another name that comes back with a new code. It recurs several more times further
            // down, each time as a separate entry with its own code, so removing one of them
            // through Utenti leaves the others in place.
            utenti.Add(new UtentePiemonte("Utente080", "60718R"));
            utenti.Add(new UtentePiemonte("Utente103", "61369Q"));
            utenti.Add(new UtentePiemonte("Utente104", "61997P"));
            utenti.Add(new UtentePiemonte("Utente105", "61186J"));
            utenti.Add(new UtentePiemonte("Utente106", "60653Q"));
            utenti.Add(new UtentePiemonte("Utente107", "30029U"));
            utenti.Add(new UtentePiemonte("Utente080", "60650Z"));
            utenti.Add(new UtentePiemonte("Utente108", "61245C"));
            utenti.Add(new UtentePiemonte("Utente109", "61357C"));
            utenti.Add(new UtentePiemonte("Utente110", "61405W"));
            utenti.Add(new UtentePiemonte("Utente111", "60398R"));
            utenti.Add(new UtentePiemonte("Utente112", "50414X"));
            utenti.Add(new UtentePiemonte("Utente113", "50692E"));
            utenti.Add(new UtentePiemonte("Utente114", "50245M"));
            utenti.Add(new UtentePiemonte("Utente115", "50327F"));
            utenti.Add(new UtentePiemonte("Utente116", "50143F"));
            utenti.Add(new UtentePiemonte("Utente117", "50196V"));
            utenti.Add(new UtentePiemonte("Utente118", "50172C"));
            utenti.Add(new UtentePiemonte("Utente119", "50210N"));
            utenti.Add(new UtentePiemonte("Utente120", "50092Y"));
            utenti.Add(new UtentePiemonte("Utente121", "50393A"));
            utenti.Add(new UtentePiemonte("Utente079", "50186T"));
            utenti.Add(new UtentePiemonte("Utente122", "50243K"));
            utenti.Add(new UtentePiemonte("Utente123", "50275K"));
            utenti.Add(new UtentePiemonte("Utente124", "50331B"));
            utenti.Add(new UtentePiemonte("Utente125", "50353R"));
            utenti.Add(new UtentePiemonte("Utente126", "50365M"));
            utenti.Add(new UtentePiemonte("Utente096", "50572D"));
            // First entry that uses the three-argument form, which adds a DateTime after the code.
            // Entries with and without a DateTime sit mixed in one list, so readers of the roster
            // must handle both kinds wherever they fall. new DateTime(year, month, day) gives
            // midnight at the start of that day with DateTimeKind.Unspecified. A day that does not
            // exist in its month would throw ArgumentOutOfRangeException here and abort the whole
            // constructor.
            utenti.Add(new UtentePiemonte("Utente127", "50717E", new DateTime(2012, 03, 16)));
            utenti.Add(new UtentePiemonte("Utente128", "14986D", new DateTime(2012, 05, 31)));
            utenti.Add(new UtentePiemonte("Utente129", "50317D"));
            utenti.Add(new UtentePiemonte("Utente130", "50240U", new DateTime(2012, 01, 31)));
            utenti.Add(new UtentePiemonte("Utente131", "14841K"));
            // Several entries nearby pass equal DateTime arguments. DateTime is a struct, so each
            // call builds its own independent value, and changing one line affects only that
            // entry.
            utenti.Add(new UtentePiemonte("Utente132", "21827C", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente133", "20449C", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente134", "20888V", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente135", "20305C", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente136", "20844Y", new DateTime(2010, 12, 31)));
            utenti.Add(new UtentePiemonte("Utente137", "20715W", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente138", "15943V"));
            utenti.Add(new UtentePiemonte("Utente139", "15802N"));
            utenti.Add(new UtentePiemonte("Utente140", "15189P"));
            utenti.Add(new UtentePiemonte("Utente141", "14949X"));
            utenti.Add(new UtentePiemonte("Utente142", "13013F"));
            utenti.Add(new UtentePiemonte("Utente143", "15811E"));
            utenti.Add(new UtentePiemonte("Utente144", "18943V", new DateTime(2012, 12, 31)));
            utenti.Add(new UtentePiemonte("Utente145", "15085A"));
            utenti.Add(new UtentePiemonte("Utente146", "15788X"));
            utenti.Add(new UtentePiemonte("Utente147", "14952J"));
            utenti.Add(new UtentePiemonte("Utente148", "12316J"));
            utenti.Add(new UtentePiemonte("Utente012", "25230V"));
            utenti.Add(new UtentePiemonte("Utente149", "14874L"));
            utenti.Add(new UtentePiemonte("Utente150", "14933F"));
            utenti.Add(new UtentePiemonte("Utente151", "18856W", new DateTime(2010, 10, 6)));
            utenti.Add(new UtentePiemonte("Utente152", "17082H"));
            utenti.Add(new UtentePiemonte("Utente153", "19836K"));
            utenti.Add(new UtentePiemonte("Utente154", "16163M"));
            // Same name and same code as an earlier entry, but without the DateTime that the
            // earlier one was given. Both stay in the list, so a lookup on name and code matches
            // two entries that differ only in that argument. Which one a caller sees depends on
            // the order in which it scans.
            utenti.Add(new UtentePiemonte("Utente144", "18943V"));
            utenti.Add(new UtentePiemonte("Utente155", "16479S", new DateTime(2012, 05, 20)));
            utenti.Add(new UtentePiemonte("Utente156", "19589U", new DateTime(2012, 12, 31)));
            utenti.Add(new UtentePiemonte("Utente157", "13617R"));
            utenti.Add(new UtentePiemonte("Utente158", "24648B"));
            utenti.Add(new UtentePiemonte("Utente159", "18036K"));
            utenti.Add(new UtentePiemonte("Utente160", "19452S"));
            utenti.Add(new UtentePiemonte("Utente161", "18040B"));
            utenti.Add(new UtentePiemonte("Utente162", "13539K", new DateTime(2012, 04, 07)));
            utenti.Add(new UtentePiemonte("Utente163", "15088M"));
            utenti.Add(new UtentePiemonte("Utente164", "11187H", new DateTime(2012, 12, 31)));
            utenti.Add(new UtentePiemonte("Utente165", "13528Q"));
            utenti.Add(new UtentePiemonte("Utente166", "17903M", new DateTime(2012, 12, 31)));
            // This name-and-code pair is identical to one added earlier in the two-argument form.
            // The list holds the pair twice, so counting matches for it gives two, not one.
            utenti.Add(new UtentePiemonte("Utente139", "15802N"));
            utenti.Add(new UtentePiemonte("Utente167", "11421B"));
            utenti.Add(new UtentePiemonte("Utente168", "11833G", new DateTime(2010, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente169", "12864Q"));
            utenti.Add(new UtentePiemonte("Utente170", "12287N"));
            utenti.Add(new UtentePiemonte("Utente171", "15856K"));
            utenti.Add(new UtentePiemonte("Utente172", "10557W", new DateTime(2010, 05, 31)));
            utenti.Add(new UtentePiemonte("Utente173", "14324L"));
            utenti.Add(new UtentePiemonte("Utente174", "19436J", new DateTime(2012, 03, 20)));
            utenti.Add(new UtentePiemonte("Utente175", "61406X"));
            utenti.Add(new UtentePiemonte("Utente176", "13541M"));
            utenti.Add(new UtentePiemonte("Utente177", "15901R"));
            utenti.Add(new UtentePiemonte("Utente178", "17411F", new DateTime(2013, 01, 31)));
            utenti.Add(new UtentePiemonte("Utente179", "50329R"));
            utenti.Add(new UtentePiemonte("Utente180", "17766S"));
            utenti.Add(new UtentePiemonte("Utente181", "19564S"));
            utenti.Add(new UtentePiemonte("Utente182", "19695W"));
            utenti.Add(new UtentePiemonte("Utente183", "12454M"));
            utenti.Add(new UtentePiemonte("Utente184", "50652M"));
            utenti.Add(new UtentePiemonte("Utente185", "12184F"));
            utenti.Add(new UtentePiemonte("Utente186", "18703D"));
            utenti.Add(new UtentePiemonte("Utente187", "14080Q", new DateTime(2012, 04, 09)));
            utenti.Add(new UtentePiemonte("Utente188", "61421M"));
            utenti.Add(new UtentePiemonte("Utente189", "31714L"));
            utenti.Add(new UtentePiemonte("Utente190", "20625U"));
            // Codes are passed exactly as typed, and their length is not checked here. This one
            // has five characters where most neighbours have six, and it is stored unchanged. An
            // exact comparison matches only these five characters.
            utenti.Add(new UtentePiemonte("Utente191", "40085", new DateTime(2011, 01, 31)));
            utenti.Add(new UtentePiemonte("Utente192", "14289S"));
            utenti.Add(new UtentePiemonte("Utente193", "40876C"));
            utenti.Add(new UtentePiemonte("Utente194", "50232G"));
            utenti.Add(new UtentePiemonte("Utente195", "60423S"));
            utenti.Add(new UtentePiemonte("Utente196", "13139J"));
            utenti.Add(new UtentePiemonte("Utente197", "30316Y"));
            utenti.Add(new UtentePiemonte("Utente198", "20150C", new DateTime(2012, 06, 21)));
            utenti.Add(new UtentePiemonte("Utente199", "10012P"));
            utenti.Add(new UtentePiemonte("Utente200", "10525N"));
            utenti.Add(new UtentePiemonte("Utente008", "24716P"));
            utenti.Add(new UtentePiemonte("Utente201", "17183B"));
            utenti.Add(new UtentePiemonte("Utente202", "80194J"));
            utenti.Add(new UtentePiemonte("Utente203", "50300Z"));
            utenti.Add(new UtentePiemonte("Utente204", "80308L", new DateTime(2011, 02, 15)));
            utenti.Add(new UtentePiemonte("Utente205", "20450H", new DateTime(2012, 09, 30)));
            utenti.Add(new UtentePiemonte("Utente206", "14817B"));
            utenti.Add(new UtentePiemonte("Utente207", "12253T", new DateTime(2012, 05, 10)));
            utenti.Add(new UtentePiemonte("Utente208", "21952R", new DateTime(2012, 09, 30)));
            utenti.Add(new UtentePiemonte("Utente209", "15942U"));
            utenti.Add(new UtentePiemonte("Utente210", "60256Y"));
            utenti.Add(new UtentePiemonte("Utente211", "13358D", new DateTime(2011, 03, 15)));
            utenti.Add(new UtentePiemonte("Utente212", "12990K", new DateTime(2011, 03, 15)));
            utenti.Add(new UtentePiemonte("Utente213", "15917K"));
            utenti.Add(new UtentePiemonte("Utente214", "50141D"));
            utenti.Add(new UtentePiemonte("Utente215", "50704J"));
            utenti.Add(new UtentePiemonte("Utente216", "50330N"));
            utenti.Add(new UtentePiemonte("Utente217", "50320L"));
            utenti.Add(new UtentePiemonte("Utente218", "50103G"));
            utenti.Add(new UtentePiemonte("Utente219", "80591Q"));
            utenti.Add(new UtentePiemonte("Utente220", "14310S", new DateTime(2012, 03, 15)));
            utenti.Add(new UtentePiemonte("Utente221", "50690Q"));
            utenti.Add(new UtentePiemonte("Utente222", "11914H", new DateTime(2012, 03, 15)));
            utenti.Add(new UtentePiemonte("Utente223", "15891M"));
            utenti.Add(new UtentePiemonte("Utente005", "50405F"));
            utenti.Add(new UtentePiemonte("Utente224", "14044P", new DateTime(2012, 06, 21)));
            utenti.Add(new UtentePiemonte("Utente225", "40949M"));
            utenti.Add(new UtentePiemonte("Utente168", "12328W", new DateTime(2012, 03, 23)));
            // Writing a month as 3 or 03 makes no difference: in C# both are decimal int literals
            // with value 3, and a leading zero never means octal.
            utenti.Add(new UtentePiemonte("Utente226", "80622W", new DateTime(2013, 3, 9)));
            utenti.Add(new UtentePiemonte("Utente227", "12038P"));
            utenti.Add(new UtentePiemonte("Utente228", "17184C"));
            utenti.Add(new UtentePiemonte("Utente229", "17327J"));
            // These three entries share one code and differ only in how the name is written: with
            // an apostrophe, plain, and with an accented final letter. Ordinal string comparison
            // treats each as a distinct name. Because every spelling is listed, an exact name
            // comparison succeeds for any of the three forms, and removing one entry would stop
            // that form from matching.
            utenti.Add(new UtentePiemonte("Tessa'", "18600J"));
            utenti.Add(new UtentePiemonte("Tessa", "18600J"));
            utenti.Add(new UtentePiemonte("Tessà", "18600J"));
            utenti.Add(new UtentePiemonte("Utente230", "11932B"));
            utenti.Add(new UtentePiemonte("Utente231", "80054Y"));
            utenti.Add(new UtentePiemonte("Utente232", "20348N", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente233", "18213Z"));
            utenti.Add(new UtentePiemonte("Utente062", "21660G", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente234", "21926F", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente235", "20748P"));
            utenti.Add(new UtentePiemonte("Utente236", "20694S"));
            utenti.Add(new UtentePiemonte("Utente237", "18563Y", new DateTime(2012, 09, 30)));
            utenti.Add(new UtentePiemonte("Utente238", "17892A", new DateTime(2011, 05, 15)));
            utenti.Add(new UtentePiemonte("Utente239", "50129H"));
            // Two different names share this code, and the second is a name already listed several
            // times. The list is not keyed on anything, so a search by code alone returns both
            // entries.
            utenti.Add(new UtentePiemonte("Utente080", "50129H"));
            utenti.Add(new UtentePiemonte("Utente240", "13559X", new DateTime(2012, 6, 30)));
            utenti.Add(new UtentePiemonte("Utente241", "60926S"));
            utenti.Add(new UtentePiemonte("Utente242", "80008B"));
            utenti.Add(new UtentePiemonte("Utente243", "16715N", new DateTime(2012, 06, 30)));
            utenti.Add(new UtentePiemonte("Utente244", "12746Z"));
            utenti.Add(new UtentePiemonte("Utente245", "25417D"));
            utenti.Add(new UtentePiemonte("Utente246", "41297Y"));
            utenti.Add(new UtentePiemonte("Utente247", "40507B"));
            utenti.Add(new UtentePiemonte("Utente248", "40006G"));
            utenti.Add(new UtentePiemonte("Utente249", "40774M"));
            utenti.Add(new UtentePiemonte("Utente250", "41445Z"));
            utenti.Add(new UtentePiemonte("Utente251", "42969F"));
            // The same name on two consecutive entries with different codes. Each is an
            // independent element, and the name is not merged or overwritten.
            utenti.Add(new UtentePiemonte("Utente251", "41937N"));
            utenti.Add(new UtentePiemonte("Utente073", "40592Y"));
            utenti.Add(new UtentePiemonte("Utente252", "42411Q"));
            utenti.Add(new UtentePiemonte("Utente253", "40584Y"));
            utenti.Add(new UtentePiemonte("Utente254", "40867B"));
            utenti.Add(new UtentePiemonte("Utente255", "42464V"));
            utenti.Add(new UtentePiemonte("Utente255", "24597P"));
            utenti.Add(new UtentePiemonte("Utente256", "40814W"));
            utenti.Add(new UtentePiemonte("Utente257", "4387A"));
            utenti.Add(new UtentePiemonte("Utente258", "41898Y"));
            utenti.Add(new UtentePiemonte("Utente259", "41441H"));
            utenti.Add(new UtentePiemonte("Utente260", "40764K"));
            utenti.Add(new UtentePiemonte("Utente261", "40832Y"));
            utenti.Add(new UtentePiemonte("Utente262", "40078P"));
            utenti.Add(new UtentePiemonte("Utente263", "41585N"));
            utenti.Add(new UtentePiemonte("Utente264", "40822W"));
            utenti.Add(new UtentePiemonte("Utente265", "40631E"));
            utenti.Add(new UtentePiemonte("Utente266", "42253H", new DateTime(2012, 09, 30)));
            // Another set of three spellings for one code, ordered differently from the earlier
            // set. The order inside a set only decides which spelling a first-match search by code
            // returns.
            utenti.Add(new UtentePiemonte("Nerè", "41238H"));
            utenti.Add(new UtentePiemonte("Nere'", "41238H"));
            utenti.Add(new UtentePiemonte("Nere", "41238H"));
            utenti.Add(new UtentePiemonte("Utente267", "40535W"));
            utenti.Add(new UtentePiemonte("Utente080", "40806F"));
            utenti.Add(new UtentePiemonte("Utente268", "42098S"));
            utenti.Add(new UtentePiemonte("Utente269", "40553G"));
            utenti.Add(new UtentePiemonte("Utente270", "40912Y"));
            utenti.Add(new UtentePiemonte("Utente271", "40425C"));
            utenti.Add(new UtentePiemonte("Utente086", "40823X"));
            utenti.Add(new UtentePiemonte("Utente272", "15396U"));
            utenti.Add(new UtentePiemonte("Utente273", "40432X"));
            utenti.Add(new UtentePiemonte("Utente274", "41263A"));
            utenti.Add(new UtentePiemonte("Utente275", "14844N", new DateTime(2010, 9, 30)));
            // The name is stored with its trailing space because nothing here trims input. An
            // ordinal comparison with the same name without the space does not match this entry.
            utenti.Add(new UtentePiemonte("Utente276 ", "40561G"));
            utenti.Add(new UtentePiemonte("Utente277", "42127K"));
            utenti.Add(new UtentePiemonte("Utente114", "40743N"));
            utenti.Add(new UtentePiemonte("Utente278", "42170A"));
            utenti.Add(new UtentePiemonte("Utente279", "41977W"));
            utenti.Add(new UtentePiemonte("Utente280", "40434Z"));
            utenti.Add(new UtentePiemonte("Utente281", "40428B"));
            utenti.Add(new UtentePiemonte("Utente282", "40783F"));
            utenti.Add(new UtentePiemonte("Utente283", "41266D"));
            utenti.Add(new UtentePiemonte("Utente284", "41813T"));
            utenti.Add(new UtentePiemonte("Utente285", "40745Q"));
            utenti.Add(new UtentePiemonte("Utente286", "42994R"));
            utenti.Add(new UtentePiemonte("Utente287", "2478V"));
            utenti.Add(new UtentePiemonte("Utente288", "40368R"));
            utenti.Add(new UtentePiemonte("Utente289", "40286D"));
            utenti.Add(new UtentePiemonte("Utente290", "40292B"));
            utenti.Add(new UtentePiemonte("Utente291", "42166S"));
            // A further three-spelling set sharing one code, with the plain spelling last this
            // time.
            utenti.Add(new UtentePiemonte("Lollà", "42059A"));
            utenti.Add(new UtentePiemonte("Lolla'", "42059A"));
            utenti.Add(new UtentePiemonte("Lolla", "42059A"));
            utenti.Add(new UtentePiemonte("Utente292", "40306R"));
            utenti.Add(new UtentePiemonte("Utente293", "40789M"));
            utenti.Add(new UtentePiemonte("Utente294", "40796C"));
            utenti.Add(new UtentePiemonte("Utente295", "40462D"));
            utenti.Add(new UtentePiemonte("Utente296", "40608Y"));
            utenti.Add(new UtentePiemonte("Utente297", "43281X"));
            utenti.Add(new UtentePiemonte("Utente298", "40860Q"));
            utenti.Add(new UtentePiemonte("Utente299", "40773L"));
            utenti.Add(new UtentePiemonte("Utente300", "40394H"));
            utenti.Add(new UtentePiemonte("Utente301", "42141Z"));
            utenti.Add(new UtentePiemonte("Utente302", "40820G"));
            utenti.Add(new UtentePiemonte("Utente303", "40614D"));
            utenti.Add(new UtentePiemonte("Utente304", "40785H"));
            utenti.Add(new UtentePiemonte("Utente305", "4084A"));
            utenti.Add(new UtentePiemonte("Utente306", "41701A"));
            utenti.Add(new UtentePiemonte("Utente307", "40866A"));
            utenti.Add(new UtentePiemonte("Utente308", "40788L"));
            utenti.Add(new UtentePiemonte("Utente309", "40687F"));
            utenti.Add(new UtentePiemonte("Utente310", "42894M"));
            utenti.Add(new UtentePiemonte("Utente311", "40537Y"));
            utenti.Add(new UtentePiemonte("Utente312", "40046F"));
            utenti.Add(new UtentePiemonte("Utente313", "40799P"));
            utenti.Add(new UtentePiemonte("Utente314", "40607P"));
            utenti.Add(new UtentePiemonte("Utente315", "40568P"));
            utenti.Add(new UtentePiemonte("Utente316", "40533U"));
            utenti.Add(new UtentePiemonte("Utente317", "42950G"));
            utenti.Add(new UtentePiemonte("Utente318", "40267R"));
            utenti.Add(new UtentePiemonte("Utente319", "43054W"));
            utenti.Add(new UtentePiemonte("Utente320", "42738F"));
            utenti.Add(new UtentePiemonte("Utente321", "42204H"));
            utenti.Add(new UtentePiemonte("Utente322", "24167R"));
            utenti.Add(new UtentePiemonte("Utente323", "42857X"));
            utenti.Add(new UtentePiemonte("Utente324", "41162W"));
            utenti.Add(new UtentePiemonte("Utente325", "11717K"));
            utenti.Add(new UtentePiemonte("Utente326", "80350R", new DateTime(2012, 7, 31)));
            utenti.Add(new UtentePiemonte("Utente327", "13685N"));
            // Because codes are strings, the leading zero stays part of this one, making it seven
            // characters long. Compared with the six-character form without the zero, it does not
            // match. Parsing the code as a number would drop the zero.
            utenti.Add(new UtentePiemonte("Utente328", "017764Y", new DateTime(2012, 7, 31)));
            utenti.Add(new UtentePiemonte("Utente329", "014869X", new DateTime(2012, 7, 31)));
            utenti.Add(new UtentePiemonte("Utente330", "40285C"));
            utenti.Add(new UtentePiemonte("Utente331", "40653L"));
            utenti.Add(new UtentePiemonte("Utente332", "40946A"));
            // The final letter of this code is lowercase. Default string equality in .NET is
            // ordinal and case-sensitive, so this code equals only an input with the same
            // lowercase letter, unless the comparison ignores case.
            utenti.Add(new UtentePiemonte("Utente333", "40440k"));
            utenti.Add(new UtentePiemonte("Utente334", "42416M"));
            utenti.Add(new UtentePiemonte("Utente335", "80459B"));
            utenti.Add(new UtentePiemonte("Utente336", "19697Y"));
            utenti.Add(new UtentePiemonte("Utente337", "12489K"));
            // Same name as the line above, with a code that differs by a single digit. Both are
            // kept as separate entries.
            utenti.Add(new UtentePiemonte("Utente337", "12499K"));
            utenti.Add(new UtentePiemonte("Utente338", "18422K"));
            utenti.Add(new UtentePiemonte("Utente339", "25551K"));
            utenti.Add(new UtentePiemonte("Utente340", "14894H"));
            utenti.Add(new UtentePiemonte("Utente341", "12983G", new DateTime(2012, 6, 30)));
            utenti.Add(new UtentePiemonte("Utente342", "18859H", new DateTime(2012, 7, 7)));
            utenti.Add(new UtentePiemonte("Utente343", "19547Z"));
            utenti.Add(new UtentePiemonte("Utente344", "40520B"));
            utenti.Add(new UtentePiemonte("Utente345", "19143U"));
            utenti.Add(new UtentePiemonte("Utente346", "24610Z", new DateTime(2010, 9, 30)));
            utenti.Add(new UtentePiemonte("Utente347", "10880X"));
            utenti.Add(new UtentePiemonte("Utente348", "13555K", new DateTime(2012, 06, 21)));
            // Another three-spelling set for a single code, this time with the apostrophe form
            // first.
            utenti.Add(new UtentePiemonte("Pava'", "61518W"));
            utenti.Add(new UtentePiemonte("Pavà", "61518W"));
            utenti.Add(new UtentePiemonte("Pava", "61518W"));
            utenti.Add(new UtentePiemonte("Utente349", "15958Z"));
            utenti.Add(new UtentePiemonte("Utente350", "19385X"));
            utenti.Add(new UtentePiemonte("Utente351", "13431F"));
            utenti.Add(new UtentePiemonte("Utente352", "18303C"));
            utenti.Add(new UtentePiemonte("Utente353", "16750D", new DateTime(2010, 7, 31)));
            utenti.Add(new UtentePiemonte("Utente354", "80332T"));
            utenti.Add(new UtentePiemonte("Utente355", "16978W"));
            utenti.Add(new UtentePiemonte("Utente356", "61624Y"));
            utenti.Add(new UtentePiemonte("Utente357", "17491G"));
            utenti.Add(new UtentePiemonte("Utente358", "14846Q"));
            utenti.Add(new UtentePiemonte("Utente359", "24383J"));
            utenti.Add(new UtentePiemonte("Utente311", "10213V", new DateTime(2012, 04, 30)));
            utenti.Add(new UtentePiemonte("Utente360", "13960V"));
            utenti.Add(new UtentePiemonte("Utente030", "43085N"));
            utenti.Add(new UtentePiemonte("Utente361", "12265X", new DateTime(2012, 12, 31)));
            utenti.Add(new UtentePiemonte("Utente362", "14829P", new DateTime(2013, 1, 15)));
            utenti.Add(new UtentePiemonte("Utente363", "61007S"));
            utenti.Add(new UtentePiemonte("Utente364", "60569L"));
            utenti.Add(new UtentePiemonte("Utente365", "19941U"));
            utenti.Add(new UtentePiemonte("Utente366", "60386D"));
            utenti.Add(new UtentePiemonte("Utente367", "60486S"));
            utenti.Add(new UtentePiemonte("Utente368", "60336"));
            utenti.Add(new UtentePiemonte("Utente369", "61175W"));
            utenti.Add(new UtentePiemonte("Utente370", "80886Q"));
            utenti.Add(new UtentePiemonte("Utente371", "60416T"));
            utenti.Add(new UtentePiemonte("Utente372", "60363M"));
            utenti.Add(new UtentePiemonte("Utente373", "18264C"));
            utenti.Add(new UtentePiemonte("Utente374", "60442D"));
            utenti.Add(new UtentePiemonte("Utente375", "16334Q"));
            utenti.Add(new UtentePiemonte("Utente376", "15312R"));
            utenti.Add(new UtentePiemonte("Utente377", "11996C", new DateTime(2012, 2, 28)));
            utenti.Add(new UtentePiemonte("Utente378", "13394J"));
            utenti.Add(new UtentePiemonte("Utente379", "11379G"));
            utenti.Add(new UtentePiemonte("Utente380", "12743W"));
            utenti.Add(new UtentePiemonte("Utente381", "18405T"));
            utenti.Add(new UtentePiemonte("Utente012", "25047M", new DateTime(2012, 3, 15)));
            utenti.Add(new UtentePiemonte("Utente382", "18858G", new DateTime(2012, 3, 12)));
            utenti.Add(new UtentePiemonte("Utente383", "18518T", new DateTime(2012, 3, 15)));
            utenti.Add(new UtentePiemonte("Utente384", "16981A", new DateTime(2012, 9, 30)));
            utenti.Add(new UtentePiemonte("Utente385", "15811E"));
            utenti.Add(new UtentePiemonte("Utente386", "80102W", new DateTime(2012, 4, 5)));
            utenti.Add(new UtentePiemonte("Utente387", "13840V"));
            utenti.Add(new UtentePiemonte("Utente388", "12427A"));
            utenti.Add(new UtentePiemonte("Utente049", "13602T", new DateTime(2012, 4, 18)));
            utenti.Add(new UtentePiemonte("Utente389", "12527E"));
            // This code contains a slash. It is an ordinary string, so any character is accepted.
            // Code that splits or parses codes by position will meet a different shape here than
            // in the neighbouring entries.
            utenti.Add(new UtentePiemonte("Utente390", "5034/1", new DateTime(2012, 4, 23)));
            utenti.Add(new UtentePiemonte("Utente391", "13599Q", new DateTime(2012, 4, 23)));
            utenti.Add(new UtentePiemonte("Utente392", "13553R", new DateTime(2012, 4, 23)));
            utenti.Add(new UtentePiemonte("Utente393", "12880M", new DateTime(2012, 4, 23)));
            utenti.Add(new UtentePiemonte("Utente394", "15960X"));
            utenti.Add(new UtentePiemonte("Utente395", "10812N"));
            utenti.Add(new UtentePiemonte("Utente396", "13530N", new DateTime(2012, 4, 29)));
            utenti.Add(new UtentePiemonte("Utente323", "18333Z", new DateTime(2012, 5, 2)));
            utenti.Add(new UtentePiemonte("Utente397", "25063M", new DateTime(2012, 5, 20)));
            utenti.Add(new UtentePiemonte("Utente398", "13671X", new DateTime(2012, 5, 20)));
            utenti.Add(new UtentePiemonte("Utente399", "15126F", new DateTime(2012, 5, 25)));
            utenti.Add(new UtentePiemonte("Utente400", "13812D", new DateTime(2012, 5, 31)));
            utenti.Add(new UtentePiemonte("Utente401", "14283L"));
            utenti.Add(new UtentePiemonte("Utente402", "19295V"));
            utenti.Add(new UtentePiemonte("Utente403", "12759E"));
            utenti.Add(new UtentePiemonte("Utente404", "16704U", new DateTime(2012, 6, 30)));
            utenti.Add(new UtentePiemonte("Utente405", "16540T", new DateTime(2012, 6, 30)));
            utenti.Add(new UtentePiemonte("Utente406", "12482A"));
            utenti.Add(new UtentePiemonte("Utente407","19698H", new DateTime(2012,7,8)));
            utenti.Add(new UtentePiemonte("Utente408", "15265S"));
            utenti.Add(new UtentePiemonte("Utente409", "19262B", new DateTime(2012, 7, 23)));
            utenti.Add(new UtentePiemonte("Utente410", "16901J", new DateTime(2012, 8, 31)));
            utenti.Add(new UtentePiemonte("Utente411", "24398F", new DateTime(2012, 8, 31)));
            utenti.Add(new UtentePiemonte("Utente412", "19063X"));
            utenti.Add(new UtentePiemonte("Utente413", "60940L"));
            utenti.Add(new UtentePiemonte("Utente414", "12947K", new DateTime(2012, 09, 30)));
            utenti.Add(new UtentePiemonte("Utente415", "61194J", new DateTime(2012, 09, 30)));
            utenti.Add(new UtentePiemonte("Utente416", "11477K"));
            utenti.Add(new UtentePiemonte("Utente417", "40809J"));
            utenti.Add(new UtentePiemonte("Utente418", "14240C"));
            utenti.Add(new UtentePiemonte("Utente419", "16797R", new DateTime(2012, 12, 31)));
            // The last entry appended. Once this Add returns, construction is complete and the
            // list holds every entry above. Adding a line in the middle shifts the index of every
            // later entry, which matters only to code that reads by position.
            utenti.Add(new UtentePiemonte("Utente420", "15227L", new DateTime(2013, 12, 31)));
        }

        /// <summary>
        /// Get-only, but it hands out the List itself rather than a copy or a read-only view. A
        /// caller's Add, Remove or Clear therefore changes the roster for every other holder of
        /// this instance.
        /// </summary>
        public List<UtentePiemonte> Utenti
        {
            // Returns the field reference directly. Nothing is copied, so repeated reads are cheap
            // and always yield the same object.
            get { return utenti; }
        }
    }
}
