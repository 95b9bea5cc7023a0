/*
 * Manages license activation for removable USB drives that serve as master or slave dongles. Each
 * dongle keeps one file at the drive root holding its hardware serial and a table of KEYS
 * per-series Status entries. CreateMasterDongle and CreateSlaveDongle write that record as a
 * BinaryFormatter-serialized, Base64-encoded, DES-encrypted string, wrapped in one more
 * BinaryFormatter layer, and the Load methods undo these steps in reverse order.
 * DongleInfo.CheckDevice must run first: it scans removable drives, reads each drive's serial
 * through WMI, and files a drive as master or slave only when the stored serial equals the
 * hardware serial. Activation then pairs a master with a slave for one series index and rewrites
 * both files, while CheckSlaveStatus derives a KEY_LEN-character key for the slave with
 * Activation.GenerateKey.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization;

using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

using System.Linq;

namespace STATLibrary.Activation
{
    /// <summary>
    /// Outer container whose static fields are shared by every nested type; KEYS sizes both the
    /// seed table and every Status dictionary, so changing it changes the shape of records already
    /// written to drives.
    /// </summary>
    public class ClassActivation
    {
        /// <summary>
        /// Both file names are joined to a drive root. A drive normally carries only one of them,
        /// because creating either file deletes the other.
        /// </summary>
        public static string PATH_MASTER = "Activation.ini";
        public static string PATH_SLAVE = "ActivationKey.ini";

        /// <summary>
        /// KEYS is the number of series slots: GenerateKey returns this many keys, and every Master
        /// or Slave Status dictionary gets keys 0 to KEYS-1. KEY_LEN is the number of characters in
        /// each generated key.
        /// </summary>
        public static int KEYS = 100;
        public static int SEED_LEN = 100;
        public static int KEY_LEN = 20;

        //series
        public static int CHR = 0;
        public static int SOS = 1;
        public static int MCS = 2;

        /// <summary>
        /// Series indices are grouped by tens (0-2, 10-12, 20-21). Every value stays below KEYS, so
        /// each one selects an existing Status entry and one of the keys returned by GenerateKey.
        /// </summary>
        public static int SPHEROIDSTAT = 10;
        public static int SCRATCHSTAT = 11;
        public static int SCRATCHFUNCTION = 12;

        public static int BASICSTAT = 20;
        public static int EDIT = 21;

        //---------------------------------------
        //For Generate Activation Key
        //---------------------------------------
        public class Activation
        {
            /// <summary>
            /// Holds one alphabet per series index. Key j is spelled only with characters of
            /// SeedChars[j], and the length of that string is the modulus used in GenerateKey, so
            /// editing any entry changes every key issued for that index.
            /// </summary>
            public string[] SeedChars = null;

            /// <summary>
            /// Fills all KEYS entries in order. The entry count must equal KEYS, because
            /// GenerateKey reads SeedChars[j] for every j below KEYS and would otherwise hit a null
            /// or missing alphabet.
            /// </summary>
            public Activation()
            {
                SeedChars = new string[KEYS];

                int n = 0;
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_00";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_01";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_02";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_03";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_04";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_05";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_06";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_07";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_08";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_09";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_10";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_11";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_12";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_13";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_14";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_15";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_16";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_17";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_18";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_19";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_20";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_21";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_22";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_23";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_24";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_25";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_26";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_27";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_28";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_29";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_30";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_31";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_32";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_33";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_34";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_35";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_36";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_37";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_38";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_39";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_40";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_41";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_42";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_43";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_44";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_45";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_46";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_47";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_48";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_49";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_50";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_51";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_52";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_53";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_54";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_55";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_56";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_57";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_58";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_59";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_60";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_61";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_62";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_63";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_64";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_65";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_66";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_67";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_68";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_69";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_70";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_71";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_72";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_73";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_74";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_75";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_76";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_77";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_78";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_79";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_80";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_81";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_82";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_83";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_84";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_85";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_86";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_87";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_88";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_89";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_90";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_91";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_92";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_93";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_94";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_95";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_96";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_97";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_98";
                SeedChars[n++] = "SEED_CHARS_PLACEHOLDER_99";
            }

            /////////////////////////////////////////////////////////////////
            //
            // Generate Key
            //
            public string[] GenerateKey(string DongleID)
            {
                // Derives the keys deterministically, so the same DongleID always yields the same
                // KEYS keys. DongleID needs at least 3 characters for the seed terms below, and at
                // least 10 so the wrap-around index in the padding branch stays in range. Each
                // key[j] starts as null, and += builds the string from its first character onward.
                string[] key = new string[KEYS];

                int i = 0;
                double seed = 0;
                double k = 0;
                double seed1 = 0;
                double seed2 = 0;
                double seed3 = 0;

                double seed4 = 0;
                double seed5 = 0;
                double seed6 = 0;

                // The base seed is the sum of the character codes; for "ABC" it is 65+66+67 = 198.
                for (i = 0; i < DongleID.Length; i++)
                {
                    seed += (System.Convert.ToInt32(DongleID[i]));
                }

                // seed1 to seed3 mix the last three characters in rotated order. With the tail
                // "ABC" (65, 66, 67): seed1 = (65*66+67)*65 = 283205, seed2 = (66*67+65)*67 =
                // 300629, and seed3 = (67*65+66)*66 = 291786.
                seed1 = (System.Convert.ToInt32(DongleID[DongleID.Length - 3]) *
                    System.Convert.ToInt32(DongleID[DongleID.Length - 2]) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 1]));
                seed1 *= System.Convert.ToInt32(DongleID[DongleID.Length - 3]);

                seed2 = (System.Convert.ToInt32(DongleID[DongleID.Length - 2]) *
                    System.Convert.ToInt32(DongleID[DongleID.Length - 1]) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 3]));
                seed2 *= System.Convert.ToInt32(DongleID[DongleID.Length - 1]);

                seed3 = (System.Convert.ToInt32(DongleID[DongleID.Length - 1]) *
                    System.Convert.ToInt32(DongleID[DongleID.Length - 3]) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 2]));
                seed3 *= System.Convert.ToInt32(DongleID[DongleID.Length - 2]);

                // seed4 to seed6 raise the shifted seeds to fixed powers and multiply them, giving
                // very large doubles. Each then adds one of the last three character codes, so the
                // three terms differ even when seed1 to seed3 are close.
                seed4 = Math.Pow(seed1 + 9, 9) * Math.Pow(seed2 + 6, 6) * Math.Pow(seed3 + 3, 3) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 1]);
                seed5 = Math.Pow(seed2 + 8, 8) * Math.Pow(seed3 + 5, 5) * Math.Pow(seed1 + 2, 2) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 2]);
                seed6 = Math.Pow(seed3 + 7, 7) * Math.Pow(seed1 + 4, 4) * Math.Pow(seed2 + 1, 1) +
                    System.Convert.ToInt32(DongleID[DongleID.Length - 3]);

                // Math.Abs keeps the combined seed non-negative. The modulo below is taken in
                // double before the (int) cast, so for finite k the index falls between 0 and the
                // alphabet length minus 1.
                seed = Math.Abs(seed + (seed1 + seed2 + seed3 + seed4 + seed5 + seed6));

                // Every key restarts from the same seed and uses the same sequence of multipliers.
                // Only the alphabet SeedChars[j] differs, which is what makes the keys differ per
                // series index.
                for (int j = 0; j < KEYS; j++)
                {
                    k = seed;
                    // The first character comes from the seed itself. For example, if k were 1000
                    // and the alphabet had 26 characters, index 1000 % 26 = 12 would be taken.
                    key[j] += SeedChars[j][((int)(k % SeedChars[j].Length))];

                    // Characters 2 to KEY_LEN come from k multiplied by successive DongleID
                    // character codes, starting at index 1, so every key ends up exactly KEY_LEN
                    // characters long.
                    for (i = 1; i < KEY_LEN; i++)
                    {
                        // Past the end of DongleID, the index wraps back by its length: with a
                        // 12-character ID, i = 15 reads DongleID[3]. With fewer than 10
                        // characters, i - Length passes the end before i reaches 19, and the read
                        // throws IndexOutOfRangeException.
                        if (i < DongleID.Length)
                        {
                            k = k * System.Convert.ToInt32(DongleID[i]);
                        }
                        else
                        {
                            // pad with some other data...
                            k = k * System.Convert.ToInt32(DongleID[i - DongleID.Length]);
                        }
                        key[j] += SeedChars[j][((int)(k % SeedChars[j].Length))];
                    }
                }
                return key;
            }
        }

        /// <summary>
        /// Marked Serializable so BinaryFormatter can write it. Serial is the drive serial this
        /// file belongs to, and Status maps each series index to that series' activation record.
        /// </summary>
        [System.Serializable]
        public class Master
        {
            public string Serial = null;

            public Dictionary<int, Status> Status = null;

            public Master(string masterSerial)
            {
                Clear(masterSerial);
            }

            /// <summary>
            /// Resets the record for a serial by building a fresh dictionary with KEYS inactive
            /// entries, so every index from 0 to KEYS-1 exists afterward and lookups by series
            /// index find a key.
            /// </summary>
            public void Clear(string masterSerial)
            {
                Serial = masterSerial;

                Status = new Dictionary<int, Status>();
                for (int i = 0; i < KEYS; i++)
                    Status.Add(i, new Status());
            }
        }

        /// <summary>
        /// Same layout as Master. In a slave's Status, the Serial field holds the paired master's
        /// drive serial, while in a master's it holds the slave's.
        /// </summary>
        [System.Serializable]
        public class Slave
        {
            public string Serial = null;

            public Dictionary<int, Status> Status = null;

            public Slave(string slaveSerial)
            {
                Clear(slaveSerial);
            }

            public void Clear(string slaveSerial)
            {
                Serial = slaveSerial;

                Status = new Dictionary<int, Status>();
                for (int i = 0; i < KEYS; i++)
                    Status.Add(i, new Status());
            }
        }

        /// <summary>
        /// bActivaed tells whether the series is on. Serial is the partner drive serial set by
        /// DongleInfo.Activation, and it is null when the series is inactive.
        /// </summary>
        [System.Serializable]
        public class Status
        {
            public bool bActivaed = false;
            public string Serial = null;

            public Status()
            {
                bActivaed = false;
                Serial = null;
            }
        }

        //---------------------------------------
        //Create/Read Dongle For Master & Slave
        //---------------------------------------
        public static bool CreateMasterDongle(string letterName, string serialNumber)
        {
            // Builds a master record with every series inactive, so any status stored earlier on
            // the drive is discarded when the file is rewritten.
            Master master = new Master(serialNumber);
            return CreateMasterDongle(letterName, master);
        }

        public static bool CreateMasterDongle(string letterName, Master master)
        {
            // letterName is a drive root as returned by DriveInfo.Name; the method returns false
            // without writing anything when that directory does not exist.
            if (!Directory.Exists(letterName))
                return false;

            string path = Path.Combine(letterName, PATH_MASTER);

            //남아있는 이전 파일을 먼저 삭제
            if (File.Exists(path))
                File.Delete(path);

            // Also removes the slave file, so the drive cannot be read back in both roles by
            // CheckDevice.
            if (File.Exists(Path.Combine(letterName, PATH_SLAVE)))
                File.Delete(Path.Combine(letterName, PATH_SLAVE));

            // The encoding chain runs object, then BinaryFormatter bytes, then Base64, then DES
            // over the UTF-16 bytes of that text, then Base64 again. LoadMasterDongle undoes these
            // steps in the opposite order.
            string xmlPacket = SerializeObject.SerializeToString(master);
            xmlPacket = Crypt.DESEncrypt(xmlPacket);

            // FileMode.Create truncates any existing file. The outer BinaryFormatter stores only
            // the encrypted string, and exceptions from opening or writing propagate to the
            // caller.
            using (Stream stream = File.Open(path, FileMode.Create))
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bFormatter.Serialize(stream, xmlPacket);
                stream.Close();
            }

            return true;
        }

        /// <summary>
        /// Returns null when the directory or file is missing, or when the stored payload is null.
        /// Read, decrypt and deserialize errors are not caught here, so callers such as CheckDevice
        /// must handle them.
        /// </summary>
        public static Master LoadMasterDongle(string letterName)
        {
            Master master = null;
            if (!Directory.Exists(letterName))
                return master;

            string path = Path.Combine(letterName, PATH_MASTER);
            if (!File.Exists(path))
                return master;

            string xmlPacket = null;

            using (Stream stream = File.Open(path, FileMode.Open))
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                // The binder keeps its default assembly, which is this library. The outer payload
                // is a plain string from the core library, and the binder allows that type.
                bFormatter.Binder = new SerializeObject.AllowAllAssemblyVersionsDeserializationBinder();

                stream.Position = 0;

                xmlPacket = (string)bFormatter.Deserialize(stream);

                stream.Close();
            }

            if (xmlPacket != null)
            {
                // Decryption comes first because the output of DESDecrypt is the Base64 text that
                // DeSerializeFromString expects.
                xmlPacket = Crypt.DESDecrypt(xmlPacket);

                // DeSerializeFromString resolves types in Master's assembly, so Master, Status and
                // the Dictionary holding them can all bind.
                master = SerializeObject.DeSerializeFromString<Master>(xmlPacket);
            }

            return master;
        }

        public static bool CreateSlaveDongle(string letterName, string serialNumber)
        {
            // Builds a slave record with every series inactive, replacing any status already
            // stored on the drive.
            Slave slave = new Slave(serialNumber);
            return CreateSlaveDongle(letterName, slave);
        }

        /// <summary>
        /// Mirrors CreateMasterDongle: it writes the slave file with the same encoding chain and
        /// deletes any master file on the same drive.
        /// </summary>
        public static bool CreateSlaveDongle(string letterName, Slave slave)
        {
            if (!Directory.Exists(letterName))
                return false;

            string path = Path.Combine(letterName, PATH_SLAVE);

            //남아있는 이전 파일을 먼저 삭제
            if (File.Exists(path))
                File.Delete(path);

            if (File.Exists(Path.Combine(letterName, PATH_MASTER)))
                File.Delete(Path.Combine(letterName, PATH_MASTER));

            string xmlPacket = SerializeObject.SerializeToString(slave);
            xmlPacket = Crypt.DESEncrypt(xmlPacket);

            using (Stream stream = File.Open(path, FileMode.Create))
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bFormatter.Serialize(stream, xmlPacket);
                stream.Close();
            }

            return true;
        }

        public static Slave LoadSlaveDongle(string letterName)
        {
            // Mirrors LoadMasterDongle for the slave file: it returns null when the directory,
            // file or payload is missing, and it lets other errors propagate.
            Slave slave = null;
            if (!Directory.Exists(letterName))
                return slave;

            string path = Path.Combine(letterName, PATH_SLAVE);

            if (!File.Exists(path))
                return slave;

            string xmlPacket = null;

            using (Stream stream = File.Open(path, FileMode.Open))
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bFormatter.Binder = new SerializeObject.AllowAllAssemblyVersionsDeserializationBinder();
                
                stream.Position = 0;

                xmlPacket = (string)bFormatter.Deserialize(stream);

                stream.Close();
            }

            if (xmlPacket != null)
            {
                xmlPacket = Crypt.DESDecrypt(xmlPacket);

                slave = SerializeObject.DeSerializeFromString<Slave>(xmlPacket);
            }

            return slave;
        }


        //---------------------------------------
        //Dongle for Master & Slave
        //---------------------------------------
        public class Dongle
        {
            /// <summary>
            /// Holds a snapshot of one removable drive from CheckDevice. Name is the DriveInfo root
            /// name used as the dictionary key, SerialNumber is the hardware serial from WMI, and
            /// Master and Slave are set only when the matching flag is true.
            /// </summary>
            public string Name = null;
            public string VolumeName = null;
            public string SerialNumber = null;
            public bool bMaster = false;
            public bool bSlave = false;

            public Master Master = null;
            public Slave Slave = null;

            public Dongle()
            {
                Name = null;
                VolumeName = null;
                SerialNumber = null;
                bMaster = false;
                bSlave = false;
                Master = null;
                Slave = null;
            }
        }

        public class DongleInfo
        {
            /// <summary>
            /// DongleList holds every removable drive that was scanned without error. MasterList
            /// and SlaveList hold the same Dongle objects filtered by role, and all three are keyed
            /// by drive name.
            /// </summary>
            public Dictionary<string, Dongle> DongleList = null;
            public Dictionary<string, Dongle> MasterList = null;
            public Dictionary<string, Dongle> SlaveList = null;

            /// <summary>
            /// CheckDeviceComplete is invoked with false after a full or interrupted scan. When a
            /// caller sets m_bUSBChangeEvent, CheckDevice stops before the next drive; this class
            /// never resets the flag.
            /// </summary>
            public CHECK_DEVICE_COMPLETE CheckDeviceComplete = null;
            public bool m_bUSBChangeEvent = false;

            public DongleInfo()
            {
                DongleList = new Dictionary<string, Dongle>();
                MasterList = new Dictionary<string, Dongle>();
                SlaveList = new Dictionary<string, Dongle>();
            }

            public void CheckDevice()
            {
                // The lists are cleared first, so after an interrupted scan they hold only the
                // drives reached before the break.
                DongleList.Clear();
                MasterList.Clear();
                SlaveList.Clear();

                DriveInfo[] drives = DriveInfo.GetDrives();

                for (int i = 0; i < drives.Length; i++)
                {
                    // The flag is checked once per drive, so a change flagged mid-scan ends the
                    // loop at the next iteration.
                    if (m_bUSBChangeEvent == true)
                        break;

                    DriveInfo drive = drives[i];
                    // check if drive still exists...
                    DriveInfo[] driveInfos = DriveInfo.GetDrives();
                    // Drives are re-queried so that a drive removed since the first enumeration is
                    // skipped before its properties are read.
                    DriveInfo[] sameDrives = driveInfos.Where(x => x.Name == drive.Name).ToArray();
                    if (sameDrives.Length == 0)
                        continue;

                    // Only removable drives are considered, so fixed and network drives never
                    // become dongles.
                    if (drive.DriveType != DriveType.Removable)
                        continue;

                    // Any exception for a drive, such as a WMI error or an unreadable or
                    // undecryptable file, skips that drive without stopping the scan.
                    try
                    {
                        USBSerialNumber driveInfo = new USBSerialNumber();
                        // USB서버의 시리얼 번호를 구해온다.
                        string letter = drive.Name;
                        string volumeName = drive.VolumeLabel;
                        // drive.Name such as "E:\" loses its backslash and becomes "E:", the form
                        // the WMI lookup compares against.
                        string serialNumber = driveInfo.getSerialNumberFromDriveLetter(letter.Replace("\\", ""));

                        // Both files are tried. A drive counts as master or slave only when the
                        // serial stored in the file equals the drive's current hardware serial, so
                        // a file copied to another drive is ignored.
                        Master master = LoadMasterDongle(letter);
                        Slave slave = LoadSlaveDongle(letter);

                        bool bMaster = false, bSlave = false;

                        if (master != null && master.Serial.Equals(serialNumber))
                            bMaster = true;

                        if (slave != null && slave.Serial.Equals(serialNumber))
                            bSlave = true;

                        Dongle dongle = new Dongle() { 
                            Name = letter, VolumeName = volumeName, SerialNumber = serialNumber, 
                            bMaster = bMaster, bSlave = bSlave,
                            Master = bMaster ? master : null,
                            Slave = bSlave ? slave : null
                        };

                        // Drive names are unique within one scan, and the lists were cleared
                        // above, so Add does not meet a duplicate key.
                        DongleList.Add(letter, dongle);
                        if (dongle.bMaster)
                            MasterList.Add(letter, dongle);
                        if (dongle.bSlave)
                            SlaveList.Add(letter, dongle);
                    }
                    catch { }
                    
                }

                // The callback fires on the calling thread after the loop ends, whether the loop
                // finished or was broken off.
                if (CheckDeviceComplete != null)
                    CheckDeviceComplete(false);
            }

            public List<string> CheckAllMasterStatus(int nSeriesIndex, bool bActivated)
            {
                // Returns the drive names of masters whose flag for nSeriesIndex equals
                // bActivated, so passing false lists masters not yet activated for that series. It
                // reads the lists from the last CheckDevice run.
                List<string> list = new List<string>();
                if (MasterList.Count > 0)
                {
                    foreach (var key in MasterList.Keys)
                    {
                        string slaveSerial;
                        if (CheckMasterStatus(key, nSeriesIndex, out slaveSerial) == bActivated)
                            list.Add(key);
                    }
                }

                return list;
            }

            /////////////////////////////////////////////////////////////////
            //
            // Master and Slave Dongle 맵핑
            //
            public bool Activation(string masterName, string slaveName, int nSeriesIndex, bool bActivated)
            {
                // Both drives must have been classified by the last CheckDevice run. Otherwise
                // nothing is written and the method returns false.
                if (MasterList.ContainsKey(masterName) && SlaveList.ContainsKey(slaveName))
                {
                    Dongle master = MasterList[masterName];
                    Dongle slave = SlaveList[slaveName];
                    ClassActivation.Master m = master.Master;
                    ClassActivation.Slave s = slave.Slave;

                    // The Count check relies on Status holding keys 0 to KEYS-1, as Clear builds
                    // it. With KEYS = 100, index 99 passes and index 100 fails.
                    if (m.Status.Count > nSeriesIndex && s.Status.Count > nSeriesIndex)
                    {
                        m.Status[nSeriesIndex].bActivaed = bActivated;
                        s.Status[nSeriesIndex].bActivaed = bActivated;


                        // Each side records the other's hardware serial, and that serial is what
                        // CheckMasterStatus and CheckSlaveStatus later report.
                        if (bActivated)
                        {
                            m.Status[nSeriesIndex].Serial = slave.SerialNumber;
                            s.Status[nSeriesIndex].Serial = master.SerialNumber;
                        }
                        else
                        {
                            m.Status[nSeriesIndex].Serial = null;
                            s.Status[nSeriesIndex].Serial = null;
                        }

                        // Both files are rewritten in full, with the in-memory records already
                        // updated, and each Create call also deletes the opposite role's file on
                        // its drive.
                        CreateMasterDongle(masterName, m);
                        CreateSlaveDongle(slaveName, s);

                        return true;
                    }
                }
                
                return false;
            }

            public bool Activation(string masterName, int nSeriesIndex, bool bActivated)
            {
                // Activates or clears a series on a master alone, with no slave involved. An
                // active entry records no partner drive serial, and clearing it sets Serial back
                // to null.
                if (MasterList.ContainsKey(masterName))
                {
                    Dongle master = MasterList[masterName];
                    ClassActivation.Master m = master.Master;

                    if (m.Status.Count > nSeriesIndex)
                    {
                        m.Status[nSeriesIndex].bActivaed = bActivated;

                        if (bActivated)
                        {
                            m.Status[nSeriesIndex].Serial = "";
                        }
                        else
                        {
                            m.Status[nSeriesIndex].Serial = null;
                        }

                        // Only the master file is rewritten, and the call also removes any slave
                        // file on that drive.
                        CreateMasterDongle(masterName, m);

                        return true;
                    }
                }

                return false;
            }
            public bool CheckMasterStatus(string letter, int nSeriesIndex, out string slaveSerial)
            {
                // Returns false with slaveSerial null when the letter is not a known master or the
                // index is missing from Status. Otherwise it reports the stored flag and the
                // partner serial.
                bool bActivated = false;
                slaveSerial = null;

                if(MasterList.Count > 0 && MasterList.ContainsKey(letter)){
                    Dongle master = MasterList[letter];

                    if (master.Master.Status.Count > nSeriesIndex && master.Master.Status.ContainsKey(nSeriesIndex))
                    {
                        slaveSerial = master.Master.Status[nSeriesIndex].Serial;
                        bActivated = master.Master.Status[nSeriesIndex].bActivaed;
                    }
                }

                return bActivated;
            }


            /////////////////////////////////////////////////////////////////
            //
            // Master and Slave Status 확인
            //
            public List<string> CheckAllSlaveStatus(int nSeriesIndex, bool bActivated)
            {
                // Returns the drive names of slaves whose flag for nSeriesIndex equals bActivated.
                // Like the master variant, it depends on the last CheckDevice run, and it discards
                // the key and serial outputs.
                List<string> list = new List<string>();
                if (SlaveList.Count > 0)
                {
                    foreach (var key in SlaveList.Keys)
                    {
                        string activationKey, masterSerial;
                        if (CheckSlaveStatus(key, nSeriesIndex, out activationKey, out masterSerial) == bActivated)
                            list.Add(key);
                    }
                }

                return list;
            }

            public bool CheckSlaveStatus(string letter, int nSeriesIndex, out string activationKey, out string masterSerial)
            {
                // Returns false with both outputs null when the letter is not a known slave or the
                // index is absent. Otherwise it fills masterSerial from Status and computes the
                // activation key.
                bool bActivated = false;
                activationKey = null;
                masterSerial = null;

                if (SlaveList.Count > 0 && SlaveList.ContainsKey(letter))
                {
                    Dongle slave = SlaveList[letter];

                    if (slave.Slave.Status.Count > nSeriesIndex && slave.Slave.Status.ContainsKey(nSeriesIndex))
                    {
                        masterSerial = slave.Slave.Status[nSeriesIndex].Serial;
                        bActivated = slave.Slave.Status[nSeriesIndex].bActivaed;

                        // A fresh Activation is built on every call, and all KEYS keys are
                        // generated from the slave's hardware serial. Only the key for
                        // nSeriesIndex is returned, and it is produced whether or not the series
                        // is active.
                        Activation key = new Activation();
                        string[] keys = key.GenerateKey(slave.SerialNumber);

                        activationKey = keys[nSeriesIndex];
                    }
                }

                return bActivated;
            }

            /// <summary>
            /// Every call made in this code passes false for bSubControl.
            /// </summary>
            public delegate void CHECK_DEVICE_COMPLETE(bool bSubControl);

            /// <summary>
            /// Maps a drive letter to its USB hardware serial with two WMI queries: the first links
            /// the logical disk to a physical disk number, and the second links that physical disk
            /// to its PNP device ID.
            /// </summary>
            class USBSerialNumber
            {
                private string _serialNumber;
                private string _driveLetter;

                public string getSerialNumberFromDriveLetter(string driveLetter)
                {
                    // Upper-casing and adding a trailing colon give the "E:" form used by the
                    // logical disk DeviceID in Win32_LogicalDiskToPartition.
                    _driveLetter = driveLetter.ToUpper();
                    if (!_driveLetter.Contains(":"))
                    {
                        _driveLetter += ":";
                    }
                    matchDriveLetterWithSerial();
                    // Returns null when no USB disk matched, because _serialNumber is assigned
                    // only on a match; on a reused instance, the previous call's result would
                    // remain.
                    return _serialNumber;
                }

                private void matchDriveLetterWithSerial()
                {
                    string[] remarr = null;
                    string driveNumber = null;
                    string selectedDriveLetter;
                    ManagementObjectSearcher MOS = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");

                    foreach (ManagementObject mo in MOS.Get())
                    {
                        // Each association links a logical disk, whose Dependent ends in
                        // DeviceID="E:", to a partition, whose Antecedent ends in DeviceID="Disk
                        // #1, Partition #0". Remove(0, 6) drops the "Disk #" prefix, so "Disk #1"
                        // becomes "1".
                        remarr = null;
                        //getting physical driveletter of this logical drive
                        selectedDriveLetter = getValueInQuotes(mo["Dependent"].ToString());

                        //its value will be of form Disk #, Partition #. Splitting it.
                        remarr = getValueInQuotes(mo["Antecedent"].ToString()).Split(',');

                        //getttin drive no. and saving it
                        driveNumber = remarr[0].Remove(0, 6).Trim();

                        //searching the logical drive with the given USB drive letter
                        if (selectedDriveLetter == _driveLetter)
                        {
                            // The disk query runs inside the loop, but only for the partition
                            // whose logical disk matches the requested letter.
                            ManagementObjectSearcher disks = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

                            //searching is there any USB device whose partition no. matches with the given drive USB drive's partition no.
                            foreach (ManagementObject disk in disks.Get())
                            {
                                // Matches the physical drive path built from the disk number, for
                                // example \\.\PHYSICALDRIVE1, and requires a USB interface. The
                                // single & evaluates both sides, so both properties are read for
                                // every disk.
                                if (disk["Name"].ToString() == ("\\\\.\\PHYSICALDRIVE" + driveNumber) & disk["InterfaceType"].ToString() == "USB")
                                {
                                    // If several rows match, the last one wins.
                                    _serialNumber = parseSerialFromDeviceID(disk["PNPDeviceID"].ToString());
                                }
                            }
                        }
                    }
                }

                
                private string parseSerialFromDeviceID(string deviceId)
                {
                    // Takes the last backslash segment of the PNP device ID and cuts it at the
                    // first '&'. For example, USBSTOR\DISK&VEN_X&PROD_Y\ABC123&0 yields ABC123.
                    string[] splitDeviceId = deviceId.Split('\\');
                    string[] serialArray;
                    string serial;
                    int arrayLen = splitDeviceId.Length - 1;

                    serialArray = splitDeviceId[arrayLen].Split('&');
                    serial = serialArray[0];
                    return serial;
                }

                private string getValueInQuotes(string inValue)
                {
                    // Returns the text between the first two double quotes. With no quotes, first
                    // and end are both -1 and Substring throws, and CheckDevice's catch absorbs
                    // that exception.
                    string ret = "";
                    int first = 0;
                    int end = 0;

                    first = inValue.IndexOf("\"");
                    end = inValue.IndexOf("\"", first + 1);
                    ret = inValue.Substring(first + 1, end - first - 1);

                    return ret;
                }
            }
        }

        /// <summary>
        /// Turns objects into Base64 text and back with BinaryFormatter, and restricts which types
        /// may be read through a custom binder.
        /// </summary>
        public class SerializeObject
        {

            /// <summary>
            /// Serializes the given object into a Base64 string
            /// </summary>
            /// <param name="obj">object to serialize</param>
            public static string SerializeToString(object obj)
            {
                // A null object throws ArgumentNullException from BinarySerializeObject before any
                // encoding happens.
                byte[] buff = BinarySerializeObject(obj);

                return Convert.ToBase64String(buff);
            }

            public static T DeSerializeFromString<T>(string input)
            {
                // Invalid Base64 throws FormatException, and BinaryDeserializeObject rejects an
                // empty buffer with ArgumentException.
                byte[] buff = Convert.FromBase64String(input);

                return BinaryDeserializeObject<T>(buff);
            }

            public static Encoding _Encoding = Encoding.Unicode;

            public static T BinaryDeserializeObject<T>(byte[] serializedType)
            {
                if (serializedType == null)
                    throw new ArgumentNullException("serializedType");

                if (serializedType.Length.Equals(0))
                    throw new ArgumentException("serializedType");

                T response;
                using (MemoryStream ms = new MemoryStream(serializedType))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    // Types are looked up in the assembly of the requested type (the main program's
                    // PLATEPOINT for a List<PLATEPOINT>), not in this library.
                    bf.Binder = new AllowAllAssemblyVersionsDeserializationBinder { m_Assembly = (typeof(T).IsGenericType ? typeof(T).GetGenericArguments()[0] : typeof(T)).Assembly };
                    // The cast throws InvalidCastException when the stream's root object is not a
                    // T.
                    response = (T)bf.Deserialize(ms);
                }
                return response;
            }

            public static byte[] BinarySerializeObject(object objectToSerialize)
            {
                if (objectToSerialize == null)
                    throw new ArgumentNullException("objectToSerialize");

                byte[] response;

                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                    bFormatter.Serialize(ms, objectToSerialize);
                    // ToArray copies the bytes before the using block disposes the stream.
                    response = ms.ToArray();
                }

                return response;
            }

            /// <summary>
            /// very useful for deserialization operations across different versions of same assembly
            /// </summary>
            internal sealed class AllowAllAssemblyVersionsDeserializationBinder : System.Runtime.Serialization.SerializationBinder
            {
                /// <summary>
                /// The default is this library's assembly, which LoadMasterDongle and
                /// LoadSlaveDongle rely on; BinaryDeserializeObject replaces it with the requested
                /// type's assembly.
                /// </summary>
                internal Assembly m_Assembly = Assembly.GetExecutingAssembly();

                /// <summary>
                /// When overridden in a derived class, controls the binding of a serialized object to a type.
                /// </summary>
                /// <param name="assemblyName">Specifies the <see cref="T:System.Reflection.Assembly"/> name of the serialized object.</param>
                /// <param name="typeName">Specifies the <see cref="T:System.Type"/> name of the serialized object.</param>
                /// <returns>
                /// The type of the object the formatter creates a new instance of.
                /// </returns>
                public override Type BindToType(string assemblyName, string typeName)
                {
                    Type typeToDeserialize = null;

                    // Any assembly other than mscorlib is mapped to the requested type's assembly, whatever its version.
                    Assembly exeAssembly = m_Assembly;

                    // throwOnError false makes an unresolvable name come back as null, which the
                    // check below turns into a SerializationException.
                    typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName),
                        name => name.Name == "mscorlib" ? typeof(object).Assembly : exeAssembly, null, false);

                    if (typeToDeserialize == null || !IsAllowedType(typeToDeserialize, exeAssembly))
                        throw new SerializationException("Type is not allowed: " + typeName);

                    return typeToDeserialize;
                }

                /// <summary>
                /// Applies a recursive allow-list: an array is judged by its element type, and a
                /// generic type by every argument and then by itself. Dictionary&lt;int, Status&gt;
                /// passes because int is primitive, Status lives in exeAssembly, and Dictionary is
                /// a core-library type in System.Collections.Generic.
                /// </summary>
                private static bool IsAllowedType(Type type, Assembly exeAssembly)
                {
                    if (type.IsArray)
                        return IsAllowedType(type.GetElementType(), exeAssembly);

                    if (type.IsGenericType)
                    {
                        foreach (Type argument in type.GetGenericArguments())
                        {
                            if (!IsAllowedType(argument, exeAssembly))
                                return false;
                        }
                    }

                    if (type.Assembly == exeAssembly)
                        return true;

                    // Core-library types are limited to primitives, string, DateTime and the
                    // System.Collections.Generic namespace; any other type is refused.
                    return type.Assembly == typeof(object).Assembly
                        && (type.IsPrimitive || type == typeof(string) || type == typeof(DateTime) || type.Namespace == "System.Collections.Generic");
                }
            }
        }

        /// <summary>
        /// Static helpers: a DES round trip used by the dongle files, plus MD5 and RSA helpers that
        /// take and return Base64 text.
        /// </summary>
        public class Crypt
        {
            /// <summary>
            /// The key must be exactly 8 ASCII characters, or the DES methods throw. It serves as
            /// both key and IV, so changing it leaves existing dongle files unreadable by
            /// DESDecrypt.
            /// </summary>
            private const string desKey = "XXXXXXXX";
            public Crypt()
            {

            }
            public static string MD5HashCrypt(string val)
            {
                //MD5 암호화
                byte[] v_Input = Convert.FromBase64String(val);
                // val must be Base64: the decoded bytes are hashed, not the text, and the 16-byte
                // digest comes back as 24 Base64 characters.
                MD5 vMD5 = new MD5CryptoServiceProvider();
                byte[] v_Output = vMD5.ComputeHash(v_Input);
                return Convert.ToBase64String(v_Output);
            }

            public static string DESEncrypt(string inStr)
            {
                // DESEncrypt and DESDecrypt are inverses only when both use the same desKey and
                // the same text encodings inside.
                return DesEncrypt(inStr, desKey);
            }

            private static string DesEncrypt(string str, string key)
            {
                byte[] keyArray = ConvertStringToByteArrayA(key);
                // ASCII encoding maps one character to one byte, so this check requires an
                // 8-character key.
                if (!(keyArray.Length == 8))
                {
                    throw new Exception("Invalid key. Key length must be 8 byte.");
                }

                // The plaintext is encoded as UTF-16 with UnicodeEncoding, so DesDecrypt must
                // decode with the same encoding to recover the text.
                byte[] strArray = ConvertStringToByteArray(str);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = keyArray;
                provider.IV = keyArray;
                ICryptoTransform transform = provider.CreateEncryptor();
                MemoryStream stream = new MemoryStream();
                // FlushFinalBlock writes the padded last block; without it, the output would be
                // missing its final bytes.
                CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Write);
                stream2.Write(strArray, 0, strArray.Length);
                stream2.FlushFinalBlock();
                byte[] bytes = stream.ToArray();
                // The ciphertext is returned as Base64 so it can travel as a string through the
                // outer BinaryFormatter layer.
                return ConvertByteArrayToStringB(bytes);
            }

            public static string DESDecrypt(string inStr)
            {
                return DesDecrypt(inStr, desKey);
            }

            private static string DesDecrypt(string str, string key)
            {
                byte[] keyArray = ConvertStringToByteArrayA(key);
                if (!(keyArray.Length == 8))
                {
                    throw new Exception("Invalid key. Key length must be 8 byte.");
                }

                // The input must be Base64 ciphertext from DesEncrypt under the same key. A wrong
                // key or altered data normally fails at FlushFinalBlock with a
                // CryptographicException for bad padding.
                byte[] cipherStrBytes = ConvertStringToByteArrayB(str);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = keyArray;
                provider.IV = keyArray;
                ICryptoTransform transform = provider.CreateDecryptor();
                MemoryStream stream = new MemoryStream();
                CryptoStream stream2 = new CryptoStream(stream, transform, CryptoStreamMode.Write);
                stream2.Write(cipherStrBytes, 0, cipherStrBytes.Length);
                stream2.FlushFinalBlock();
                byte[] bytes = stream.ToArray();
                // The bytes are decoded back from UTF-16, which restores the Base64 text that
                // DesEncrypt received.
                return ConvertByteArrayToString(bytes);
            }

            private static byte[] ConvertStringToByteArray(string s)
            {
                return (new UnicodeEncoding()).GetBytes(s);
            }

            private static string ConvertByteArrayToString(byte[] b)
            {
                return (new UnicodeEncoding()).GetString(b, 0, b.Length);
            }

            private static byte[] ConvertStringToByteArrayA(string s)
            {
                return (new ASCIIEncoding()).GetBytes(s);
            }

            private static string ConvertByteArrayToStringA(byte[] b)
            {
                return (new ASCIIEncoding()).GetString(b, 0, b.Length);
            }

            private static byte[] ConvertStringToByteArrayB(string s)
            {
                return (Convert.FromBase64String(s));
            }

            private static string ConvertByteArrayToStringB(byte[] b)
            {
                return (Convert.ToBase64String(b));
            }

            public static string RSAEncrypt(string sValue, string sPubKey)
            {
                //public key base64 decoding
                byte[] RSAKeyBytes = Convert.FromBase64String(sPubKey);
                // sPubKey arrives as Base64 of the UTF-8 XML key text that FromXmlString reads.
                sPubKey = new System.Text.UTF8Encoding().GetString(RSAKeyBytes);
                System.Security.Cryptography.RSACryptoServiceProvider RSA = new System.Security.Cryptography.RSACryptoServiceProvider();
                RSA.FromXmlString(sPubKey);
                byte[] PlainText = new System.Text.UTF8Encoding().GetBytes(sValue);
                // false selects PKCS#1 v1.5 padding rather than OAEP. The UTF-8 bytes of the
                // plaintext must fit the key's limit for that padding, which is the modulus size
                // minus 11 bytes.
                byte[] CypherText = RSA.Encrypt(PlainText, false);
                //base64로 변환 후 리턴
                return Convert.ToBase64String(CypherText);
            }

            public static string RSADecrypt(string sValue, string sPrvKey)
            {
                //private key base64 decoding
                byte[] RSAKeyBytes = Convert.FromBase64String(sPrvKey);
                // The private key arrives in the same Base64-of-XML form and must include the
                // private parameters for Decrypt to work.
                sPrvKey = new System.Text.UTF8Encoding().GetString(RSAKeyBytes);
                System.Security.Cryptography.RSACryptoServiceProvider RSA = new System.Security.Cryptography.RSACryptoServiceProvider();
                RSA.FromXmlString(sPrvKey);
                //base64 decoding
                byte[] CypherText = Convert.FromBase64String(sValue);
                // The padding flag must match the one used in RSAEncrypt, and the recovered bytes
                // are read back as UTF-8.
                byte[] PlainText = RSA.Decrypt(CypherText, false);
                String sPlainText = new System.Text.UTF8Encoding().GetString(PlainText, 0, PlainText.Length);
                return sPlainText;

            }
        }

    }

}
