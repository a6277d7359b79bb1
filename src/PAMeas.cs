using System;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Una misurazione sfigmomanometrica letta dalla periferica IR-Med (SerialCommunication) o dallo
    /// storico (StabilOGraph): data, pressione sistolica e diastolica, frequenza e numero progressivo.
    /// </summary>
    public class PAMeas
    {
        DateTime dateMeas;
        double pas;
        double pad;
        double pulse;
        int meas;
        int lastMeas;

        public DateTime DateMeas
        {
            get { return dateMeas; }
            set { dateMeas = value; }
        }

        public double PAS
        {
            get { return pas; }
            set { pas = value; }
        }

        public double PAD
        {
            get { return pad; }
            set { pad = value; }
        }

        public double Pulse
        {
            get { return pulse; }
            set { pulse = value; }
        }

        /// <summary>
        /// Numero progressivo della misurazione sulla periferica.
        /// </summary>
        public int Meas
        {
            get { return meas; }
            set { meas = value; }
        }

        public int LastMeas
        {
            get { return lastMeas; }
            set { lastMeas = value; }
        }

        public string MeasString
        {
            get { return Convert.ToString(meas); }
        }

        public string PASString
        {
            get { return Convert.ToString(pas); }
        }

        public string PADString
        {
            get { return Convert.ToString(pad); }
        }

        public string PulseString
        {
            get { return Convert.ToString(pulse); }
        }
    }
}
