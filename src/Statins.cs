/*
 * Holds a fixed, ordered catalogue of statin and statin-ezetimibe regimens, each paired with a
 * numeric efficacy value. Each Statins instance builds its own list in the constructor and exposes
 * it through Elenco, while Statin is a read-only name and value pair.
 */
using System.Collections.Generic;

namespace Quick_Diabete_2
{
    class Statins
    {
        /// <summary>
        /// Elenco returns this same list rather than a copy, so adding or removing entries through
        /// it changes the catalogue for every later reader of that instance.
        /// </summary>
        List<Statin> elenco;

        public Statins()
        {
            elenco = new List<Statin>();
            elenco.Add(new Statin("Lovastatina 20mg", 29.0));
            elenco.Add(new Statin("Lovastatina 40mg", 37.0));
            elenco.Add(new Statin("Pravastatina 20mg", 24.0));
            elenco.Add(new Statin("Pravastatina 40mg", 29.0));
            elenco.Add(new Statin("Fluvastatina 80mg", 33.0));
            elenco.Add(new Statin("Simvastatina 20mg", 32.0));
            elenco.Add(new Statin("Simvastatina 40mg", 37.0));
            elenco.Add(new Statin("Atorvastatina 10mg", 37.0));
            elenco.Add(new Statin("Atorvastatina 20mg", 43.0));
            elenco.Add(new Statin("Atorvastatina 40mg", 49.0));
            elenco.Add(new Statin("Atorvastatina 80mg", 55.0));
            elenco.Add(new Statin("Rosuvastatina 5mg", 38.0));
            elenco.Add(new Statin("Rosuvastatina 10mg", 43.0));
            elenco.Add(new Statin("Rosuvastatina 20mg", 48.0));
            elenco.Add(new Statin("Rosuvastatina 40mg", 53.0));
            elenco.Add(new Statin("Simvastatina 10 Ezetimibe 10", 46.0));
            elenco.Add(new Statin("Simvastatina 20 Ezetimibe 10", 50.0));
            elenco.Add(new Statin("Simvastatina 40 Ezetimibe 10", 56.0));
        }

        public List<Statin> Elenco
        {
            get { return elenco; }
        }
    }

    class Statin
    {
        string name;
        double efficacy;

        /// <summary>
        /// Name and efficacy are set only here and have no setters, so an entry cannot change after
        /// construction.
        /// </summary>
        public Statin(string n, double e)
        {
            name = n;
            efficacy = e;
        }

        public string Name
        {
            get { return name; }
        }

        public double Efficacy
        {
            get { return efficacy; }
        }
    }
}
