// Stands in for InfoPath's ActiveX control hosting interfaces (Microsoft.Office.Interop.InfoPath):
// the control implements InfoPathControl; InfoPath passes it an InfoPathControlSite in Init.
using Microsoft.Office.Interop.InfoPath.Xml;

namespace Microsoft.Office.Interop.InfoPath
{
    public interface IComplexCOMControl
    {
        bool Enabled { get; set; }
    }

    public interface InfoPathControl : IComplexCOMControl
    {
        void Init(InfoPathControlSite pControlSite);
    }

    public class InfoPathControlSite
    {
        public InfoPathControlSite(XDocument document, IXMLDOMNode node)
        {
            XDocument = document;
            Node = node;
        }

        public IXMLDOMNode Node { get; private set; }
        public XDocument XDocument { get; private set; }
    }
}
