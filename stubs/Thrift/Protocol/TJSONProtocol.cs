// Thrift replacement: JSON protocol (struct = object keyed by field id, {"1":{"i32":5}}; list = ["i32",2,1,2]; map = ["str","i32",1,{"k":1}]).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TJSONProtocol : TProtocol
    {
        private enum ContextKind
        {
            Base,
            List,
            Object
        }

        // Where the next value goes: in a list values are split by ','; in an object keys and values alternate (',' before a key, ':' before a value).
        private class Context
        {
            public ContextKind Kind;
            public int Count;
        }

        private readonly Stack<Context> contexts = new Stack<Context>();
        private Context context = new Context();
        private readonly byte[] one = new byte[1];
        private int peeked = -1;

        public TJSONProtocol(TTransport trans) : base(trans)
        {
        }

        public override void WriteStructBegin(TStruct struc)
        {
            WriteJsonObjectStart();
        }

        public override void WriteStructEnd()
        {
            WriteJsonObjectEnd();
        }

        public override void WriteFieldBegin(TField field)
        {
            WriteJsonInteger(field.ID);
            WriteJsonObjectStart();
            WriteJsonString(TypeName(field.Type));
        }

        public override void WriteFieldEnd()
        {
            WriteJsonObjectEnd();
        }

        public override void WriteFieldStop()
        {
        }

        public override void WriteListBegin(TList list)
        {
            WriteJsonArrayStart();
            WriteJsonString(TypeName(list.ElementType));
            WriteJsonInteger(list.Count);
        }

        public override void WriteListEnd()
        {
            WriteJsonArrayEnd();
        }

        public override void WriteSetBegin(TSet set)
        {
            WriteJsonArrayStart();
            WriteJsonString(TypeName(set.ElementType));
            WriteJsonInteger(set.Count);
        }

        public override void WriteSetEnd()
        {
            WriteJsonArrayEnd();
        }

        public override void WriteMapBegin(TMap map)
        {
            WriteJsonArrayStart();
            WriteJsonString(TypeName(map.KeyType));
            WriteJsonString(TypeName(map.ValueType));
            WriteJsonInteger(map.Count);
            WriteJsonObjectStart();
        }

        public override void WriteMapEnd()
        {
            WriteJsonObjectEnd();
            WriteJsonArrayEnd();
        }

        public override void WriteBool(bool b)
        {
            WriteJsonInteger(b ? 1 : 0);
        }

        public override void WriteByte(sbyte b)
        {
            WriteJsonInteger(b);
        }

        public override void WriteI16(short i16)
        {
            WriteJsonInteger(i16);
        }

        public override void WriteI32(int i32)
        {
            WriteJsonInteger(i32);
        }

        public override void WriteI64(long i64)
        {
            WriteJsonInteger(i64);
        }

        public override void WriteDouble(double d)
        {
            bool quote = WriteSeparator() || double.IsNaN(d) || double.IsInfinity(d);
            string text = d.ToString("R", CultureInfo.InvariantCulture);
            WriteRaw(quote ? "\"" + text + "\"" : text);
        }

        public override void WriteString(string s)
        {
            WriteJsonString(s);
        }

        public override void WriteBinary(byte[] b)
        {
            WriteJsonString(Convert.ToBase64String(b));
        }

        public override TStruct ReadStructBegin()
        {
            ReadJsonObjectStart();
            return new TStruct();
        }

        public override void ReadStructEnd()
        {
            ReadJsonObjectEnd();
        }

        public override TField ReadFieldBegin()
        {
            TField field = new TField();
            if (PeekToken() == '}')
            {
                field.Type = TType.Stop;
                return field;
            }
            field.ID = (short)ReadJsonInteger();
            ReadJsonObjectStart();
            field.Type = TypeOf(ReadJsonString());
            return field;
        }

        public override void ReadFieldEnd()
        {
            ReadJsonObjectEnd();
        }

        public override TList ReadListBegin()
        {
            ReadJsonArrayStart();
            TType elementType = TypeOf(ReadJsonString());
            return new TList(elementType, (int)ReadJsonInteger());
        }

        public override void ReadListEnd()
        {
            ReadJsonArrayEnd();
        }

        public override TSet ReadSetBegin()
        {
            ReadJsonArrayStart();
            TType elementType = TypeOf(ReadJsonString());
            return new TSet(elementType, (int)ReadJsonInteger());
        }

        public override void ReadSetEnd()
        {
            ReadJsonArrayEnd();
        }

        public override TMap ReadMapBegin()
        {
            ReadJsonArrayStart();
            TType keyType = TypeOf(ReadJsonString());
            TType valueType = TypeOf(ReadJsonString());
            int count = (int)ReadJsonInteger();
            ReadJsonObjectStart();
            return new TMap(keyType, valueType, count);
        }

        public override void ReadMapEnd()
        {
            ReadJsonObjectEnd();
            ReadJsonArrayEnd();
        }

        public override bool ReadBool()
        {
            return ReadJsonInteger() != 0;
        }

        public override sbyte ReadByte()
        {
            return (sbyte)ReadJsonInteger();
        }

        public override short ReadI16()
        {
            return (short)ReadJsonInteger();
        }

        public override int ReadI32()
        {
            return (int)ReadJsonInteger();
        }

        public override long ReadI64()
        {
            return ReadJsonInteger();
        }

        public override double ReadDouble()
        {
            bool quoted = ReadSeparator() || PeekToken() == '"';
            string text = quoted ? ReadQuoted() : ReadNumberText();
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public override string ReadString()
        {
            return ReadJsonString();
        }

        public override byte[] ReadBinary()
        {
            string s = ReadJsonString();
            if (s.Length % 4 != 0)
                s = s.PadRight(s.Length + 4 - s.Length % 4, '=');
            return Convert.FromBase64String(s);
        }

        private static string TypeName(TType type)
        {
            switch (type)
            {
                case TType.Bool: return "tf";
                case TType.Byte: return "i8";
                case TType.I16: return "i16";
                case TType.I32: return "i32";
                case TType.I64: return "i64";
                case TType.Double: return "dbl";
                case TType.String: return "str";
                case TType.Struct: return "rec";
                case TType.Map: return "map";
                case TType.Set: return "set";
                case TType.List: return "lst";
            }
            throw new InvalidDataException("Thrift JSON: no name for type " + type);
        }

        private static TType TypeOf(string name)
        {
            switch (name)
            {
                case "tf": return TType.Bool;
                case "i8": return TType.Byte;
                case "i16": return TType.I16;
                case "i32": return TType.I32;
                case "i64": return TType.I64;
                case "dbl": return TType.Double;
                case "str": return TType.String;
                case "rec": return TType.Struct;
                case "map": return TType.Map;
                case "set": return TType.Set;
                case "lst": return TType.List;
            }
            throw new InvalidDataException("Thrift JSON: unknown type name " + name);
        }

        private void PushContext(ContextKind kind)
        {
            contexts.Push(context);
            context = new Context { Kind = kind };
        }

        private void PopContext()
        {
            context = contexts.Pop();
        }

        // Writes the separator the next value needs; true when that value is an object key (keys are always quoted).
        private bool WriteSeparator()
        {
            bool key = false;
            if (context.Kind == ContextKind.List)
            {
                if (context.Count > 0)
                    WriteRaw(",");
            }
            else if (context.Kind == ContextKind.Object)
            {
                key = context.Count % 2 == 0;
                if (context.Count > 0)
                    WriteRaw(key ? "," : ":");
            }
            context.Count++;
            return key;
        }

        private void WriteRaw(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            trans.Write(b, 0, b.Length);
        }

        private void WriteJsonObjectStart()
        {
            WriteSeparator();
            WriteRaw("{");
            PushContext(ContextKind.Object);
        }

        private void WriteJsonObjectEnd()
        {
            PopContext();
            WriteRaw("}");
        }

        private void WriteJsonArrayStart()
        {
            WriteSeparator();
            WriteRaw("[");
            PushContext(ContextKind.List);
        }

        private void WriteJsonArrayEnd()
        {
            PopContext();
            WriteRaw("]");
        }

        private void WriteJsonInteger(long n)
        {
            bool quote = WriteSeparator();
            string text = n.ToString(CultureInfo.InvariantCulture);
            WriteRaw(quote ? "\"" + text + "\"" : text);
        }

        private void WriteJsonString(string s)
        {
            WriteSeparator();
            StringBuilder sb = new StringBuilder(s.Length + 2);
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
            WriteRaw(sb.ToString());
        }

        // The next byte without taking it, -1 at the end of the data.
        private int PeekByte()
        {
            if (peeked < 0 && trans.Read(one, 0, 1) == 1)
                peeked = one[0];
            return peeked;
        }

        private byte NextByte()
        {
            int b = PeekByte();
            if (b < 0)
                throw new EndOfStreamException("Thrift JSON: no more data");
            peeked = -1;
            return (byte)b;
        }

        private byte PeekToken()
        {
            while (true)
            {
                int b = PeekByte();
                if (b < 0)
                    throw new EndOfStreamException("Thrift JSON: no more data");
                if (b != ' ' && b != '\t' && b != '\n' && b != '\r')
                    return (byte)b;
                peeked = -1;
            }
        }

        private void Expect(char c)
        {
            byte b = PeekToken();
            if (b != c)
                throw new InvalidDataException("Thrift JSON: expected '" + c + "', found '" + (char)b + "'");
            peeked = -1;
        }

        // Reads the separator before the next value; true when that value is an object key.
        private bool ReadSeparator()
        {
            bool key = false;
            if (context.Kind == ContextKind.List)
            {
                if (context.Count > 0)
                    Expect(',');
            }
            else if (context.Kind == ContextKind.Object)
            {
                key = context.Count % 2 == 0;
                if (context.Count > 0)
                    Expect(key ? ',' : ':');
            }
            context.Count++;
            return key;
        }

        private void ReadJsonObjectStart()
        {
            ReadSeparator();
            Expect('{');
            PushContext(ContextKind.Object);
        }

        private void ReadJsonObjectEnd()
        {
            PopContext();
            Expect('}');
        }

        private void ReadJsonArrayStart()
        {
            ReadSeparator();
            Expect('[');
            PushContext(ContextKind.List);
        }

        private void ReadJsonArrayEnd()
        {
            PopContext();
            Expect(']');
        }

        private long ReadJsonInteger()
        {
            string text = ReadSeparator() ? ReadQuoted() : ReadNumberText();
            return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private string ReadJsonString()
        {
            ReadSeparator();
            return ReadQuoted();
        }

        private string ReadNumberText()
        {
            PeekToken();
            StringBuilder sb = new StringBuilder();
            while (PeekByte() >= 0)
            {
                char c = (char)PeekByte();
                if ((c < '0' || c > '9') && c != '-' && c != '+' && c != '.' && c != 'e' && c != 'E')
                    break;
                sb.Append(c);
                peeked = -1;
            }
            return sb.ToString();
        }

        private string ReadQuoted()
        {
            Expect('"');
            StringBuilder sb = new StringBuilder();
            List<byte> bytes = new List<byte>();
            while (true)
            {
                byte b = NextByte();
                if (b == '"')
                    break;
                if (b != '\\')
                {
                    bytes.Add(b);
                    continue;
                }
                sb.Append(Encoding.UTF8.GetString(bytes.ToArray()));
                bytes.Clear();
                char e = (char)NextByte();
                switch (e)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        string hex = "" + (char)NextByte() + (char)NextByte() + (char)NextByte() + (char)NextByte();
                        sb.Append((char)int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        break;
                    default: sb.Append(e); break;
                }
            }
            sb.Append(Encoding.UTF8.GetString(bytes.ToArray()));
            return sb.ToString();
        }
    }
}
