// Stand-in for IIS's ADSI provider (IIS://localhost/...), which exists only on Windows with IIS:
// Children reads the IIS 6 metabase file (MetaBase.xml) whose path is in IIS_METABASE.
using System.Collections.Generic;
using System.Xml.Linq;

namespace System.DirectoryServices
{
    public class DirectoryEntry : ComponentModel.Component
    {
        private XElement node;

        public DirectoryEntry(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public PropertyCollection Properties => new PropertyCollection { node = node };

        public IEnumerable<DirectoryEntry> Children
        {
            get
            {
                string location = "/LM" + Path.Substring("IIS://localhost".Length) + "/";
                foreach (XElement element in XDocument.Load(Environment.GetEnvironmentVariable("IIS_METABASE")).Descendants())
                {
                    string child = (string)element.Attribute("Location") ?? "";
                    if (child.StartsWith(location) && child.IndexOf('/', location.Length) < 0)
                    {
                        yield return new DirectoryEntry(Path + child.Substring(location.Length - 1)) { node = element };
                    }
                }
            }
        }
    }

    public class PropertyCollection
    {
        internal XElement node;

        /// <summary>
        /// An entry built by the constructor has no node, so indexing its properties throws
        /// NullReferenceException in this stub, unlike the real class, which binds to the path.
        /// </summary>
        public PropertyValueCollection this[string name] => new PropertyValueCollection { Value = (string)node.Attribute(name) };
    }

    public class PropertyValueCollection
    {
        public object Value { get; internal set; }
    }
}
