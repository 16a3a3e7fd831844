// SQL Server stand-in (stubs/SqlServer): TDS 7.4 wire format (MS-TDS). Packet framing (TdsChannel),
// little-endian reading of request payloads (PayloadReader) and encoding of response tokens (TokenWriter):
// LOGINACK, ENVCHANGE, ERROR/INFO, DONE*, RETURNSTATUS, COLMETADATA and ROW/NBCROW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    sealed class TdsMessage
    {
        public byte Type, Status;
        public byte[] Data;
    }

    /// <summary>Packet layer: a message is one or more packets (8-byte header) up to the EOM bit.</summary>
    sealed class TdsChannel
    {
        readonly Stream _s;
        readonly object _writeLock = new object();
        public int PacketSize = 4096;
        public int Spid;

        public TdsChannel(Stream s) { _s = s; }

        public TdsMessage Read()
        {
            var body = new MemoryStream();
            var hdr = new byte[8];
            TdsMessage m = null;
            while (true)
            {
                if (!ReadExact(hdr, 8)) return null;
                int len = (hdr[2] << 8) | hdr[3];
                if (len < 8) throw new IOException("bad TDS packet length");
                if (m == null) m = new TdsMessage { Type = hdr[0], Status = hdr[1] };
                var data = new byte[len - 8];
                if (!ReadExact(data, data.Length)) return null;
                body.Write(data, 0, data.Length);
                if ((hdr[1] & 0x01) != 0) break;
            }
            m.Data = body.ToArray();
            return m;
        }

        bool ReadExact(byte[] b, int n)
        {
            int off = 0;
            while (off < n)
            {
                int r = _s.Read(b, off, n - off);
                if (r <= 0) return false;
                off += r;
            }
            return true;
        }

        public void Send(byte type, byte[] data, int count)
        {
            lock (_writeLock)
            {
                int max = PacketSize - 8, off = 0;
                byte id = 1;
                do
                {
                    int n = Math.Min(max, count - off);
                    var p = new byte[n + 8];
                    p[0] = type;
                    p[1] = (byte)(off + n >= count ? 1 : 0);
                    p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                    p[4] = (byte)(Spid >> 8); p[5] = (byte)Spid;
                    p[6] = id++; p[7] = 0;
                    Buffer.BlockCopy(data, off, p, 8, n);
                    _s.Write(p, 0, p.Length);
                    off += n;
                } while (off < count);
                _s.Flush();
            }
        }

        public void Send(TokenWriter w) { Send(0x04, w.Buffer.GetBuffer(), (int)w.Buffer.Length); }
    }

    /// <summary>Little-endian reader over a request payload.</summary>
    sealed class PayloadReader
    {
        public readonly byte[] B;
        public int Pos;
        public PayloadReader(byte[] b, int pos = 0) { B = b; Pos = pos; }
        public bool AtEnd => Pos >= B.Length;
        public byte U8() => B[Pos++];
        public ushort U16() { var v = (ushort)(B[Pos] | B[Pos + 1] << 8); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(B, Pos); Pos += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(B, Pos); Pos += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(B, Pos); Pos += 8; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(B, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, Pos, r, 0, n); Pos += n; return r; }
        public string Utf16(int chars) { var s = Encoding.Unicode.GetString(B, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarchar() => Utf16(U8());
        public string UsVarchar() => Utf16(U16());

        /// <summary>Skips ALL_HEADERS (TDS 7.2+) when present.</summary>
        public void SkipAllHeaders()
        {
            if (B.Length - Pos < 4) return;
            uint total = BitConverter.ToUInt32(B, Pos);
            if (total >= 4 && total <= B.Length - Pos) Pos += (int)total;
        }

        /// <summary>Reads a PLP value (varchar(max), nvarchar(max), varbinary(max)); null when PLP NULL.</summary>
        public byte[] Plp()
        {
            ulong total = U64();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true)
            {
                uint n = U32();
                if (n == 0) break;
                ms.Write(B, Pos, (int)n);
                Pos += (int)n;
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Only these fifteen result types can be sent from this stub. SQL Server can also return other
    /// types, such as varchar, money and xml, which have no encoding here.
    /// </summary>
    enum ColKind { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, Real, NVarChar, DateTime, DateTime2, Date, Time, VarBinary, Guid }

    /// <summary>A result column as the client sees it. MaxLen: characters (nvarchar) or bytes (varbinary); -1 is (max).</summary>
    sealed class Column
    {
        public string Name;
        public ColKind Kind;
        public int MaxLen;
        public byte Precision, Scale;
    }

    /// <summary>Builds a tabular response (packet type 0x04) token by token.</summary>
    sealed class TokenWriter
    {
        public readonly MemoryStream Buffer = new MemoryStream();
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, CI/AI-off/KI/WI flags, sort id 52.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        public long Length => Buffer.Length;
        public void U8(int v) => Buffer.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void I32(int v) => Raw(BitConverter.GetBytes(v));
        public void I64(long v) => Raw(BitConverter.GetBytes(v));
        public void Raw(byte[] b) => Buffer.Write(b, 0, b.Length);
        public void BVarchar(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarchar(string s) { s = s ?? ""; if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        void Token(byte token, Action<TokenWriter> body)
        {
            var inner = new TokenWriter();
            body(inner);
            U8(token);
            U16((int)inner.Length);
            Buffer.Write(inner.Buffer.GetBuffer(), 0, (int)inner.Length);
        }

        public void EnvChange(byte type, string newValue, string oldValue) =>
            Token(0xE3, t => { t.U8(type); t.BVarchar(newValue); t.BVarchar(oldValue); });

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
            Token(0xE3, t =>
            {
                t.U8(type);
                t.U8(newValue?.Length ?? 0); if (newValue != null) t.Raw(newValue);
                t.U8(oldValue?.Length ?? 0); if (oldValue != null) t.Raw(oldValue);
            });

        /// <summary>
        /// This stub always acknowledges TDS 7.4 and version 15.0.2000, whatever TDS version the
        /// client's LOGIN7 asked for. SQL Server instead answers with the TDS version it has agreed
        /// with the client.
        /// </summary>
        public void LoginAck(string progName) =>
            Token(0xAD, t =>
            {
                t.U8(1);                                  // SQL_TSQL
                t.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
                t.BVarchar(progName);
                t.Raw(new byte[] { 15, 0, 0x07, 0xD0 });  // 15.0.2000
            });

        /// <summary>ERROR (0xAA) or INFO (0xAB) token.</summary>
        public void Message(bool error, int number, byte state, byte severity, string text, string server, int line) =>
            Token((byte)(error ? 0xAA : 0xAB), t =>
            {
                t.I32(number); t.U8(state); t.U8(severity);
                // The procedure-name field is always written empty here. SQL Server fills it in
                // when the message comes from inside a stored procedure.
                t.UsVarchar(text); t.BVarchar(server); t.BVarchar(""); t.I32(line);
            });

        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); TDS 7.2+ row count is 8 bytes.</summary>
        public void Done(byte token, int status, int curCmd, long rows)
        {
            U8(token); U16(status); U16(curCmd); I64(rows);
        }

        public void ReturnStatus(int value) { U8(0x79); I32(value); }

        public void ColMetadata(IList<Column> cols)
        {
            U8(0x81);
            U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0);         // user type
                // Every column is declared nullable in this stub. SQL Server sets this flag from
                // each column's actual nullability.
                U16(0x0001);    // nullable
                switch (c.Kind)
                {
                    case ColKind.Int: U8(0x26); U8(4); break;
                    case ColKind.BigInt: U8(0x26); U8(8); break;
                    case ColKind.SmallInt: U8(0x26); U8(2); break;
                    case ColKind.TinyInt: U8(0x26); U8(1); break;
                    case ColKind.Bit: U8(0x68); U8(1); break;
                    case ColKind.Decimal: U8(0x6C); U8(DecimalLength(c.Precision)); U8(c.Precision); U8(c.Scale); break;
                    case ColKind.Float: U8(0x6D); U8(8); break;
                    case ColKind.Real: U8(0x6D); U8(4); break;
                    // Every nvarchar column carries the one fixed Collation value. SQL Server
                    // reports each column's own collation.
                    case ColKind.NVarChar: U8(0xE7); U16(c.MaxLen < 0 ? 0xFFFF : c.MaxLen * 2); Raw(Collation); break;
                    case ColKind.DateTime: U8(0x6F); U8(8); break;
                    case ColKind.DateTime2: U8(0x2A); U8(c.Scale); break;
                    case ColKind.Date: U8(0x28); break;
                    case ColKind.Time: U8(0x29); U8(c.Scale); break;
                    case ColKind.VarBinary: U8(0xA5); U16(c.MaxLen < 0 ? 0xFFFF : c.MaxLen); break;
                    case ColKind.Guid: U8(0x24); U8(16); break;
                }
                BVarchar(c.Name);
            }
        }

        static int DecimalLength(int p) => p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17;
        static int TimeLength(int scale) => scale <= 2 ? 3 : scale <= 4 ? 4 : 5;

        /// <summary>ROW (0xD1), or NBCROW (0xD2) with a null bitmap when some value is null.</summary>
        public void Row(IList<Column> cols, object[] values)
        {
            bool anyNull = false;
            foreach (var v in values) if (v == null || v is DBNull) { anyNull = true; break; }
            if (anyNull)
            {
                U8(0xD2);
                var bitmap = new byte[(cols.Count + 7) / 8];
                for (int i = 0; i < cols.Count; i++)
                    if (values[i] == null || values[i] is DBNull) bitmap[i / 8] |= (byte)(1 << (i % 8));
                Raw(bitmap);
            }
            else U8(0xD1);
            for (int i = 0; i < cols.Count; i++)
                if (!(values[i] == null || values[i] is DBNull)) Value(cols[i], values[i]);
        }

        void Value(Column c, object v)
        {
            switch (c.Kind)
            {
                case ColKind.Int: U8(4); I32(Convert.ToInt32(v)); break;
                case ColKind.BigInt: U8(8); I64(Convert.ToInt64(v)); break;
                case ColKind.SmallInt: U8(2); U16(Convert.ToInt16(v)); break;
                case ColKind.TinyInt: U8(1); U8(Convert.ToByte(v)); break;
                case ColKind.Bit: U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); break;
                case ColKind.Float: U8(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case ColKind.Real: U8(4); Raw(BitConverter.GetBytes(Convert.ToSingle(v))); break;
                case ColKind.Decimal: DecimalValue(c, Convert.ToDecimal(v)); break;
                case ColKind.NVarChar:
                    {
                        var b = Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        if (c.MaxLen < 0) Plp(b); else { U16(b.Length); Raw(b); }
                        break;
                    }
                case ColKind.VarBinary:
                    {
                        var b = (byte[])v;
                        if (c.MaxLen < 0) Plp(b); else { U16(b.Length); Raw(b); }
                        break;
                    }
                case ColKind.DateTime:
                    {
                        var d = (DateTime)v;
                        int days = (int)(d.Date - SqlEpoch).TotalDays;
                        long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        U8(8); I32(days); I32((int)ticks);
                        break;
                    }
                case ColKind.DateTime2:
                    {
                        var d = (DateTime)v;
                        U8(TimeLength(c.Scale) + 3); TimeValue(d.TimeOfDay, c.Scale); DateValue(d);
                        break;
                    }
                case ColKind.Date: U8(3); DateValue((DateTime)v); break;
                case ColKind.Time: U8(TimeLength(c.Scale)); TimeValue((TimeSpan)v, c.Scale); break;
                case ColKind.Guid: U8(16); Raw(((Guid)v).ToByteArray()); break;
            }
        }

        void DateValue(DateTime d)
        {
            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
            U8(days); U8(days >> 8); U8(days >> 16);
        }

        void TimeValue(TimeSpan t, int scale)
        {
            long units = t.Ticks;
            for (int i = scale; i < 7; i++) units /= 10;
            int n = TimeLength(scale);
            for (int i = 0; i < n; i++) { U8((int)(units & 0xFF)); units >>= 8; }
        }

        void DecimalValue(Column c, decimal d)
        {
            d = Math.Round(d, c.Scale, MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(d);
            int scale = (bits[3] >> 16) & 0xFF;
            var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            if (scale < c.Scale) mant *= BigInteger.Pow(10, c.Scale - scale);
            int len = DecimalLength(c.Precision);
            U8(len);
            U8(d < 0 ? 0 : 1);
            var raw = mant.ToByteArray(isUnsigned: true, isBigEndian: false);
            for (int i = 0; i < len - 1; i++) U8(i < raw.Length ? raw[i] : 0);
        }

        void Plp(byte[] b)
        {
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Raw(b); }
            I32(0);
        }
    }
}
