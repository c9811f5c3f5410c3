/*
 * Parses a wash-point authorization request written as two-digit ASCII decimal fields, applies it
 * to the configured wash point and returns a one-byte reply. The header holds id, level and a
 * parameter count; type 4 parameters carry a wash id and type 5 a dose with a six-digit volume.
 * Truncated input or an unknown id returns null. A generic helper joins arrays in order.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

namespace EmuPSS
{
    public partial class DomsServer
    {
        private byte[] AuthorizeWashPoint(byte[] bytes)
        {
            if (bytes.Length < 6) return null;
            // Each field is two ASCII digits, so "07" gives (48-48)*10+(55-48)=7.
            byte id = (byte)((bytes[0] - 48) * 10 + (bytes[1] - 48));
            byte level = (byte)((bytes[2] - 48) * 10 + (bytes[3] - 48));
            byte count = (byte)((bytes[4] - 48) * 10 + (bytes[5] - 48));
            byte[] washId = null;
            byte? dose = null;
            int volume = 0;
            int ptr = 6;
            for (int i = 0; i < count; i++)
            {
                if (bytes.Length - ptr < 2) return null;
                int type = (byte)((bytes[ptr] - 48) * 10 + (bytes[ptr + 1] - 48));
                ptr += 2;
                switch (type)
                {
                    case 4:
                        if (bytes.Length - ptr < 2) return null;
                        int str_len = (byte)((bytes[ptr++] - 48) * 10 + (bytes[ptr++] - 48));
                        // Each wash id byte takes two digits, so a length of 3 needs 6 more input
                        // bytes.
                        if (bytes.Length - ptr < str_len * 2) return null;
                        washId = new byte[str_len];
                        for (int j = 0; j < str_len; j++)
                        {
                            washId[j] = (byte)((bytes[ptr++] - 48) * 10 + (bytes[ptr++] - 48));
                        }
                        break;
                    case 5:
                        if (bytes.Length - ptr < 8) return null;
                        dose = (byte)((bytes[ptr++] - 48) * 10 + (bytes[ptr++] - 48));
                        // Six digits, most significant first: "001250" gives a volume of 1250.
                        volume = (bytes[ptr++] - 48) * 100000 +
                            (bytes[ptr++] - 48) * 10000 +
                            (bytes[ptr++] - 48) * 1000 +
                            (bytes[ptr++] - 48) * 100 +
                            (bytes[ptr++] - 48) * 10 +
                            (bytes[ptr++] - 48);
                        break;

                }
            }
            var wp = cfg.GetWp(id);
            if (wp == null) return null;
            if (washId != null) wp.UpdateWashId(washId);
            if (dose != null) wp.SetPayment(dose, volume);
            // A level of zero leaves the stored level unchanged.
            if (level > 0) wp.SetLevel(level);
            // A point already Calling moves straight to washing; any other state becomes
            // Authorized before UpdWashpoint is called.
            if (wp.MainState == MainState.Calling)
                wp.SetWashing();
            else
            {
                wp.MainState = MainState.Authorized;
                wp.UpdWashpoint();
            }
            return new byte[] { Dca(wp.Id) };
        }

        public static T[] ConcatArrays<T>(params T[][] list)
        {
            // Sizes the result once from all lengths, then copies each array at the running
            // offset, so {1,2} and {3} give {1,2,3}.
            var result = new T[list.Sum(a => a.Length)];
            int offset = 0;
            for (int x = 0; x < list.Length; x++)
            {
                list[x].CopyTo(result, offset);
                offset += list[x].Length;
            }
            return result;
        }
    }
}
