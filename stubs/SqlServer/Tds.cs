// Stand-in for SQL Server: the TDS wire format (packets, tokens, type encodings) that
// System.Data.SqlClient speaks; the answers come from PostgreSQL (see Session.cs).
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    public static class Tds
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransMgr = 14, Login7 = 16, PreLogin = 18;
        public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, MoneyN = 0x6E, DateTimN = 0x6F,
            Guid = 0x24, DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, NVarChar = 0xE7, NChar = 0xEF,
            BigVarChar = 0xA7, BigChar = 0xAF, BigVarBinary = 0xA5, BigBinary = 0xAD, NText = 0x63, Text = 0x23, Image = 0x22, Xml = 0xF1;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);
    }

    /// <summary>A column of a result set or an RPC parameter: its TDS type and, for decimals, its scale.</summary>
    public class TdsType
    {
        public byte Type; public int Length; public byte Precision = 38, Scale;
        public static TdsType For(Type t, int scale = -1)
        {
            if (t == typeof(bool)) return new TdsType { Type = Tds.BitN, Length = 1 };
            if (t == typeof(byte)) return new TdsType { Type = Tds.IntN, Length = 1 };
            if (t == typeof(short)) return new TdsType { Type = Tds.IntN, Length = 2 };
            if (t == typeof(int)) return new TdsType { Type = Tds.IntN, Length = 4 };
            if (t == typeof(long)) return new TdsType { Type = Tds.IntN, Length = 8 };
            if (t == typeof(float)) return new TdsType { Type = Tds.FltN, Length = 4 };
            if (t == typeof(double)) return new TdsType { Type = Tds.FltN, Length = 8 };
            if (t == typeof(decimal)) return new TdsType { Type = Tds.DecimalN, Length = 17, Scale = (byte)(scale >= 0 && scale <= 38 ? scale : 10) };
            if (t == typeof(DateTime)) return new TdsType { Type = Tds.DateTime2N, Scale = 7 };
            if (t == typeof(DateTimeOffset)) return new TdsType { Type = Tds.DateTimeOffsetN, Scale = 7 };
            if (t == typeof(TimeSpan)) return new TdsType { Type = Tds.TimeN, Scale = 7 };
            if (t == typeof(System.Guid)) return new TdsType { Type = Tds.Guid, Length = 16 };
            if (t == typeof(byte[])) return new TdsType { Type = Tds.BigVarBinary, Length = 0xFFFF };
            return new TdsType { Type = Tds.NVarChar, Length = 0xFFFF };
        }
    }

    /// <summary>Builds the token stream of one reply and sends it in packets.</summary>
    public class TdsWriter
    {
        readonly MemoryStream buf = new MemoryStream();
        readonly BinaryWriter w;
        public TdsWriter() { w = new BinaryWriter(buf, Encoding.Unicode); }
        public BinaryWriter W => w;

        public void BVarChar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3); w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            w.Write(type); w.Write((byte)newValue.Length); w.Write(newValue); w.Write((byte)oldValue.Length); w.Write(oldValue);
        }
        public void EnvChange(byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
            w.Write((byte)0xE3); w.Write((ushort)(3 + n.Length + o.Length));
            w.Write(type); w.Write((byte)newValue.Length); w.Write(n); w.Write((byte)oldValue.Length); w.Write(o);
        }

        public void LoginAck()
        {
            const string prog = "Microsoft SQL Server";
            w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar(prog); w.Write(new byte[] { 13, 0, 0x10, 0 });
        }

        public void Message(bool error, int number, byte cls, string text, string proc = "", int line = 1)
        {
            w.Write(error ? (byte)0xAA : (byte)0xAB);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + 2 * "SqlServerStandIn".Length + 1 + proc.Length * 2 + 4));
            w.Write(number); w.Write((byte)1); w.Write(cls); UsVarChar(text); BVarChar("SqlServerStandIn"); BVarChar(proc); w.Write(line);
        }

        public const ushort More = 1, Error = 2, Count = 0x10, Attn = 0x20;
        public void Done(ushort status, long rows, byte token = 0xFD, ushort curCmd = 0xC1)
        {
            w.Write(token); w.Write(status); w.Write(curCmd); w.Write(rows);
        }

        public void TypeInfo(TdsType t)
        {
            w.Write(t.Type);
            switch (t.Type)
            {
                case Tds.IntN: case Tds.BitN: case Tds.FltN: case Tds.Guid: case Tds.DateTimN: case Tds.MoneyN: w.Write((byte)t.Length); break;
                case Tds.DecimalN: case Tds.NumericN: w.Write((byte)17); w.Write(t.Precision); w.Write(t.Scale); break;
                case Tds.DateN: break;
                case Tds.TimeN: case Tds.DateTime2N: case Tds.DateTimeOffsetN: w.Write(t.Scale); break;
                case Tds.BigVarBinary: case Tds.BigBinary: w.Write((ushort)t.Length); break;
                default: w.Write((ushort)t.Length); w.Write(Tds.Collation); break;
            }
        }

        public void ColMetadata(IList<KeyValuePair<string, TdsType>> cols)
        {
            w.Write((byte)0x81); w.Write((ushort)cols.Count);
            foreach (var c in cols) { w.Write(0); w.Write((ushort)0x0009); TypeInfo(c.Value); BVarChar(c.Key); }
        }

        public void Row(IList<KeyValuePair<string, TdsType>> cols, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].Value, values[i]);
        }

        public void ReturnValue(ushort ordinal, string name, TdsType t, object value)
        {
            w.Write((byte)0xAC); w.Write(ordinal); BVarChar(name); w.Write((byte)1); w.Write(0); w.Write((ushort)0x0009);
            TypeInfo(t); Value(t, value);
        }

        public void ReturnStatus(int status) { w.Write((byte)0x79); w.Write(status); }

        static void Bytes(BinaryWriter w, long v, int n) { for (int i = 0; i < n; i++) w.Write((byte)(v >> (8 * i))); }

        public void Value(TdsType t, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (t.Type)
            {
                case Tds.IntN:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)t.Length); Bytes(w, Convert.ToInt64(v), t.Length); return;
                case Tds.BitN:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)1); w.Write(Convert.ToBoolean(v) ? (byte)1 : (byte)0); return;
                case Tds.FltN:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)t.Length); if (t.Length == 4) w.Write(Convert.ToSingle(v)); else w.Write(Convert.ToDouble(v)); return;
                case Tds.DecimalN: case Tds.NumericN:
                    {
                        if (isNull) { w.Write((byte)0); return; }
                        var d = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Math.Round(Convert.ToDecimal(v), t.Scale)), t.Precision, t.Scale);
                        w.Write((byte)17); w.Write(d.IsPositive ? (byte)1 : (byte)0);
                        foreach (int part in d.Data) w.Write(part);
                        return;
                    }
                case Tds.Guid:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)16); w.Write((v is System.Guid g ? g : new System.Guid(v.ToString())).ToByteArray()); return;
                case Tds.DateN:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)3); Bytes(w, ((DateTime)v).Date.Ticks / TimeSpan.TicksPerDay, 3); return;
                case Tds.TimeN:
                    if (isNull) { w.Write((byte)0); return; }
                    w.Write((byte)5); Bytes(w, ((TimeSpan)v).Ticks % TimeSpan.TicksPerDay, 5); return;
                case Tds.DateTime2N:
                    {
                        if (isNull) { w.Write((byte)0); return; }
                        var dt = (DateTime)v;
                        w.Write((byte)8); Bytes(w, dt.TimeOfDay.Ticks, 5); Bytes(w, dt.Date.Ticks / TimeSpan.TicksPerDay, 3); return;
                    }
                case Tds.DateTimN:
                    {
                        if (isNull) { w.Write((byte)0); return; }
                        var dt = (DateTime)v;
                        w.Write((byte)8); w.Write((int)(dt.Date - Tds.Epoch1900).TotalDays); w.Write((uint)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond)); return;
                    }
                case Tds.DateTimeOffsetN:
                    {
                        if (isNull) { w.Write((byte)0); return; }
                        var o = v is DateTimeOffset x ? x : new DateTimeOffset((DateTime)v);
                        var u = o.UtcDateTime;
                        w.Write((byte)10); Bytes(w, u.TimeOfDay.Ticks, 5); Bytes(w, u.Date.Ticks / TimeSpan.TicksPerDay, 3); w.Write((short)o.Offset.TotalMinutes); return;
                    }
                case Tds.BigVarBinary: case Tds.BigBinary:
                    Plp(isNull ? null : (byte[])v, t.Length); return;
                default:
                    Plp(isNull ? null : Encoding.Unicode.GetBytes(v is DateTime dtv ? dtv.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)), t.Length); return;
            }
        }

        void Plp(byte[] data, int maxLength)
        {
            if (maxLength != 0xFFFF) { if (data == null) w.Write((ushort)0xFFFF); else { w.Write((ushort)data.Length); w.Write(data); } return; }
            if (data == null) { w.Write(ulong.MaxValue); return; }
            w.Write((ulong)data.Length);
            if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
            w.Write(0);
        }

        public bool IsEmpty => buf.Length == 0;

        /// <summary>Sends what was written as one reply message, split into packets.</summary>
        public void Flush(Stream s, int packetSize)
        {
            var data = buf.ToArray(); buf.SetLength(0);
            int max = packetSize - 8, pos = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                var p = new byte[n + 8];
                p[0] = Tds.Reply; p[1] = (byte)(pos + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Array.Copy(data, pos, p, 8, n);
                s.Write(p, 0, p.Length); pos += n;
            } while (pos < data.Length);
            s.Flush();
        }
    }

    /// <summary>Reads the parts of a client message: headers, strings, RPC parameters.</summary>
    public class TdsReader
    {
        readonly byte[] d; public int Pos;
        public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
        public bool AtEnd => Pos >= d.Length;
        public byte Byte() => d[Pos++];
        public byte Peek => d[Pos];
        public ushort UShort() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string Rest() => Encoding.Unicode.GetString(d, Pos, d.Length - Pos);
        public void SkipAllHeaders() { if (d.Length - Pos >= 4) Pos += BitConverter.ToInt32(d, Pos); }
        static long Le(byte[] b) { long v = 0; for (int i = b.Length - 1; i >= 0; i--) v = (v << 8) | b[i]; return v; }

        /// <summary>Reads TYPE_INFO and then the value of one RPC parameter.</summary>
        public object Value(out TdsType t)
        {
            t = new TdsType { Type = Byte() };
            switch (t.Type)
            {
                case Tds.IntN: case Tds.BitN: case Tds.FltN: case Tds.Guid: case Tds.DateTimN: case Tds.MoneyN:
                    {
                        t.Length = Byte(); int n = Byte(); if (n == 0) return DBNull.Value;
                        var b = Bytes(n);
                        switch (t.Type)
                        {
                            case Tds.IntN: return n == 1 ? (object)b[0] : n == 2 ? (object)BitConverter.ToInt16(b, 0) : n == 4 ? (object)BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                            case Tds.BitN: return b[0] != 0;
                            case Tds.FltN: return n == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                            case Tds.Guid: return new System.Guid(b);
                            case Tds.MoneyN: return n == 4 ? BitConverter.ToInt32(b, 0) / 10000m : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                            default:
                                return n == 4 ? Tds.Epoch1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                                    : Tds.Epoch1900.AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                        }
                    }
                case Tds.DecimalN: case Tds.NumericN:
                    {
                        t.Length = Byte(); t.Precision = Byte(); t.Scale = Byte();
                        int n = Byte(); if (n == 0) return DBNull.Value;
                        bool pos = Byte() == 1; var parts = new int[4];
                        for (int i = 0; i < (n - 1) / 4; i++) parts[i] = Int();
                        return new SqlDecimal(t.Precision, t.Scale, pos, parts).Value;
                    }
                case Tds.DateN:
                    { int n = Byte(); if (n == 0) return DBNull.Value; return new DateTime(Le(Bytes(3)) * TimeSpan.TicksPerDay); }
                case Tds.TimeN: case Tds.DateTime2N: case Tds.DateTimeOffsetN:
                    {
                        t.Scale = Byte(); int n = Byte(); if (n == 0) return DBNull.Value;
                        int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long ticks = Le(Bytes(tl)); for (int i = t.Scale; i < 7; i++) ticks *= 10;
                        if (t.Type == Tds.TimeN) return new TimeSpan(ticks);
                        var dt = new DateTime(Le(Bytes(3)) * TimeSpan.TicksPerDay + ticks);
                        if (t.Type == Tds.DateTime2N) return dt;
                        var off = TimeSpan.FromMinutes((short)UShort());
                        return new DateTimeOffset(dt.Add(off).Ticks, off);
                    }
                case Tds.NVarChar: case Tds.NChar: case Tds.BigVarChar: case Tds.BigChar: case Tds.BigVarBinary: case Tds.BigBinary:
                    {
                        t.Length = UShort();
                        bool chars = t.Type != Tds.BigVarBinary && t.Type != Tds.BigBinary;
                        if (chars) Bytes(5);
                        byte[] b;
                        if (t.Length == 0xFFFF) b = Plp();
                        else { int n = UShort(); b = n == 0xFFFF ? null : Bytes(n); }
                        if (b == null) return DBNull.Value;
                        if (!chars) return b;
                        return t.Type == Tds.NVarChar || t.Type == Tds.NChar ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                    }
                case Tds.NText: case Tds.Text: case Tds.Image:
                    {
                        t.Length = Int(); if (t.Type != Tds.Image) Bytes(5);
                        int n = Int(); if (n == -1) return DBNull.Value;
                        var b = Bytes(n);
                        return t.Type == Tds.Image ? (object)b : t.Type == Tds.NText ? Encoding.Unicode.GetString(b) : Encoding.UTF8.GetString(b);
                    }
                case Tds.Xml:
                    { if (Byte() != 0) throw new NotSupportedException("xml schema"); var b = Plp(); return b == null ? (object)DBNull.Value : Encoding.Unicode.GetString(b); }
                default:
                    throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2"));
            }
        }

        byte[] Plp()
        {
            ulong total = (ulong)Long(); if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n = Int(); n != 0; n = Int()) ms.Write(Bytes(n), 0, n);
            return ms.ToArray();
        }
    }
}
