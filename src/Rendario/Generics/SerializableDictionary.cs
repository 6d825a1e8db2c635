/*
 * Makes a dictionary round-trip through XmlSerializer. WriteXml emits the entries in the
 * dictionary's enumeration order, and ReadXml reads the same shape back through Add. Each key and
 * value goes through its own XmlSerializer for TKey or TValue, so both types must be
 * XML-serializable themselves.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Rendario.Generics
{
    /// <summary>
    /// A dictionary that XmlSerializer can write and read back: one "item" element per entry,
    /// holding its "key" and its "value".
    /// </summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            // This must be checked before ReadStartElement, because an empty wrapper element has
            // no end element, and the method has to return right after consuming it.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
            {
                return;
            }
            // MoveToContent skips whitespace, and the loop stops at the wrapper's end element.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                // Deserialize consumes the key's own element, for example <double>1000</double>
                // for a double key, and leaves the reader on </key>.
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // Add throws on a key already present, so XML that repeats a key fails the read.
                Add(key, value);
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Only the entries are written here, because XmlSerializer writes the enclosing element
        /// itself.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> entry in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, entry.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, entry.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
