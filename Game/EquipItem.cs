/*
 * Holds four values that XmlSerializer reads from and writes to attributes of an EquipItem XML
 * element.
 */
using System;
using System.Xml.Serialization;

[XmlTypeAttribute("EquipItem")]
public class EquipItem
{
        [XmlAttributeAttribute("ConditionValue")]
        public System.Int32 ConditionValue;

        [XmlAttributeAttribute("Type")]
        public System.Int32 Type;

        /// <summary>
        /// If this attribute is absent, deserialization leaves the field null, while absent integer
        /// attributes stay zero.
        /// </summary>
        [XmlAttributeAttribute("PropertyID")]
        public System.String PropertyID;

        [XmlAttributeAttribute("PropertyValue")]
        public System.Int32 PropertyValue;
}
