/*
 * Holds a push-notification payload of two string keys and one integer, and moves it to and from a
 * Thrift protocol stream. Each property setter raises a flag in the shared __isset struct. Write
 * emits only flagged fields, and strings only when they are non-null, unless forceIsSet overrides
 * the flags. ToString lists the same fields. Read walks the fields by numeric ID until a Stop
 * marker and assigns through the setters, so decoded fields become flagged too. Field IDs 1, 2 and
 * 3 must agree between Read and Write for a round trip to work.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace MTGPQ.Service
{
    [Serializable]
    public class ServerEventPushNotification : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
    {
        private string _titleKey;
        private string _descriptionKey;
        private int _timeBeforeEnd;

        /// <summary>
        /// One flag per field, recording whether it was assigned. For timeBeforeEnd, the flag is
        /// the only way to tell an unset value from an assigned 0.
        /// </summary>
        [Serializable]
        public struct Isset {
            public bool titleKey;
            public bool descriptionKey;
            public bool timeBeforeEnd;
        }

        public Isset __isset;

        public ServerEventPushNotification ()
        {
        }
        public string TitleKey
        {
            get
            {
                return _titleKey;
            }
            set
            {
                // The flag is raised even when null is assigned. Write and ToString still skip the
                // field because they also test for null.
                this.__isset.titleKey = true;
                this._titleKey = value;
            }
        }
        public string DescriptionKey
        {
            get
            {
                return _descriptionKey;
            }
            set
            {
                this.__isset.descriptionKey = true;
                this._descriptionKey = value;
            }
        }
        public int TimeBeforeEnd
        {
            get
            {
                return _timeBeforeEnd;
            }
            set
            {
                this.__isset.timeBeforeEnd = true;
                this._timeBeforeEnd = value;
            }
        } 
        public void Read (TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // Stop ends the struct, and this break is the loop's only exit.
                if (field.Type == TType.Stop) { 
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        // A known ID with an unexpected wire type is skipped rather than misread,
                        // so the property and its flag stay unchanged.
                        if (field.Type == TType.String) {
                            this.TitleKey = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.String) {
                            this.DescriptionKey = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                            this.TimeBeforeEnd = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped, so a struct carrying extra fields can still be
                    // read.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// forceIsSet writes fields whose flags are clear. Strings must still be non-null, but
        /// timeBeforeEnd is then written even if never assigned, for example as 0.
        /// </summary>
        public void Write(TProtocol oprot, bool forceIsSet = false) {
            TStruct struc = new TStruct("ServerEventPushNotification");
            oprot.WriteStructBegin(struc);
            // A single TField is reused for every field. Each block overwrites its name, type and
            // ID before WriteFieldBegin.
            TField field = new TField();
            if (this.TitleKey != null && (__isset.titleKey || forceIsSet)) {
                field.Name = "titleKey";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(TitleKey);
                oprot.WriteFieldEnd();
            }
            if (this.DescriptionKey != null && (__isset.descriptionKey || forceIsSet)) {
                field.Name = "descriptionKey";
                field.Type = TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(DescriptionKey);
                oprot.WriteFieldEnd();
            }
            if (__isset.timeBeforeEnd || forceIsSet) {
                field.Name = "timeBeforeEnd";
                field.Type = TType.I32;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(TimeBeforeEnd);
                oprot.WriteFieldEnd();
            }
            // This Stop marker is what Read's loop waits for to finish the struct.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override string ToString() {
            StringBuilder __sb = new StringBuilder("ServerEventPushNotification(");
            // __first keeps the separator off the first entry. For example, with only
            // TimeBeforeEnd set to 5, the result is "ServerEventPushNotification(TimeBeforeEnd:
            // 5)".
            bool __first = true;
            if (TitleKey != null && __isset.titleKey) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TitleKey: ");
                __sb.Append(TitleKey);
            }
            if (DescriptionKey != null && __isset.descriptionKey) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("DescriptionKey: ");
                __sb.Append(DescriptionKey);
            }
            if (__isset.timeBeforeEnd) {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TimeBeforeEnd: ");
                __sb.Append(TimeBeforeEnd);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
