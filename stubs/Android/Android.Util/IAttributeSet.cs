// Stand-in for Android.Util.IAttributeSet: the attributes of a layout XML element, as the inflater read them.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    public partial interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
        string IdAttribute { get; }
    }

    // Stand-in only: IAttributeSet over an XML element.
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XAttribute[] attributes;
        public XmlAttributeSet(XElement element) { Element = element; attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }
        public XElement Element { get; }
        public int AttributeCount => attributes.Length;
        public string GetAttributeName(int index) => attributes[index].Name.LocalName;
        public string GetAttributeValue(int index) => attributes[index].Value;
        XAttribute Find(string ns, string name) => attributes.FirstOrDefault(a => a.Name.LocalName == name && (ns == null || a.Name.NamespaceName == ns));
        public string GetAttributeValue(string namespaceUri, string name) => Find(namespaceUri, name)?.Value;
        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            var v = Android.Content.Res.ResourceTable.IdOf(GetAttributeValue(namespaceUri, attribute));
            return v == 0 ? defaultValue : v;
        }
        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue)
            => bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var b) ? b : defaultValue;
        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue)
            => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var i) ? i : defaultValue;
        public string IdAttribute => GetAttributeValue(null, "id");
    }
}
