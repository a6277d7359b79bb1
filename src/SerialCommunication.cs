/*
 * Talks to a device over a serial port with framed request/reply exchanges and turns its replies
 * into blood-pressure records, an eight-character serial string or a memory-clear result. Every
 * operation uses one shared SerialPort instance. Port settings are kept as strings and parsed each
 * time TryPort or OpenPort configures the port, and WriteData frames each payload with Combine and
 * BCC before sending it. Each device operation opens the port, sends a short setup command and
 * then a long setup block, sends its request and sleeps for a fixed time before reading whatever
 * is buffered. It then sends the one-byte closing command and closes the port. Status text goes to
 * an optional TextBox, and decoded records go into a list that the caller may share.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Classe di utilità mediante la quale è possibile comunicare con la periferica IR-Med.
    /// </summary>
    class SerialCommunication
    {
        /// <summary>
        /// Finestra di display.
        /// </summary>
        private TextBox _displayWindow;

        /// <summary>
        /// Baud rate della porta seriale.
        /// </summary>
        private String _baudRate = String.Empty;

        /// <summary>
        /// Parità della porta seriale.
        /// </summary>
        private String _parity = String.Empty;

        /// <summary>
        /// Stop bits della porta seriale.
        /// </summary>
        private String _stopBits = String.Empty;

        /// <summary>
        /// Data bits della porta seriale.
        /// </summary>
        private String _dataBits = String.Empty;

        /// <summary>
        /// Nome della porta seriale.
        /// </summary>
        private String _portName = String.Empty;

        /// <summary>
        /// Porta seriale.
        /// </summary>
        private SerialPort comPort = new SerialPort();

        /// <summary>
        /// Lista delle misurazioni sfigmomanometriche lette dalla periferica.
        /// </summary>
        public List<PAMeas> listPAMeas;

        /// <summary>
        /// Imposta e restituisce il Baud rate.
        /// </summary>
        public string BaudRate
        {
            // Kept as text such as "9600" and parsed with int.Parse only when TryPort or OpenPort
            // configures the port, so an invalid value shows up there as a false result rather
            // than here.
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }

        /// <summary>
        /// Imposta e restituisce la parità.
        /// </summary>
        public string Parity
        {
            // Must be a name of System.IO.Ports.Parity such as "None", because TryPort and
            // OpenPort convert it with Enum.Parse without ignoring case.
            get
            {
                return _parity;
            }
            set
            {
                _parity = value;
            }
        }

        /// <summary>
        /// Imposta e restituisce gli stop bits.
        /// </summary>
        public string StopBits
        {
            // Must be a name of System.IO.Ports.StopBits such as "One", converted with Enum.Parse
            // when the port is configured.
            get
            {
                return _stopBits;
            }
            set
            {
                _stopBits = value;
            }
        }

        /// <summary>
        /// Imposta e restituisce i data bits.
        /// </summary>
        public string DataBits
        {
            // Parsed with int.Parse when the port is configured, so it must hold a plain integer
            // such as "8".
            get
            {
                return _dataBits;
            }
            set
            {
                _dataBits = value;
            }
        }

        /// <summary>
        /// Imposta e restituisce il nome della porta seriale.
        /// </summary>
        public string PortName
        {
            // Setting this does not touch a port that is already open; the new name is used at the
            // next OpenPort. TryPort also overwrites the backing field, either with the probed
            // name or with an empty string.
            get
            {
                return _portName;
            }
            set
            {
                _portName = value;
            }
        }

        /// <summary>
        /// Imposta e restituisce la finestra di display.
        /// </summary>
        public TextBox DisplayWindow
        {
            // DisplayData reads the field on every call, so the TextBox can be swapped or set to
            // null at any time; null silences all messages.
            get
            {
                return _displayWindow;
            }
            set
            {
                _displayWindow = value;
            }
        }

        /// <summary>
        /// Restituisce la lista delle misurazioni sfigmomanometriche lette dalla periferica.
        /// </summary>
        public List<PAMeas> ListPAMeas
        {
            // Returns the same list instance that GetLastMeas and GetAllMeas clear and refill, so
            // a caller holding a reference sees those changes; only the constructor chooses the
            // instance.
            get
            {
                return listPAMeas;
            }
        }

        /// <summary>
        /// Costruttore 1.
        /// </summary>
        /// <param name="baud">Baud rate.</param>
        /// <param name="par">Parità.</param>
        /// <param name="sBits">Stop bits.</param>
        /// <param name="dBits">Data bits.</param>
        /// <param name="name">Nome della porta seriale.</param>
        /// <param name="rtb">Finestra di display.</param>
        /// <param name="list">Lista delle misurazioni sfigmomanometriche lette dalla periferica.</param>
        public SerialCommunication(String baud, String par, String sBits, String dBits, String name, TextBox rtb, List<PAMeas> list)
        {
            // The display is assigned before the port scan below so that FindComPort's
            // found/not-found message can reach it.
            _displayWindow = rtb;
            _baudRate = baud;
            _parity = par;
            _stopBits = sBits;
            _dataBits = dBits;
            // A given name is used without probing. Only an empty string starts the scan, and the
            // scan's result may itself be empty when no port answered. A null name is not equal to
            // String.Empty, so it is stored as it is.
            _portName = (name != String.Empty) ? name : FindComPort();
            // A list passed in is used as the same instance, so records read later appear in the
            // caller's list, and the next read clears what it held.
            if (list == null)
            {
                listPAMeas = new List<PAMeas>();
            }
            else
            {
                listPAMeas = list;
            }
            // Leaves the port closed whatever the scan did; every operation opens it again when it
            // needs it.
            ClosePort();
        }

        /// <summary>
        /// Costruttore 2.
        /// </summary>
        public SerialCommunication()
        {
            // Defaults of 9600 baud, no parity, one stop bit and 8 data bits; TryPort uses these
            // during the scan below.
            _baudRate = "9600";
            _parity = "None";
            _stopBits = "One";
            _dataBits = "8";
            // With no display, the scan's result message is dropped.
            _displayWindow = null;
            _portName = FindComPort();
            listPAMeas = new List<PAMeas>();
            ClosePort();
        }

        /// <summary>
        /// Mostra un messaggio sulla finestra di display.
        /// </summary>
        /// <param name="msg">Messaggio da mostrare.</param>
        /// <param name="color">Colore del messaggio.</param>
        public void DisplayData(String msg, Brush color)
        {
            // A null display means the message is discarded. Otherwise the TextBox properties are
            // set directly, so the call must run on the thread that owns that control.
            if (_displayWindow != null)
            {
                _displayWindow.Foreground = color;
                _displayWindow.Text = msg;
            }
        }

        /// <summary>
        /// Mediante il comando TryPort() trova la porta corretta alla quale è collegata la periferica IR-MED.
        /// </summary>
        /// <returns>Nome della porta. Se viene restituito String.Empty allora non è stata trovata alcuna periferica.</returns>
        public String FindComPort()
        {
            // Stays empty unless one probe succeeds.
            String prt = String.Empty;
            bool in_port = false;
            // Ports are probed in the order GetPortNames returns, and the scan stops at the first
            // one that answers. Each TryPort call also rewrites _portName, so after a scan with no
            // answer that field is empty.
            foreach (String port in SerialPort.GetPortNames())
            {
                in_port = TryPort(port);
                if (in_port == true)
                {
                    prt = port;
                    break;
                }
            }
            // The message matches the returned name: red for none found, green with the port name
            // otherwise.
            if (prt == String.Empty)
            {
                DisplayData("Nessuna Periferica IR-Med trovata", Brushes.Red);
            }
            else
            {
                DisplayData("Trovata Periferica IR-Med sulla porta " + prt, Brushes.Green);
            }
            return prt;
        }

        /// <summary>
        /// Verifica se la porta specificata è corretta ( se presente la periferica IR-Med).
        /// </summary>
        /// <param name="portName">Nome della porta da controllare.</param>
        /// <returns>True se la porta è corretta.</returns>
        public bool TryPort(String portName)
        {
            // Any failure lands in the catch block and counts as no device: a bad setting string,
            // a port that cannot be opened, a timeout, or a reply shorter than three bytes, which
            // makes data[1] or data[2] index past the end.
            try
            {
                // The shared port has to be closed before its name and framing can be changed.
                if (comPort.IsOpen)
                {
                    comPort.Close();
                }
                comPort.BaudRate = int.Parse(_baudRate);
                comPort.DataBits = int.Parse(_dataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), _stopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), _parity);
                comPort.PortName = portName;
                comPort.Open();
                // The timeouts are set after opening, 1 second each way; WriteData and ReceiveData
                // later raise them to 5 seconds.
                comPort.ReadTimeout = 1000;
                comPort.WriteTimeout = 1000;

                // The probe is written raw instead of through WriteData, so it carries no leader,
                // stx, etx or checksum.
                byte[] cmd = HexToByte("16 16 05");
                comPort.Write(cmd, 0, cmd.Length);

                // After a fixed 100 ms pause, only the bytes already buffered are read; a reply
                // arriving after that is not seen by the check below.
                System.Threading.Thread.Sleep(100);
                int i = comPort.BytesToRead;
                byte[] data = new byte[i];
                comPort.Read(data, 0, i);

                // The reply must start with 0x16, 0x16, 0x06, written here in decimal as 22, 22
                // and 6. Any bytes after the first three are ignored.
                if((int.Parse(data[0].ToString()) == 22) && (int.Parse(data[1].ToString()) == 22) && (int.Parse(data[2].ToString()) == 6))
                {
                    // Records the answering port and closes it so that OpenPort can later reopen
                    // it by name.
                    _portName = portName;
                    ClosePort();
                    return true;
                }
                else
                {
                    ClosePort();
                    _portName = String.Empty;
                    return false;
                }
            }
            catch (Exception)
            {
                // The port is closed and the name cleared just as for a wrong reply, so one failed
                // probe leaves no state for the next.
                ClosePort();
                _portName = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// Apre la comunicazione seriale.
        /// </summary>
        /// <returns>True se la comunicazione è stata stabilita.</returns>
        public bool OpenPort()
        {
            // The configuration is rebuilt from the string fields on every call, so changes made
            // through the properties take effect here.
            try
            {
                if (comPort.IsOpen)
                {
                    comPort.Close();
                }
                comPort.BaudRate = int.Parse(_baudRate);
                comPort.DataBits = int.Parse(_dataBits);
                comPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), _stopBits);
                comPort.Parity = (Parity)Enum.Parse(typeof(Parity), _parity);
                // _portName may be empty when no device was found; assigning or opening then
                // throws, and the catch block reports it.
                comPort.PortName = _portName;
                comPort.Open();
                return true;
            }
            catch (Exception)
            {
                // The message shows comPort.PortName, which still holds the previous name if the
                // assignment above was never reached.
                DisplayData("Connessione con Periferica IR-Med non riuscita sulla porta " + comPort.PortName, Brushes.Red);
                comPort.Close();
                return false;
            }
        }

        /// <summary>
        /// Chiude la comunicazione se aperta.
        /// </summary>
        /// <returns>True se la porta viene chiusa con successo.</returns>
        public bool ClosePort()
        {
            // Returns true when the port was already closed as well; only an exception from Close
            // gives false.
            try
            {
                if (comPort.IsOpen)
                {
                    comPort.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Calcola la checksum dell'array specificato.
        /// </summary>
        /// <param name="comByte">Array da analizzare.</param>
        /// <returns>La checksum dell'array specificato.</returns>
        public byte BCC(byte[] comByte)
        {
            // XOR of every byte, starting from 0. For {0x43, 0x02, 0x00, 0x01, 0x00} it gives 0x43
            // ^ 0x02 ^ 0x01 = 0x40. An empty array gives 0. Only the payload is covered, not the
            // leader, stx or etx bytes that Combine adds.
            byte checksum = 0;
            foreach (byte singleByte in comByte)
            {
                checksum = (byte)(checksum ^ singleByte);
            }
            return checksum;
        }

        /// <summary>
        /// Combina i segmenti dell'array di inviare.
        /// </summary>
        /// <param name="cmd">Array da inviare alla periferica.</param>
        /// <param name="checksum">Checksum dell'array.</param>
        /// <returns>L'array completato da inviare alla periferica.</returns>
        public byte[] Combine(byte[] cmd, byte checksum)
        {
            // The frame is the leader (2 bytes), stx (1), the payload, etx (1) and the checksum
            // (1), so it is cmd.Length + 5 bytes long.
            byte[] checkByte = new byte[1];
            checkByte[0] = checksum;

            byte[] leader = HexToByte("16 16");
            byte[] stx = HexToByte("02");
            byte[] etx = HexToByte("03");

            // For the 5-byte payload above with checksum 0x40 the frame is 16 16 02 43 02 00 01 00
            // 03 40, ten bytes.
            byte[] bufferTrans = new byte[cmd.Length + 5];
            // Each copy's offset is the sum of the lengths of the segments before it, so the
            // segments lie back to back with no gaps.
            Buffer.BlockCopy(leader, 0, bufferTrans, 0, leader.Length);
            Buffer.BlockCopy(stx, 0, bufferTrans, leader.Length, stx.Length);
            Buffer.BlockCopy(cmd, 0, bufferTrans, leader.Length + stx.Length, cmd.Length);
            Buffer.BlockCopy(etx, 0, bufferTrans, leader.Length + stx.Length + cmd.Length, etx.Length);
            Buffer.BlockCopy(checkByte, 0, bufferTrans, leader.Length + stx.Length + cmd.Length + etx.Length, checkByte.Length);

            return bufferTrans;
        }

        /// <summary>
        /// Scrive i dati completati sulla porta seriale.
        /// </summary>
        /// <param name="msg">Array da inviare alla periferica.</param>
        /// <returns>True se la scrittura avviene con successo.</returns>
        public bool WriteData(byte[] msg)
        {
            // Returns false on any failure; callers check it to choose between continuing the
            // exchange and reporting an error.
            Boolean success = true;
            try
            {
                // A closed port is opened with whatever settings it already has, without going
                // through OpenPort.
                if (false == (comPort.IsOpen))
                {
                    comPort.Open();
                }
                // Framing happens here, so callers pass only the payload and never a checksum.
                byte[] CMD = Combine(msg, BCC(msg));
                // The write timeout is raised to 5 seconds, replacing the 1 second that TryPort
                // set.
                comPort.WriteTimeout = 5000;
                comPort.Write(CMD, 0, CMD.Length);
            }
            catch (Exception)
            {
                // Any exception, including a write timeout, is reported only through the false
                // result; no message is shown.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Legge i dati inviati dalla periferica.
        /// </summary>
        /// <returns>Array contenente la risposta della periferica IR-Med.</returns>
        public byte[] ReceiveData()
        {
            // The port is opened outside the try block, so a failure to open propagates to the
            // caller; in the device operations the outer catch handles it.
            if (false == (comPort.IsOpen))
            {
                comPort.Open();
            }
            // Takes a snapshot of the bytes already buffered. Callers rely on their own sleep for
            // the reply to have arrived, and bytes that come later stay buffered for the next
            // call. With nothing buffered the result is a zero-length array.
            int len = comPort.BytesToRead;
            byte[] data = new byte[len];
            try
            {
                comPort.ReadTimeout = 5000;
                comPort.Read(data, 0, len);
                return data;
            }
            catch (Exception)
            {
                // On error a one-byte array holding 0 is returned. Callers test Length > 1, so
                // this is treated like an empty reply.
                byte[] arrByte = new byte[1];
                return arrByte;
            }
        }

        /// <summary>
        /// Converte un array di byte in una stringa di caratteri.
        /// </summary>
        /// <param name="comByte">Array da cstringare.</param>
        /// <returns>La stringa derivata dalla concatenazione degli elementi dell'array.</returns>
        private String ByteToHex(byte[] comByte)
        {
            // Three characters per byte: two zero-padded hex digits and a space, upper-cased at
            // the end. For example {0x16, 0x05} becomes "16 05 ", including the trailing space.
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            foreach (byte data in comByte)
            {
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            }
            return builder.ToString().ToUpper();
        }

        /// <summary>
        /// Converte una stringa di caratteri in un array di byte.
        /// </summary>
        /// <param name="msg">Stringa da arrayzzare.</param>
        /// <returns>L'array derivato dai caratteri nella stringa.</returns>
        private byte[] HexToByte(String msg)
        {
            // Spaces are removed first, so "16 16 05" becomes "161605" and yields {0x16, 0x16,
            // 0x05}. The text must contain an even number of hex digits; with an odd count the
            // last Substring runs past the end and throws.
            msg = msg.Replace(" ", "");
            byte[] comBuffer = new byte[msg.Length / 2];
            for (int i = 0; i < msg.Length; i += 2)
            {
                comBuffer[i / 2] = (byte)Convert.ToByte(msg.Substring(i, 2), 16);
            }
            return comBuffer;
        }

        /// <summary>
        /// Verifica se la misurazione passata come parametro è già stata letta.
        /// </summary>
        /// <param name="meas">Misurazione da verificare.</param>
        /// <returns>True se la misurazione è all'interno della lista.</returns>
        private bool Exists(PAMeas meas)
        {
            // Only the most recently added record is compared, on PAS, PAD, Pulse and DateMeas.
            // Meas and LastMeas are not part of the test, and an equal record further back in the
            // list is not found. An empty list always gives false.
            if (ListPAMeas.Count > 0)
            {
                PAMeas paMeas;
                paMeas = ListPAMeas.Last();
                if ((meas.PAS == paMeas.PAS) && (meas.PAD == paMeas.PAD) && (meas.Pulse == paMeas.Pulse) && (meas.DateMeas == paMeas.DateMeas))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Legge l'ultima misurazione sfigmomanometrica disponibile sulla periferica e la carica nella variabile PAMeas.
        /// La misurazione viene scaricata nella lista listPAMeas (questo infatti è un parametro opzionale). 
        /// La funzione restituisce True nel caso in cui la lettura delle misurazioni sia avvenuta con successo.
        /// </summary>
        /// <returns>True nel caso in cui la lettura delle misurazioni sia avvenuta con successo.</returns>
        public bool GetLastMeas(bool silent)
        {
            // The silent flag suppresses every DisplayData call made directly in this method,
            // though OpenPort's own failure message still appears. Otherwise it runs the same
            // exchange as GetAllMeas and keeps only the last record read.
            bool success = false;
            int notRead = 0;
            // These payloads are passed to WriteData as they are; WriteData adds the framing and
            // the checksum.
            byte[] discRead = { 0x42 };
            byte[] dataInitMeas = { 0x54, 0xa6, 0x00 };
            byte[] initMeas = { 0x41,   0x0a, 0x0d, 0x17, 0x0d, 0x16, 0x0d, 0x17, 0x0d, 0x16, 0x52, 0x17, 0x50, 0x2e, 0x80, 0x0c, 0x1f, 0x07, 0x5d, 0xca, 0xe0, 0x05, 0x5d, 0xcf, 0xe1, 0x11, 0x5f, 0x3e, 0x4f, 0x15, 0x1f, 0x22, 
                                   0x5f, 0x00, 0x1f, 0x94, 0x0c, 0xde, 0x52, 0x15, 0x00, 0xf1, 0xaf, 0x9d, 0x1f, 0x17, 0x1f, 0x0e, 0x3b, 0x43, 0x5f, 0x16, 0x1e, 0x7c, 0xef, 0x63, 0x1f, 0x07, 
                                   0x8c, 0x1c, 0x3f, 0x27, 0x5e, 0x2d, 0x1e, 0x12, 0x48, 0x3d, 0x4f, 0xd0, 0xe0, 0x12, 0x42, 0x17, 0x2b, 0x23, 0x4e, 0x2d, 0x1e, 0x06, 0x23, 0x05, 0x8c, 0x1c, 
                                   0x3f, 0x46, 0x5e, 0x16, 0x1e, 0x13, 0x56, 0x23, 0x53, 0xc1, 0x57, 0x14, 0x1f, 0x16, 0x53, 0x16, 0x47, 0x17, 0x46, 0x17, 0x46, 0x08, 0x43, 0x24, 0x4f, 0x20, 
                                   0x1d, 0x17, 0x5c, 0x26, 0x8e, 0x16, 0x1e, 0x13, 0x34, 0xc1, 0x8c, 0x17, 0x1f, 0x19, 0x3f, 0x10, 0x5e, 0x11, 0x47, 0x13, 0x56, 0x0c, 0x46, 0x97, 0x0d, 0xdf, 
                                   0x53, 0x14, 0x1f, 0x06, 0x4d, 0xee, 0x21, 0x21, 0x40, 0x0b, 0x1f, 0x11, 0x5e, 0x94, 0x0d, 0x2f, 0x4f, 0x13, 0x1e, 0x26, 0x5f, 0x38, 0x5e, 0x27, 0x5e, 0x24, 
                                   0x5e, 0x2e, 0x5e, 0xb2, 0x21 };
            // The request is reused for each record; only index 3 changes, carrying the record
            // number from 1 to 99.
            byte[] checkMeas = { 0x43, 0x02, 0x00, 0x00, 0x00 };

            try
            {
                // The result of OpenPort is not checked. If it failed, WriteData below tries to
                // open the port again, and a failure there leads to the InitFunc message.
                OpenPort();
                // The list is cleared before any exchange, so a call never returns records left
                // over from an earlier call.
                ListPAMeas.Clear();
                success = WriteData(dataInitMeas);
                if (success == true)
                {
                    System.Threading.Thread.Sleep(100);
                    // The replies to the two setup steps are read but not inspected; reading them
                    // empties the input buffer before the next step.
                    byte[] dataInAcq = ReceiveData();
                    System.Threading.Thread.Sleep(50);
                    success = WriteData(initMeas);
                    if (success == true) 
                    {
                        System.Threading.Thread.Sleep(250);
                        dataInAcq = ReceiveData();
                        System.Threading.Thread.Sleep(50); 
                        bool exit = false;
                        // Requests record numbers 1 to 99 in turn. The loop stops early on a
                        // repeated record (exit true) or on a reply of one byte or less (exit
                        // false). A failed write simply moves on to the next number. notRead is
                        // 100 only when all 99 numbers ran without a break.
                        for (notRead = 1; notRead <= 99; notRead++)
                        {
                            checkMeas[3] = Convert.ToByte(notRead);
                            success = WriteData(checkMeas);
                            if (success == true)
                            {
                                System.Threading.Thread.Sleep(250);
                                dataInAcq = ReceiveData();
                                // Length > 1 rejects both an empty buffer and the one-byte
                                // placeholder that ReceiveData returns on error.
                                if (dataInAcq.Length > 1)
                                {
                                    int j = 0;
                                    // Finds the first byte equal to 2 among all but the last byte.
                                    // If there is none, j stops at Length - 1, the reads below go
                                    // past the end, and the outer catch handles the exception.
                                    for (j = 0; j < (dataInAcq.Length - 1); j++)
                                    {
                                        if (int.Parse(dataInAcq[j].ToString()) == 2)
                                        {
                                            break;
                                        }
                                    }

                                    
                                    // Relative to the position s of that 2 byte, s+1 holds PAS
                                    // minus 45, s+2 PAD, s+3 Pulse, s+5 to s+8 the time stamp and
                                    // s+10 the record number. After the three increments j equals
                                    // s+3, so j+2 to j+5 and j+7 are counted from the Pulse byte.
                                    PAMeas paMeas = new PAMeas();
                                    // A byte of 75 gives PAS 120; since a byte ranges from 0 to
                                    // 255, PAS ranges from 45 to 300.
                                    paMeas.PAS = (double.Parse(dataInAcq[++j].ToString()) + 45);
                                    paMeas.PAD = double.Parse(dataInAcq[++j].ToString());
                                    paMeas.Pulse = double.Parse(dataInAcq[++j].ToString());
                                    paMeas.Meas = int.Parse(dataInAcq[j+7].ToString());
                                    DateTime start = new DateTime(1997, 1, 1, 0, 0, 0);
                                    // Each byte becomes hex text, and a single digit is padded
                                    // with 0 so that the four parts join into exactly eight
                                    // digits.
                                    String hex4 = Convert.ToString((Int64)dataInAcq[j + 5], 16); 
                                    if(hex4.Length == 1)
                                    {
                                        hex4 = "0" + hex4;
                                    }
                                    String hex3 = Convert.ToString((Int64)dataInAcq[j + 4], 16);
                                    if(hex3.Length == 1)
                                    {
                                        hex3 = "0" + hex3;
                                    }
                                    String hex2 = Convert.ToString((Int64)dataInAcq[j + 3], 16);
                                    if (hex2.Length == 1)
                                    {
                                        hex2 = "0" + hex2;
                                    }
                                    String hex1 = Convert.ToString((Int64)dataInAcq[j + 2], 16);
                                    if (hex1.Length == 1)
                                    {
                                        hex1 = "0" + hex1;
                                    }
                                    // The byte at j+5 comes first, so the value is a little-endian
                                    // 32-bit count of seconds. Bytes 10 0E 00 00 at j+2 to j+5
                                    // give "00000e10" = 3600, one hour after start.
                                    String hexString = hex4 + hex3 + hex2 + hex1;
                                    // Convert.ToInt32 with base 16 reads eight digits as two's
                                    // complement, so a top byte of 0x80 or more gives a negative
                                    // count and a date before start.
                                    int hexToInt = Convert.ToInt32(hexString, 16);
                                    paMeas.DateMeas = start.AddSeconds(hexToInt);
                                    paMeas.LastMeas = paMeas.Meas;
                                    // A new record is appended, and a repeat of the last one ends
                                    // the scan.
                                    if (Exists(paMeas) == false)
                                    {
                                        ListPAMeas.Add(paMeas);
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    else
                                    {
                                        // On a repeat the list is reduced to its last element; the
                                        // list is not empty here, because Exists returns true only
                                        // when it has entries.
                                        PAMeas paMeas2 = ListPAMeas.Last();
                                        ListPAMeas.Clear();
                                        ListPAMeas.Add(paMeas2);
                                        exit = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A short reply stops the loop with exit false, which leads to
                                    // the incomplete-read branch that empties the list.
                                    if (silent == false)
                                    {
                                        DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                                    }
                                    exit = false;
                                    break;
                                }
                            }
                        }
                        // Success covers two cases: a repeat was found, or all 99 record numbers
                        // were requested.
                        if (exit == true || notRead == 100)
                        { 
                            if(notRead == 100)
                            {
                                // The list is reduced to its last record here as well. If no
                                // record was ever added, Last throws and the catch block reports a
                                // communication error instead.
                                PAMeas paMeas2 = ListPAMeas.Last();
                                ListPAMeas.Clear();
                                ListPAMeas.Add(paMeas2);

                                // The closing command is sent on every exit path, followed by a
                                // 100 ms pause before the port is closed; whether that write
                                // succeeds is not checked.
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                if (silent == false)
                                {
                                    DisplayData("Lettura delle misurazioni riuscita.", Brushes.Green);
                                }
                                ClosePort();
                                return true;
                            }
                            else
                            {
                                // The list was already reduced when the repeat was found, so only
                                // the closing step remains.
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                if (silent == false)
                                {
                                    DisplayData("Lettura delle misurazioni riuscita.", Brushes.Green);
                                }
                                ClosePort();
                                return true;
                            }
                        }
                        else
                        {
                            // An incomplete read discards the partial results, so callers see
                            // either a complete outcome or an empty list.
                            ListPAMeas.Clear();
                            success = WriteData(discRead);
                            System.Threading.Thread.Sleep(100);
                            if (silent == false)
                            {
                                DisplayData("Lettura delle misurazioni incompleta. Si prega di riprovare.", Brushes.Red);
                            }
                            ClosePort();
                            return false;
                        }
                    }
                    else
                    {
                        // The long setup block could not be written; the closing command is still
                        // attempted.
                        if (silent == false)
                        {
                            DisplayData("Errore di comunicazione (SetFunc).", Brushes.Red);
                        }
                        success = WriteData(discRead);
                        System.Threading.Thread.Sleep(100);
                        ClosePort();
                        return false;
                    }
                }
                else
                {
                    // The first setup command could not be written, which includes the case where
                    // the port would not open.
                    if (silent == false)
                    {
                        DisplayData("Errore di comunicazione (InitFunc).", Brushes.Red);
                    }
                    success = WriteData(discRead);
                    System.Threading.Thread.Sleep(100);
                    ClosePort();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, including index errors from a malformed reply, and may
                // leave the list partly filled. WriteData reopens the port if needed to send the
                // closing command.
                if (silent == false)
                {
                    DisplayData("Errore di comunicazione: " + ex.Message, Brushes.Red);
                }
                success = WriteData(discRead);
                System.Threading.Thread.Sleep(100);
                ClosePort();
                return false;
            }
        }






        /// <summary>
        /// Legge le misurazioni sfigmomanometriche disponibili sulla periferica e le carica nella variabile PAMeas.
        /// Le misurazioni vengono scaricate nella lista listPAMeas (questo infatti è un parametro opzionale).
        /// La funzione restituisce True nel caso in cui la lettura delle misurazioni sia avvenuta con successo.
        /// </summary>
        /// <returns>True nel caso in cui la lettura delle misurazioni sia avvenuta con successo.</returns>
        public bool GetAllMeas()
        {
            // Runs the same exchange and decoding as GetLastMeas, but keeps every distinct record,
            // always writes its messages, and on success offers to clear the device memory.
            int notRead = 0;
            bool success = false;
            byte[] discRead = { 0x42 };
            byte[] dataInitMeas = { 0x54, 0xa6, 0x00 };
            byte[] initMeas = { 0x41,   0x0a, 0x0d, 0x17, 0x0d, 0x16, 0x0d, 0x17, 0x0d, 0x16, 0x52, 0x17, 0x50, 0x2e, 0x80, 0x0c, 0x1f, 0x07, 0x5d, 0xca, 0xe0, 0x05, 0x5d, 0xcf, 0xe1, 0x11, 0x5f, 0x3e, 0x4f, 0x15, 0x1f, 0x22, 
                                  0x5f, 0x00, 0x1f, 0x94, 0x0c, 0xde, 0x52, 0x15, 0x00, 0xf1, 0xaf, 0x9d, 0x1f, 0x17, 0x1f, 0x0e, 0x3b, 0x43, 0x5f, 0x16, 0x1e, 0x7c, 0xef, 0x63, 0x1f, 0x07, 
                                  0x8c, 0x1c, 0x3f, 0x27, 0x5e, 0x2d, 0x1e, 0x12, 0x48, 0x3d, 0x4f, 0xd0, 0xe0, 0x12, 0x42, 0x17, 0x2b, 0x23, 0x4e, 0x2d, 0x1e, 0x06, 0x23, 0x05, 0x8c, 0x1c, 
                                  0x3f, 0x46, 0x5e, 0x16, 0x1e, 0x13, 0x56, 0x23, 0x53, 0xc1, 0x57, 0x14, 0x1f, 0x16, 0x53, 0x16, 0x47, 0x17, 0x46, 0x17, 0x46, 0x08, 0x43, 0x24, 0x4f, 0x20, 
                                  0x1d, 0x17, 0x5c, 0x26, 0x8e, 0x16, 0x1e, 0x13, 0x34, 0xc1, 0x8c, 0x17, 0x1f, 0x19, 0x3f, 0x10, 0x5e, 0x11, 0x47, 0x13, 0x56, 0x0c, 0x46, 0x97, 0x0d, 0xdf, 
                                  0x53, 0x14, 0x1f, 0x06, 0x4d, 0xee, 0x21, 0x21, 0x40, 0x0b, 0x1f, 0x11, 0x5e, 0x94, 0x0d, 0x2f, 0x4f, 0x13, 0x1e, 0x26, 0x5f, 0x38, 0x5e, 0x27, 0x5e, 0x24, 
                                  0x5e, 0x2e, 0x5e, 0xb2, 0x21 };
            byte[] checkMeas = { 0x43, 0x02, 0x00, 0x00, 0x00 };

            try
            {
                OpenPort();
                // Cleared first, so a failed call returns no records left over from an earlier
                // call.
                ListPAMeas.Clear();
                success = WriteData(dataInitMeas);
                if (success == true)
                {
                    System.Threading.Thread.Sleep(100);
                    byte[] dataInAcq = ReceiveData();
                    System.Threading.Thread.Sleep(50);
                    success = WriteData(initMeas);
                    if (success == true)
                    {
                        System.Threading.Thread.Sleep(250);
                        dataInAcq = ReceiveData();
                        System.Threading.Thread.Sleep(50);
                        bool exit = false;
                        for (notRead = 1; notRead <= 99; notRead++)
                        {

                            // Only index 3 of the request changes, carrying the record number from
                            // 1 to 99.
                            checkMeas[3] = Convert.ToByte(notRead);
                            
                            success = WriteData(checkMeas);
                            if (success == true)
                            {
                                System.Threading.Thread.Sleep(250);
                                dataInAcq = ReceiveData();
                                if (dataInAcq.Length > 1)
                                {
                                    int j = 0;
                                    for (j = 0; j < (dataInAcq.Length - 1); j++)
                                    {
                                        if (int.Parse(dataInAcq[j].ToString()) == 2)
                                        {
                                            break;
                                        }
                                    }
                                    // Same byte layout as in GetLastMeas: PAS minus 45, PAD and
                                    // Pulse follow the 2 byte, the time stamp lies at j+2 to j+5
                                    // and the record number at j+7.
                                    PAMeas paMeas = new PAMeas();
                                    paMeas.PAS = (double.Parse(dataInAcq[++j].ToString()) + 45);
                                    paMeas.PAD = double.Parse(dataInAcq[++j].ToString());
                                    paMeas.Pulse = double.Parse(dataInAcq[++j].ToString());
                                    paMeas.Meas = int.Parse(dataInAcq[j + 7].ToString());
                                    DateTime start = new DateTime(1997, 1, 1, 0, 0, 0);
                                    String hex4 = Convert.ToString((Int64)dataInAcq[j + 5], 16);
                                    if (hex4.Length == 1)
                                    {
                                        hex4 = "0" + hex4;
                                    }
                                    String hex3 = Convert.ToString((Int64)dataInAcq[j + 4], 16);
                                    if (hex3.Length == 1)
                                    {
                                        hex3 = "0" + hex3;
                                    }
                                    String hex2 = Convert.ToString((Int64)dataInAcq[j + 3], 16);
                                    if (hex2.Length == 1)
                                    {
                                        hex2 = "0" + hex2;
                                    }
                                    String hex1 = Convert.ToString((Int64)dataInAcq[j + 2], 16);
                                    if (hex1.Length == 1)
                                    {
                                        hex1 = "0" + hex1;
                                    }
                                    // Same little-endian assembly, with j+5 as the most
                                    // significant byte.
                                    String hexString = hex4 + hex3 + hex2 + hex1;
                                    int hexToInt = Convert.ToInt32(hexString, 16);
                                    paMeas.DateMeas = start.AddSeconds(hexToInt);
                                    paMeas.LastMeas = paMeas.Meas;
                                    if (Exists(paMeas) == false)
                                    {
                                        ListPAMeas.Add(paMeas);
                                        System.Threading.Thread.Sleep(100);
                                    }
                                    else
                                    {
                                        // Unlike GetLastMeas, a repeat only stops the loop, and
                                        // the list keeps every record read so far.
                                        exit = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // There is no silent flag here; messages always go to the
                                    // display when one is set.
                                    DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                                    exit = false;
                                    break;
                                }
                            }
                        }
                        // True when a repeat was found or all 99 record numbers were requested; a
                        // short reply leads to the else branch.
                        if (exit == true || notRead == 100)
                        {
                            success = WriteData(discRead);
                            System.Threading.Thread.Sleep(100);
                            DisplayData("Lettura delle misurazioni riuscita.", Brushes.Green);
                            // The port is closed before the question box appears, and ClrMeas
                            // opens it again itself.
                            ClosePort();
                            // MessageBox.Show blocks until the user answers, so this method must
                            // run on a thread that can show UI.
                            MessageBoxResult result = MessageBox.Show("Vuoi cancellare tutte le misurazioni presenti sul dispositivo?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Question);
                            if (result == MessageBoxResult.Yes)
                            {
                                // The result of ClrMeas is ignored, and the method returns true
                                // either way.
                                ClrMeas();
                            }
                            return true;
                        }
                        else
                        {
                            // Partial results are discarded when the loop ended on a short reply.
                            ListPAMeas.Clear();
                            success = WriteData(discRead);
                            System.Threading.Thread.Sleep(100);
                            DisplayData("Lettura delle misurazioni incompleta. Si prega di riprovare.", Brushes.Red);
                            ClosePort();
                            return false;
                        }
                    }
                    else
                    {
                        DisplayData("Errore di comunicazione (SetFunc).", Brushes.Red);
                        success = WriteData(discRead);
                        System.Threading.Thread.Sleep(100);
                        ClosePort();
                        return false;
                    }
                }
                else
                {
                    DisplayData("Errore di comunicazione (InitFunc).", Brushes.Red);
                    success = WriteData(discRead);
                    System.Threading.Thread.Sleep(100);
                    ClosePort();
                    return false;
                }
            }
            catch (Exception ex)
            {
                DisplayData("Errore di comunicazione: " + ex.Message, Brushes.Red);
                success = WriteData(discRead);
                System.Threading.Thread.Sleep(100);
                ClosePort();
                return false;
            }
        }

        /// <summary>
        /// Cancella tutte le misurazioni dalla memoria del dispositivo IR-Med.
        /// </summary>
        /// <returns>True nel caso in cui l'operazione sia andata a buon fine.</returns>
        public bool ClrMeas()
        {
            // Uses the same three-step exchange with its own setup payloads and a single request;
            // the byte after the first 2 in the reply selects the message.
            bool success = false;
            byte[] discRead = { 0x42 };
            byte[] dataInitClr = { 0x54, 0x60, 0x00 };
            byte[] initClr = { 0x41, 0x0a, 0x0d, 0x17, 0x0d, 0x3f, 0x9c, 0x04, 0x5d, 0xcb, 0xe1, 0x04, 0x5c, 0xcd, 0xff, 0x4e, 0x5c, 0x21, 0x5f, 0x00, 0x1f, 0x95, 0x0d, 0xde, 0x52, 0x1f, 0x1e, 
                                   0xc1, 0x8c, 0x1c, 0x1f, 0x18, 0x3f, 0x60, 0x5c, 0x23, 0x5e, 0x59, 0x1e, 0x94, 0x12, 0xc1, 0x53, 0x1d, 0x1f, 0xdf, 0x8c, 0x1e, 0x1f, 0x19, 0x3e, 0x51, 0x5d, 0x3c, 
                                   0x5f, 0x72, 0x1f, 0x95, 0x0d, 0xdf, 0x53, 0x1f, 0x1e, 0xde, 0x8d, 0x1f, 0x00, 0x06, 0x3f, 0x63, 0x5c, 0x22, 0x5f, 0x88, 0x1f, 0x94, 0x0c, 0xde, 0x52, 0x00, 0x1f, 
                                   0x02, 0x5c, 0x12, 0x5e, 0x94, 0x0d, 0x3e, 0x4d, 0x24, 0x5f, 0x25, 0x41, 0x30, 0x5e, 0xcd, 0x20 };
            byte[] clrMeas = { 0x43, 0x10, 0x00, 0x11, 0x00 };
            try
            {
                // The result of OpenPort is not checked; WriteData opens the port if it is still
                // closed.
                OpenPort();
                success = WriteData(dataInitClr);
                if (success == true)
                {
                    System.Threading.Thread.Sleep(100);
                    byte[] dataInAcq = ReceiveData();
                    System.Threading.Thread.Sleep(50);
                    success = WriteData(initClr);
                    if (success == true)
                    {
                        System.Threading.Thread.Sleep(250);
                        dataInAcq = ReceiveData();
                        System.Threading.Thread.Sleep(50);
                        // The clear request is sent once; there is no retry.
                        success = WriteData(clrMeas);
                        if (success == true)
                        {
                            System.Threading.Thread.Sleep(250);
                            dataInAcq = ReceiveData();
                            // Length > 1 rejects both an empty buffer and ReceiveData's one-byte
                            // error placeholder.
                            if (dataInAcq.Length > 1)
                            {
                                int j;
                                // Same search for the first 2 byte as in the read methods; when
                                // none is found, the read after it goes past the end and the catch
                                // block handles it.
                                for (j = 0; j < (dataInAcq.Length - 1); j++)
                                {
                                    if (int.Parse(dataInAcq[j].ToString()) == 2)
                                    {
                                        break;
                                    }
                                }
                                // 0x00 and 0xff each have their own message, and any other value
                                // gives a failure message. The method returns true in all three
                                // cases, so its result tells only that a reply arrived.
                                int flag = int.Parse(dataInAcq[++j].ToString());
                                if (flag == 0x00)
                                {
                                    DisplayData("Misurazioni cancellate con successo.", Brushes.Green);
                                }
                                else
                                {
                                    if (flag == 0xff)
                                    {
                                        DisplayData("Non sono presenti misurazioni sul dispositivo.", Brushes.Black);
                                    }
                                    else
                                    {
                                        DisplayData("Non è stato possibile cancellare le misurazioni. Si prega di riprovare.", Brushes.Red);
                                    }
                                }
                                // The closing command and the close happen whatever the status
                                // byte was.
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                ClosePort();
                                return true;
                            }
                            else
                            {
                                // A short reply and a failed request write both report CallFunc.
                                DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                ClosePort();
                                return false;
                            }
                        }
                        else
                        {
                            DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                            success = WriteData(discRead);
                            System.Threading.Thread.Sleep(100);
                            ClosePort();
                            return false;
                        }
                    }
                    else
                    {
                        DisplayData("Errore di comunicazione (SetFunc).", Brushes.Red);
                        success = WriteData(discRead);
                        System.Threading.Thread.Sleep(100);
                        ClosePort();
                        return false;
                    }
                }
                else
                {
                    DisplayData("Errore di comunicazione (InitFunc).", Brushes.Red);
                    success = WriteData(discRead);
                    System.Threading.Thread.Sleep(100);
                    ClosePort();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including index errors from a malformed reply, end here; the closing
                // command is still attempted.
                DisplayData("Errore di comunicazione: " + ex.Message, Brushes.Red);
                success = WriteData(discRead);
                System.Threading.Thread.Sleep(100);
                ClosePort();
                return false;
            }
        }

        /// <summary>
        /// Legge il codice seriale del dispositivo IR-Med.
        /// </summary>
        /// <returns>Il codice seriale del dispositivo.</returns>
        public String GetSerial()
        {
            // result starts empty and is replaced only when the status byte is 0, so every failure
            // path returns an empty string and the display is the only place the cause is shown.
            bool success = false;
            String result = "";
            byte[] discRead = { 0x42 };
            byte[] dataInitSerial = { 0x54, 0x5a, 0x00 };
            byte[] initSerial = { 0x41, 0x0a, 0x0d, 0x17, 0x0d, 0x16, 0x0d, 0x06, 0x5d, 0xcb, 0xe1, 0x04, 0x5c, 0xcf, 0xff, 0xc2, 0x5c, 0xf3, 0x1c, 0x04, 0x5c, 0x24, 0x8f, 0x0f, 0x1e, 0x11, 0x2a, 0xc2, 
                                  0x8c, 0xf2, 0x1c, 0x15, 0x3f, 0x20, 0x5f, 0xf1, 0x1d, 0x11, 0x44, 0x13, 0x4a, 0x3c, 0x4f, 0xf8, 0x1f, 0x95, 0x0d, 0xdc, 0x53, 0xf1, 0x1d, 0x05, 0x4d, 0xef, 0x20, 0x22, 
                                  0x5f, 0x0e, 0x1f, 0x22, 0x5f, 0xf1, 0x1d, 0x97, 0x0c, 0x27, 0x41, 0x3b, 0x5e, 0x27, 0x5e, 0x2e, 0x5e, 0x1e, 0x1f, 0x1f, 0x1e, 0x1f, 0x1e, 0x00, 0x1f, 0x1c, 0x1f, 0x1e, 
                                  0x1f, 0x1e, 0x1f, 0x1f, 0x1e, 0xcc, 0x21 };
            byte[] serial = { 0x43, 0x12, 0x00, 0x13, 0x00 };

            try
            {
                // The result of OpenPort is not checked; WriteData opens the port if it is still
                // closed.
                OpenPort();
                success = WriteData(dataInitSerial);
                if (success == true)
                {
                    System.Threading.Thread.Sleep(100);
                    byte[] dataInAcq = ReceiveData();
                    System.Threading.Thread.Sleep(50);
                    success = WriteData(initSerial);
                    if (success == true)
                    {
                        System.Threading.Thread.Sleep(250);
                        dataInAcq = ReceiveData();
                        System.Threading.Thread.Sleep(50);
                        success = WriteData(serial);
                        if (success == true)
                        {
                            System.Threading.Thread.Sleep(250);
                            dataInAcq = ReceiveData();
                            if (dataInAcq.Length > 1)
                            {
                                int j;
                                for (j = 0; j < (dataInAcq.Length - 1); j++)
                                {
                                    if (int.Parse(dataInAcq[j].ToString()) == 2)
                                    {
                                        break;
                                    }
                                }
                                // The byte after the first 2 is a status; only 0 leads on to
                                // reading the eight serial bytes that follow it.
                                if (int.Parse(dataInAcq[++j].ToString()) == 0x00)
                                {
                                    char[] answer = new char[8];
                                    // Each of the next eight bytes is cast directly to a char, so
                                    // the result is exactly eight characters. A reply too short to
                                    // hold them throws, and the catch block returns an empty
                                    // string.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        answer[i] = (char)int.Parse(dataInAcq[++j].ToString());
                                    }
                                    result = new String(answer);
                                }
                                else
                                {
                                    DisplayData("Lettura del codice seriale non riuscita.", Brushes.Red);
                                }
                                // Reached both with and without a serial; on a non-zero status
                                // result stays empty.
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                ClosePort();
                                return result;
                            }
                            else
                            {
                                // A reply of one byte or less, which includes ReceiveData's error
                                // placeholder, ends with an empty string.
                                DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                                success = WriteData(discRead);
                                System.Threading.Thread.Sleep(100);
                                ClosePort();
                                return "";
                            }
                        }
                        else
                        {
                            DisplayData("Errore di comunicazione (CallFunc).", Brushes.Red);
                            success = WriteData(discRead);
                            System.Threading.Thread.Sleep(100);
                            ClosePort();
                            return "";
                        }
                    }
                    else
                    {
                        DisplayData("Errore di comunicazione (SetFunc).", Brushes.Red);
                        success = WriteData(discRead);
                        System.Threading.Thread.Sleep(100);
                        ClosePort();
                        return "";
                    }
                }
                else
                {
                    DisplayData("Errore di comunicazione (InitFunc).", Brushes.Red);
                    success = WriteData(discRead);
                    System.Threading.Thread.Sleep(100);
                    ClosePort();
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown with its message, the closing command is attempted, and
                // an empty string is returned.
                DisplayData("Errore di comunicazione: " + ex.Message, Brushes.Red);
                success = WriteData(discRead);
                System.Threading.Thread.Sleep(100);
                ClosePort();
                return "";
            }
        }
    }
}
