// Stand-in only: the picture the device's camera takes and its gallery holds when no folder of pictures is given:
// a blank (white) baseline JPEG of the given size, encoded here (one grey channel, every 8x8 block the same).
using System.Collections.Generic;

namespace Android.Graphics
{
    public static class BlankPicture
    {
        public static byte[] Jpeg(int width, int height)
        {
            var o = new List<byte> { 0xFF, 0xD8 };
            void Segment(int marker, params byte[] body) { o.Add(0xFF); o.Add((byte)marker); o.Add((byte)((body.Length + 2) >> 8)); o.Add((byte)(body.Length + 2)); o.AddRange(body); }
            var dqt = new byte[65];
            for (int i = 1; i < 65; i++) dqt[i] = 1;
            Segment(0xDB, dqt);
            Segment(0xC0, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 1, 1, 0x11, 0);
            // DC table: "0" = no change, "10" = a change of 10 bits; AC table: "0" = end of block
            Segment(0xC4, 0x00, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x00, 0x0A);
            Segment(0xC4, 0x10, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x00);
            Segment(0xDA, 1, 1, 0x00, 0, 63, 0);
            // white: the first block's DC is 8 x (255 - 128) = 1016, the others repeat it
            var bits = new List<bool>();
            void Put(int value, int count) { for (int i = count - 1; i >= 0; i--) bits.Add(((value >> i) & 1) == 1); }
            Put(0b10, 2); Put(1016, 10); Put(0, 1);
            int blocks = ((width + 7) / 8) * ((height + 7) / 8);
            for (int b = 1; b < blocks; b++) Put(0, 2);
            while (bits.Count % 8 != 0) bits.Add(true);
            for (int i = 0; i < bits.Count; i += 8)
            {
                int v = 0;
                for (int k = 0; k < 8; k++) v = (v << 1) | (bits[i + k] ? 1 : 0);
                o.Add((byte)v);
                if (v == 0xFF) o.Add(0);
            }
            o.Add(0xFF); o.Add(0xD9);
            return o.ToArray();
        }
    }
}
