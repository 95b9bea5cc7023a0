/*
 * Keeps 20 key slots, each with an old and a new string, plus one activation flag per slot;
 * CheckKey sets a slot's flag when both strings are set and equal. The static integers name slot
 * indices.
 */
using System;

namespace JuLIStage
{
    public class ACTIVATIONKEY
    {
        public static int CHR = 0;
        public static int SOS = 1;
        public static int MCS = 2;
        public static int SPHEROIDSTAT = 10;
        public static int SCRATCHSTAT = 11;
        public static int SCRATCHFUNCTION = 9;

        public string[] OldKey;
        public string[] NewKey;
        public readonly int nKeys = 20;

        public bool[] bActivated;

        public ACTIVATIONKEY()
        {
            OldKey = new string[nKeys];
            NewKey = new string[nKeys];

            bActivated = new bool[nKeys];
        }

        public void CheckKey()
        {
            for (int i = 0; i < nKeys; i++)
            {
                // A slot where either string is null keeps its previous flag, which is false after
                // construction; the comparison is ordinal and case-sensitive.
                if ((NewKey[i] != null) && (OldKey[i] != null))
                {
                    bActivated[i] = NewKey[i].Equals(OldKey[i]);
                }
            }
        }
    }
}
