using System.Xml;
using System.Xml.Linq;
using Solmevio.XML;
using Xunit;

namespace Tests.Library
{
    public class XmlTests
    {
        public class Settings
        {
            public string Name;
            public int Level;
            public float[] Values;
        }

        [System.Flags]
        public enum Kind { None, Fire, Water }

        private class NodeData : BaseXMLData
        {
            public int Int(string s, int d) => GetIntAttribute(s, d);
            public float Float(string s, float d) => GetFloatAttribute(s, d);
            public bool Bool(string s, bool d) => GetBoolAttribute(s, d);
            public string Str(string s, string d) => GetStringAttribute(s, d);
            public Kind EnumAttr(string s) => GetEnumAttribute(s, Kind.None);
            public Kind EnumElem(string s) => GetEnum(s, Kind.None);
            public int[] Ints(string s) => GetIntArray(s);
            public UnityEngine.Vector3 Vec(string s) => GetVector3(s);
        }

        private class DocData : XmlDataObject
        {
            public int Level;
            public Kind Kind;
            public override void FromXml(XDocument pDocument)
            {
                Level = GetInt(pDocument.Root.Attribute("level"));
                Kind = GetMultiValuedEnum<Kind>(pDocument.Root.Element("kind"));
            }
            public override XDocument ToXmlDocument() => new XDocument(new XElement("doc", new XAttribute("level", Level), new XElement("kind", Kind)));
        }

        [Fact]
        public void SerializedObjectLoadsBackEqual()
        {
            var pSettings = new Settings { Name = "deck", Level = 7, Values = new[] { 1.5f, 2f } };

            var pLoaded = XmlSerializerHelper.Load<Settings>(XmlSerializerHelper.Serialize(pSettings));

            Assert.Equal("deck", pLoaded.Name);
            Assert.Equal(7, pLoaded.Level);
            Assert.Equal(new[] { 1.5f, 2f }, pLoaded.Values);
        }

        [Fact]
        public void MalformedXmlLoadsAsDefault()
        {
            Assert.Null(XmlSerializerHelper.Load<Settings>("<Settings><Name>deck</Nam"));
            Assert.Equal(string.Empty, XmlSerializerHelper.Serialize<Settings>(null));
        }

        [Fact]
        public void BaseXmlDataReadsTypedValuesAndFallsBack()
        {
            var pDocument = new XmlDocument();
            pDocument.LoadXml("<card level=\"3\" power=\"1.5\" rare=\"1\" name=\"elf\" kind=\"Fire\"><kind>Water</kind><n>4</n><n>x</n><pos>1,2f,3</pos></card>");
            var pData = new NodeData();
            pData.SetXmlNode(pDocument.DocumentElement);

            Assert.Equal(3, pData.Int("level", 9));
            Assert.Equal(1.5f, pData.Float("power", 0));
            Assert.True(pData.Bool("rare", false));
            Assert.Equal("elf", pData.Str("name", null));
            Assert.Equal(Kind.Fire, pData.EnumAttr("kind"));
            Assert.Equal(Kind.Water, pData.EnumElem("kind"));
            Assert.Equal(new[] { 4, 0 }, pData.Ints("n"));
            Assert.Equal(new UnityEngine.Vector3(1, 2, 3), pData.Vec("pos"));

            Assert.Equal(9, pData.Int("missing", 9));
            Assert.Equal(2.5f, pData.Float("missing", 2.5f));
            Assert.True(pData.Bool("missing", true));
            Assert.Equal("none", pData.Str("missing", "none"));
            Assert.Equal(Kind.None, pData.EnumAttr("missing"));
            Assert.Equal(Kind.None, pData.EnumElem("missing"));
        }

        [Fact]
        public void XmlDataObjectRoundTripsAndFallsBackOnUnknownEnum()
        {
            var pData = new DocData { Level = 5, Kind = Kind.Water };
            var pCopy = new DocData();
            pCopy.FromXml(pData.ToXmlText());
            Assert.Equal(5, pCopy.Level);
            Assert.Equal(Kind.Water, pCopy.Kind);

            pCopy.FromXml("<doc level=\"2\"><kind>Earth</kind></doc>");
            Assert.Equal(Kind.None, pCopy.Kind);

            pCopy.FromXml("<doc level=\"2\"><kind>Fire, Water</kind></doc>");
            Assert.Equal(Kind.Fire | Kind.Water, pCopy.Kind);
        }
    }
}
