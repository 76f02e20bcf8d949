/*
 * Acts as the InfoPath-side controller of an add-in. A single shared instance wraps the InfoPath
 * Application and a framework accessor, reads the open form's manifest, views, schema and sample
 * data through MSXML DOMs, and reports to attached views. action must run first for a form:
 * grabInfo fills docInfo_ and isFullyTrusted_, and createGenericDocument fills sigs_ and hands the
 * typed field list built by navigate to the framework. isBound, applyBinding, import and
 * viewBinding then rely on sigs_ and docInfo_. User messages go either through InfoPath alerts on
 * the first open form or through publish to each attached view.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Microsoft.Office.Interop.InfoPath;
using Office_AddIn;
using Microsoft.Office.Interop.InfoPath.Xml;
using System.Text;

namespace InfoPath_AddIn
{
    /// <summary>
    /// Built only through getAddInActionInstance, so its per-form state (sigs_, docInfo_ and the
    /// two flags) belongs to whichever form action loaded last.
    /// </summary>
    public class AddInAction : IAddInAction
    {
        private const String ctrlGuid = "08E623D3-BEAD-4BD3-8401-EFF51FD754CE";
        /// <summary>
        /// Prefix of every hidden element added to data, template and schema. The full name is this
        /// prefix, then a CONSTANTS.REPOS entry, then (except for detailsRepos) the qualified
        /// signature name; isBraviTroHiddenField matches on the prefix alone.
        /// </summary>
        private const String hiddenFieldName = "STI_" + ctrlGuid;

        /// <summary>
        /// Index into CONSTANTS.REPOS of the hidden element that holds the binding text written by
        /// applyBindingImpl and read back by isBound and importImpl.
        /// </summary>
        private const int bindingRepos = 5;
        /// <summary>
        /// Repository created once for the whole form: createField and createFieldInSchema add it
        /// for the first signature only, and without a signature suffix.
        /// </summary>
        private const String detailsRepos = "_G";

        /// <summary>
        /// Negative codes returned by extractScriptFile and importImpl alongside the framework's
        /// IERRORS values; infoPathError is returned when the extraction process is killed after
        /// its time limit.
        /// </summary>
        private const int infoPathError = -5009;
        private const int formNotLoaded = -3234;
        private const int signatureNotExtracted = -2346;
        private const int cannotDecodeBoundData = -3001;
        private const int missingFields = -3002;

        private Application ip_;
        private variant_interface.IFrameworkAccessor framework_;
        private IList<IView> views_ = new List<IView>();
        private static IAddInAction instance_;
        /// <summary>
        /// Distinct xd:binding values of the matching object controls across all view files, in
        /// first-seen order; set by createGenericDocument.
        /// </summary>
        private IList<String> sigs_;
        /// <summary>
        /// Set by grabInfo, which leaves it unchanged when it returns early on a damaged manifest.
        /// </summary>
        private DocInfo docInfo_;
        private bool isFullyTrusted_;
        /// <summary>
        /// Holds the result of framework_.createGenericDocument from the last action call, even
        /// when action returns false for lack of full trust.
        /// </summary>
        private bool hasBraviTroControls_;

        private AddInAction(Application ip)
        {
            ip_ = ip;
            framework_ = variant_pp.SingletonFrameworkAccessorFactory.getFrameworkAccessor();
        }

        public static IAddInAction getAddInActionInstance(Application ip)
        {
            // Later calls return the first instance and ignore their ip argument.
            if (instance_ == null)
            {
                instance_ = new AddInAction(ip);
            }
            return instance_;
        }

        /// <summary>
        /// relay, publish and initBoundData notifications reach only the view attached last.
        /// </summary>
        public void attach(IView v)
        {
            // For now keep storing one view only.
            views_.Clear();
            views_.Add(v);
        }

        public bool isFieldTypeText(String field)
        {
            // True when the framework reports the STRING type code for this field path.
            return framework_.getType(field) == (int)variant_interface.FieldType.STRING;
        }

        public void dumpData()
        {
            framework_.dumpData();
        }

        /// <summary>
        /// Reports whether the SolutionsCatalog key under HKEY_LOCAL_MACHINE can be opened for
        /// writing; a missing key gives false, and so does a SecurityException.
        /// </summary>
        public bool canDesignerRegister()
        {
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;
            Microsoft.Win32.RegistryKey regSolutionCatalogKey = null;

            try
            {
                regSolutionCatalogKey = regKey.OpenSubKey("Software\\Microsoft\\Office\\InfoPath\\SolutionsCatalog", true);
                return regSolutionCatalogKey != null;
            }
            catch (System.Security.SecurityException se)
            {
                return false;
            }
            finally
            {
                // Runs on every path: closes the subkey if it was opened, then the LocalMachine
                // root handle.
                if (regSolutionCatalogKey != null)
                {
                    regSolutionCatalogKey.Close();
                }
                regKey.Close();
            }
        }

        /// <summary>
        /// applyBindingImpl passes result in as null and treats it still being null after the call
        /// as a failed binding.
        /// </summary>
        public int bind(String signer, ref String result)
        {
            return framework_.bind(signer, ref result);
        }

        public void bind(String signer, IList<String> f, bool isTemplateSigned, bool isPreviousSignatureSigned)
        {
            framework_.bind(signer, f, isTemplateSigned, isPreviousSignatureSigned);
        }

        /// <summary>
        /// Only the two flags go on by reference; the framework gets the list object v refers to,
        /// not the reference itself.
        /// </summary>
        public bool getBoundData(String signatureBlock, ref IList<String> v, ref bool isTemplateSigned, ref bool isPreviousSignatureSigned)
        {
            return framework_.getBoundData(signatureBlock, v, ref isTemplateSigned, ref isPreviousSignatureSigned);
        }

        /// <summary>
        /// Wraps each user field name from the "Fields/UserFields/" preference in angle brackets,
        /// so "Name" becomes "&lt;Name&gt;"; an empty preference list gives an empty array.
        /// </summary>
        public String[] getAutoTextKeysFromRegistry()
        {
            List<String> fieldsList = new List<String>();
            framework_.getPref("Fields/UserFields/", ref fieldsList);
            String[] fields = new String[fieldsList.Count];
            for (int i = 0; i < fieldsList.Count; ++i)
            {
                fields[i] = "<" + fieldsList[i] + ">";
            }
            return fields;
        }

        public bool isFullyTrusted()
        {
            return isFullyTrusted_;
        }

        public bool hasBraviTroControls()
        {
            return hasBraviTroControls_;
        }

        public void relay(int message, object o)
        {
            foreach (IView v in views_)
            {
                v.publish(message, o);
            }
        }

        public void release()
        {
            framework_.release();
        }

        /// <summary>
        /// Returns the xml text of the root's xmlns:prefix attribute, i.e. the whole declaration
        /// xmlns:prefix="uri", which is the form SelectionNamespaces accepts.
        /// </summary>
        private static String getNamespaceValue(IXMLDOMDocument3 x, String nameSpace)
        {
            return x.documentElement.attributes.getNamedItem("xmlns:" + nameSpace).xml;
        }

        /// <summary>
        /// Returns the attribute text of the first node the XPath selects, or null when either the
        /// node or the attribute is missing.
        /// </summary>
        private static String findAttribute(IXMLDOMDocument3 dom, String pathExpression, String attributeName)
        {
            IXMLDOMNode selectionNode = dom.selectSingleNode(pathExpression);
            if (selectionNode == null)
            {
                return null;
            }

            IXMLDOMNode attributeNode = selectionNode.attributes.getNamedItem(attributeName);
            if (attributeNode == null)
            {
                return null;
            }

            return attributeNode.text;
        }

        /// <summary>
        /// Copies the root's declaration for the given prefix into SelectionNamespaces so XPath
        /// using that prefix resolves; a null prefix leaves selection namespaces unset.
        /// </summary>
        private static IXMLDOMDocument3 createDOM(XDocument x, String fileName, String nameSpace)
        {
            IXMLDOMDocument3 dom = createDOM(x, fileName);
            if (nameSpace != null)
            {
                String namespaceValue = getNamespaceValue(dom, nameSpace);
                dom.setProperty("SelectionNamespaces", namespaceValue);
            }

            return dom;
        }

        private static IXMLDOMDocument3 createDOM(XDocument x, String fileName)
        {
            IXMLDOMDocument3 xmlDom = (IXMLDOMDocument3)x.CreateDOM();
            // Validation is off, so the file is parsed without being checked against its schema.
            xmlDom.validateOnParse = false;
            xmlDom.load(fileName);

            return xmlDom;
        }

        /// <summary>
        /// Maps a schema type name, with or without the xsd: prefix, to a framework type and value.
        /// For example "integer" with "12" gives INT holding 12, while "abc" gives INT holding the
        /// noValue resource text. Any other type name, such as xsd:date, gives UNALLOWED_TYPE with
        /// an empty Union.
        /// </summary>
        private static variant_interface.FieldInfo createFieldInfo(String dataType, String name,
                                                                   object value, int fieldInfo)
        {
            variant_interface.Union u = new variant_interface.Union();
            int type = (int)variant_interface.FieldType.UNALLOWED_TYPE;
            switch (dataType)
            {
                case "xsd:string":
                case "string":
                    u.set((String)value);
                    type = (int)variant_interface.FieldType.STRING;
                    break;

                case "xsd:integer":
                case "integer":
                    try
                    {
                        int i = Int32.Parse((String)value);
                        u.set(i);
                    }
                    catch (Exception e)
                    {
                        u.set(Properties.Resources.noValue);
                    }
                    type = (int)variant_interface.FieldType.INT;
                    break;

                case "xsd:double":
                case "double":
                    try
                    {
                        double d = Double.Parse((String)value);
                        u.set(d);
                    }
                    catch (Exception e)
                    {
                        u.set(Properties.Resources.noValue);
                    }
                    type = (int)variant_interface.FieldType.DOUBLE;
                    break;

                case "xsd:boolean":
                case "boolean":
                    try
                    {
                        bool b = Boolean.Parse((String)value);
                        u.set(b);
                    }
                    catch (Exception e)
                    {
                        u.set(Properties.Resources.noValue);
                    }
                    type = (int)variant_interface.FieldType.BOOLEAN;
                    break;
            }

            return new variant_interface.FieldInfo(name, u, fieldInfo, type);
        }

        private bool isBraviTroControlHolder(IXMLDOMNode n)
        {
            // nodeName includes the prefix, so it must match the xd:binding value exactly as
            // written in the view.
            return sigs_.Contains(n.nodeName);
        }

        private static bool isBraviTroHiddenField(IXMLDOMNode n)
        {
            // baseName has no prefix, so every repository element of every signature matches.
            return n.baseName.StartsWith(hiddenFieldName);
        }

        /// <summary>
        /// Collects attributeName from each element with tag node whose filterAttribute text equals
        /// filterValue exactly; elements missing either attribute are skipped, and duplicates are
        /// kept.
        /// </summary>
        private static IList<String> getNodeNamedAttributesFilteredByAttribute(
                IXMLDOMDocument3 dom, String node, String filterAttribute,
                String filterValue, String attributeName)
        {
            IList<String> result = new List<String>();
            IXMLDOMNodeList nodes = dom.getElementsByTagName(node);
            foreach (IXMLDOMNode n in nodes)
            {
                IXMLDOMNode filter = n.attributes.getNamedItem(filterAttribute);
                if (filter == null || filter.text != filterValue)
                {
                    continue;
                }
                IXMLDOMNode target = n.attributes.getNamedItem(attributeName);
                if (target != null)
                {
                    result.Add(target.text);
                }
            }

            return result;
        }

        /// <summary>
        /// Same as the filtered variant above but takes every element with tag node.
        /// </summary>
        private static IList<String> getNodeNamedAttributes(IXMLDOMDocument3 dom, String node, String attributeName)
        {
            IList<String> result = new List<String>();
            IXMLDOMNodeList nodes = dom.getElementsByTagName(node);
            foreach (IXMLDOMNode n in nodes)
            {
                IXMLDOMNode target = n.attributes.getNamedItem(attributeName);
                if (target != null)
                {
                    result.Add(target.text);
                }
            }

            return result;
        }

        /// <summary>
        /// Loads each view file and gathers xd:binding values of object elements whose classid
        /// equals "clsid:" plus the lower-case ctrlGuid, with a case-sensitive comparison, dropping
        /// duplicates across views.
        /// </summary>
        private IList<String> getSignatures(_XDocument3 xx)
        {
            ICollection<String> viewFiles = docInfo_.getViewFiles();
            IList<String> result = new List<String>();
            foreach (String f in viewFiles)
            {
                IXMLDOMDocument3 dom = createDOM((XDocument)xx, f);
                IList<String> sigs = getNodeNamedAttributesFilteredByAttribute(dom, "object", "classid", "clsid:" + ctrlGuid.ToLowerInvariant(), "xd:binding");
                foreach (String sig in sigs)
                {
                    if (!result.Contains(sig))
                    {
                        result.Add(sig);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Depth-first walk over element children that appends one FieldInfo per leaf it can type.
        /// A child is a leaf when it is a control holder (string, FROM_ID) or when the schema
        /// declares an element of that name with a type. Otherwise it may add an entry for a
        /// complex element and its typed attributes, then descends into it. Paths join base names
        /// with CONSTANTS.PATH_DELIMITER: root myFields with child group and grandchild x gives
        /// myFields, delimiter, group, delimiter, x.
        /// </summary>
        private void navigateRecursively(IXMLDOMNode root, String path, IXMLDOMDocument3 sDOM, String exp, String attributeExp, ref List<variant_interface.FieldInfo> uv)
        {
            path += root.baseName;

            for (int i = 0; i < root.childNodes.length; ++i)
            {
                IXMLDOMNode n = root.childNodes.item[i];
                // Text, comment and processing-instruction children are skipped; only elements are
                // typed or descended into.
                if (n.nodeType != DOMNodeType.NODE_ELEMENT /* includes comments */)
                {
                    continue;
                }

                String type = null;
                // Both branches below overwrite this before it is used, so the placeholder never
                // reaches createFieldInfo.
                int fieldInfo = -10; /* DUMMY */
                if (isBraviTroControlHolder(n))
                {
                    fieldInfo = (int)variant_interface.FieldInfoEnum.FROM_ID;
                    type = "string";
                }
                else
                {
                    // Builds //xsd:element[@name='...'] and takes the first declaration of that
                    // name anywhere in the schema, whatever its nesting.
                    type = findAttribute(sDOM, exp + n.baseName + "']", "type");
                    if (type == null)
                    {
                        // If there are no child elements and no attribute, look at whether or not this element
                        // has a complex type.
                        if (n.attributes.length == 0)
                        {
                            IXMLDOMNode complex = sDOM.selectSingleNode(exp + n.baseName + "']");
                            if (complex != null && complex.childNodes.length > 0 && complex.childNodes.item[0].baseName == "complexType")
                            {
                                // A complex element with no attributes gets a string entry for its
                                // own typed value at its own path.
                                variant_interface.FieldInfo fl = createFieldInfo("string", path + CONSTANTS.PATH_DELIMITER + n.baseName, n.nodeTypedValue, (int)variant_interface.FieldInfoEnum.NO_ID);
                                uv.Add(fl);
                            }
                        }

                        // Handle node attributes.
                        foreach (IXMLDOMNode attribute in n.attributes)
                        {
                            // Attribute entries use the path parent, element, attribute joined by
                            // the delimiter, and only attributes declared with a type are added.
                            String at = findAttribute(sDOM, attributeExp + attribute.baseName + "']", "type");
                            if (at != null)
                            {
                                variant_interface.FieldInfo a = createFieldInfo(at, path + CONSTANTS.PATH_DELIMITER + n.baseName + CONSTANTS.PATH_DELIMITER + attribute.baseName, attribute.nodeTypedValue, (int)variant_interface.FieldInfoEnum.NO_ID);
                                uv.Add(a);
                            }
                        }
                    }

                    // Every non-holder child is NO_ID, whether or not a type was found.
                    fieldInfo = (int)variant_interface.FieldInfoEnum.NO_ID;
                }

                // Untyped elements, and hidden elements even when typed, go to the else branch and
                // are descended into, so hidden elements add no entry of their own.
                if (type != null && !isBraviTroHiddenField(n))
                {
                    variant_interface.FieldInfo u = createFieldInfo(type, path + CONSTANTS.PATH_DELIMITER + n.baseName, n.nodeTypedValue, fieldInfo);
                    uv.Add(u);
                }
                else
                {
                    String p = path + CONSTANTS.PATH_DELIMITER;
                    navigateRecursively(n, p, sDOM, exp, attributeExp, ref uv);
                }
            }
        }

        /// <summary>
        /// Walks the live form DOM, not sampledata.xml. The my namespace is set so "/my:" plus the
        /// root name selects the form root, and myschema.xsd is loaded with its xsd prefix to
        /// supply the type lookups.
        /// </summary>
        private void navigate(XDocument x, ref List<variant_interface.FieldInfo> uv)
        {
            IXMLDOMDocument3 xmlDom = (IXMLDOMDocument3)x.DOM;

            // Setting the namespace for my: ...
            String nameSpace = getNamespaceValue(xmlDom, "my");
            xmlDom.setProperty("SelectionNamespaces", nameSpace);

            // Jump to the form.
            IXMLDOMNode root = xmlDom.selectSingleNode("/my:" + docInfo_.getRoot());

            IXMLDOMDocument3 schema = createDOM(x, "myschema.xsd", "xsd");

            String pathExpression = "//xsd:element[@name='";
            String attributeExpression = "//xsd:attribute[@name='";

            navigateRecursively(root, "", schema, pathExpression, attributeExpression, ref uv);
        }

        /// <summary>
        /// True only when a form is current and every signature in sigs_ has non-empty binding text
        /// in sampledata.xml; an empty sigs_ gives true.
        /// </summary>
        public bool isBound()
        {
            XDocument x = getCurrentDocument();
            if (x == null)
            {
                return false;
            }

            IXMLDOMDocument3 dom = createDOM(x, "sampledata.xml", "my");
            foreach (String sig in sigs_)
            {
                String qualified_sig = CONSTANTS.getQualifiedName(sig);
                IXMLDOMNode n = getHiddenNode(dom, qualified_sig, bindingRepos);
                if (n == null || n.text == null || n.text.Length == 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Appends element kid under the first element with tag parent. attrs holds alternating
        /// names and values, so {"name","x","type","xsd:string"} gives name="x" type="xsd:string".
        /// Returns false and changes nothing when no parent element exists.
        /// </summary>
        private bool setChild(IXMLDOMDocument3 sDOM, String parent, String kid, String[] attrs)
        {
            IXMLDOMNodeList nodeList = sDOM.getElementsByTagName(parent);
            if (nodeList == null || nodeList.length < 1)
            {
                return false;
            }

            IXMLDOMNode childNode = sDOM.createElement(kid);
            if (attrs != null)
            {
                for (int i = 0; i < attrs.Length; i += 2)
                {
                    IXMLDOMAttribute a = sDOM.createAttribute(attrs[i]);
                    a.text = attrs[i + 1];
                    childNode.attributes.setNamedItem(a);
                }
            }

            nodeList.item[0].appendChild(childNode);
            return true;
        }

        private bool setChild(IXMLDOMDocument3 sDOM, String parent, String kid)
        {
            return setChild(sDOM, parent, kid, null);
        }

        /// <summary>
        /// No forms gives null, one form gives that form, and several give the active window's
        /// form, or null when there is no active window.
        /// </summary>
        private XDocument getCurrentDocumentImpl()
        {
            switch (ip_.XDocuments.Count)
            {
                case 0:
                    return null;

                case 1:
                    return ip_.XDocuments[0];

                default:
                    if (ip_.ActiveWindow != null)
                    {
                        Window w = ip_.ActiveWindow;
                        return w.XDocument;
                    }
                    return null;
            }
        }

        private XDocument getCurrentDocument()
        {
            // Also alerts cantGetCrtDoc when forms are open but none could be chosen.
            XDocument xDocument = getCurrentDocumentImpl();
            // Alerts go through the first open form. When no forms are open, there is none to
            // alert through.
            if (xDocument == null && ip_.XDocuments.Count > 0)
            {
                ip_.XDocuments[0].UI.Alert(Properties.Resources.cantGetCrtDoc);
            }
            return xDocument;
        }

        /*
         *  Grab the information about the xdocument 
         */
        private void grabInfo(XDocument currentDoc)
        {
            // Reads the solution manifest. isFullyTrusted_ is true only when exactly one
            // xsf:xDocumentClass has requireFullTrust="yes". It collects the xsf:file names, the
            // rootElement property and a map from each view caption to its mainpane transform
            // file, then builds docInfo_.
            Solution s = currentDoc.Solution;
            IXMLDOMDocument3 m = (IXMLDOMDocument3)s.DOM;

            IList<String> ftValue = getNodeNamedAttributes(m, "xsf:xDocumentClass", "requireFullTrust");
            isFullyTrusted_ = false;
            if (ftValue != null && ftValue.Count == 1 && ftValue[0] == "yes")
            {
                isFullyTrusted_ = true;
            }

            IList<String> files = getNodeNamedAttributes(m, "xsf:file", "name");
            if (files == null || files.Count <= 0)
            {
                // Alerts through the first open form rather than currentDoc, and returns without
                // replacing docInfo_.
                ip_.XDocuments[0].UI.Alert(Properties.Resources.damagedManifest);
                return;
            }
            // manifest.xsf is appended so applyBinding's loop rewrites it and passes it to
            // compress together with the listed files.
            files.Add("manifest.xsf");

            // Grab the root element here and keep track of it for user interface stuff.
            String rootElement = findAttribute(m, "//xsf:property [@name='rootElement']", "value");

            IXMLDOMNodeList viewList = m.getElementsByTagName("xsf:view");
            IDictionary<String, String> viewNameFileMap = new Dictionary<String, String>();

            // Need to register the view too.
            foreach (IXMLDOMNode viewNode in viewList)
            {
                IXMLDOMNode captionNode = viewNode.attributes.getNamedItem("caption");
                IXMLDOMNode mainpaneNode = null;

                foreach (IXMLDOMNode childrenNode in viewNode.childNodes)
                {
                    // Only the first mainpane child is used; if it has no transform attribute,
                    // mainpaneNode stays null and the manifest is reported as damaged.
                    if (childrenNode.baseName == "mainpane")
                    {
                        mainpaneNode = childrenNode.attributes.getNamedItem("transform");
                        break; // WARNING!
                    }
                }

                if (mainpaneNode == null)
                {
                    ip_.XDocuments[0].UI.Alert(Properties.Resources.damagedManifest);
                    return;
                }

                // A repeated caption makes Dictionary.Add throw ArgumentException, which action
                // catches and reports through sendInfo.
                viewNameFileMap.Add(captionNode.text, mainpaneNode.text);
            }
            docInfo_ = new DocInfo(files, viewNameFileMap, rootElement, currentDoc);
        }

        /// <summary>
        /// Binds every framework signature whose text ends with the qualified name; bound and
        /// result reflect the last such call. When no binding text is produced, it alerts with the
        /// signature and result (0 if nothing matched); otherwise it writes the text into the
        /// hidden binding element.
        /// </summary>
        private void applyBindingImpl(IXMLDOMDocument3 sDOM, String sig)
        {
            IXMLDOMNodeList codes = sDOM.getElementsByTagName(sig);

            String qualifiedSig = CONSTANTS.getQualifiedName(sig);
            IList<String> signatures = framework_.getSignatures();
            String bound = null;
            int result = 0;
            foreach (String s in signatures)
            {
                if (s.EndsWith(qualifiedSig))
                {
                    result = bind(s, ref bound);
                }
            }

            if (bound == null)
            {
                ip_.XDocuments[0].UI.Alert(String.Format(Properties.Resources.segBuildError, sig, result));
            }
            else
            {
                IXMLDOMNode hiddenBinding = getHiddenNode(sDOM, qualifiedSig, bindingRepos);
                hiddenBinding.text = bound;
            }
        }

        private IXMLDOMNode getHiddenNode(IXMLDOMDocument3 dom, String sig, int posInREPOS)
        {
            // getElementsByTagName matches the full prefixed name, so the hidden element must be
            // written with the my prefix; null when there is none.
            String armoredSig = "my:" + hiddenFieldName + CONSTANTS.REPOS[posInREPOS] + sig;
            IXMLDOMNodeList codeList = dom.getElementsByTagName(armoredSig);
            if (codeList != null && codeList.length != 0)
            {
                return codeList.item[0];
            }
            return null;
        }

        /// <summary>
        /// Adds the hidden elements under the root element of a data DOM, one per REPOS entry for
        /// each signature plus a single detailsRepos element. If REPOS held detailsRepos and two
        /// other entries, two signatures would give 2*2+1 = 5 elements.
        /// </summary>
        private void createField(IXMLDOMDocument3 sDOM)
        {
            String root = "my:" + docInfo_.getRoot();

            for (int i = 0; i < sigs_.Count; ++i)
            {
                String sig = CONSTANTS.getQualifiedName(sigs_[i]);
                foreach (String s in CONSTANTS.REPOS)
                {
                    // The details repository must be EXACTLY the same for all signatures.
                    if (i > 0 && s == detailsRepos)
                    {
                        continue;
                    }
                    String allSig = (s == detailsRepos) ? s : s + sig;
                    setChild(sDOM, root, "my:" + hiddenFieldName + allSig);
                }
            }
        }

        /// <summary>
        /// For each name that createField uses, adds a top-level string declaration under
        /// xsd:schema and a reference with minOccurs 0 in the first xsd:sequence in document order,
        /// so data without these elements still validates.
        /// </summary>
        private void createFieldInSchema(IXMLDOMDocument3 sDOM)
        {
            for (int i = 0; i < sigs_.Count; ++i)
            {
                String sig = CONSTANTS.getQualifiedName(sigs_[i]);
                foreach (String s in CONSTANTS.REPOS)
                {
                    // The details repository must be EXACTLY the same for all signatures.
                    if (i > 0 && s == detailsRepos)
                    {
                        continue;
                    }

                    String allSig = (s == detailsRepos) ? s : s + sig;
                    setChild(sDOM, "xsd:schema", "xsd:element", new String[] {"name", hiddenFieldName + allSig , "type", "xsd:string"});
                    setChild(sDOM, "xsd:sequence", "xsd:element", new String[] {"ref", "my:" + hiddenFieldName + allSig , "minOccurs", "0" });
                }
            }
        }

        private int extractScriptFile(String uri, String file, String destination)
        {
            // Adapt the InfoPath URI to a "usable" path.
            String fileIn = uri.Replace("%20", " ");
            fileIn = fileIn.StartsWith("file:") ? fileIn.Substring(8) : fileIn;

            // Quotes cannot appear in file names; strip them so they cannot break the argument list.
            fileIn = fileIn.Replace("\"", "");
            file = file.Replace("\"", "");
            destination = destination.Replace("\"", "");

            // The -F option allows us to override the name of the scripting file.
            String args = file + " \"" + destination + "." + "\"";
            
            // Prepare a process that calls the CAB expand on the manifest.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("expand");
            start.Arguments = "\"" + fileIn + "\"" + " -F:" /* Override name of the scripting file */ + args;
            start.RedirectStandardOutput = true;
            start.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden; 
            start.UseShellExecute = false;
    
            // Start it.
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(start);
            System.IO.StreamReader reader = p.StandardOutput;

            // Wait for the process to exit. Wait for a max of 2 seconds before giving up.
            p.WaitForExit(2000);

            // At this point. If exited.
            if (p.HasExited)
            {
                // Rid of remaining output... 
                reader.ReadToEnd();
                // Output is drained before the exit code is read and the process disposed.
                int exitCode = p.ExitCode;
                p.Dispose();
                return exitCode;
            }
            // Now if process didn't exit within 2 seconds, something is wrong: it is stopped.
            p.Kill();
            p.Dispose();
            return infoPathError;
        }

        /// <summary>
        /// Writes a rebound copy of every solution file into path, then compresses them into
        /// fullPath, registers pathWithSlash plus fileName and writes a log. sampledata.xml and
        /// template.xml get hidden fields, the schema gets their declarations, and manifest.xsf and
        /// the template's processing instruction get the same new name stamp. Other XML files are
        /// resaved unchanged, and any remaining files are extracted from the solution cabinet.
        /// </summary>
        public void applyBinding(string fileName, string path, string fullPath)
        {
            XDocument currentDoc = getCurrentDocument();
            if (currentDoc == null)
            {
                return;
            }

            // Every output file is written as path, a backslash and the file name.
            String pathWithSlash = path + "\\";
            IList<string> files = docInfo_.getFiles();
            DateTime now = DateTime.Now;
            // The stamp is built from day, month, year, hour, minute, second and millisecond. For
            // example, 5 March 2024 at 12:00:07.042 gives "...:5-3-2024-12-0-7-42".
            string now_time = "urn:frm:bound:ralnevio:" + now.Day + "-" + now.Month + "-" + now.Year + "-" + now.Hour + "-" + now.Minute + "-" + now.Second + "-" + now.Millisecond;

            try
            {
                // Create the field.
                foreach (String file in files)
                {
                    IXMLDOMDocument3 dom = null;
                    switch (file)
                    {
                        case "sampledata.xml":
                            // Only sampledata.xml receives binding text; template.xml gets the
                            // hidden elements empty.
                            dom = createDOM(currentDoc, "sampledata.xml", "my");
                            createField(dom);
                            for (int i = 0; i < sigs_.Count; ++i)
                            {
                                applyBindingImpl(dom, sigs_[i]);
                            }
                            break; // WARNING!

                        case "template.xml":
                            // The template is built from the live form DOM serialized and
                            // reparsed, not from a file in the solution.
                            dom = (IXMLDOMDocument3)currentDoc.CreateDOM();
                            dom.validateOnParse = false;
                            String literalDom = currentDoc.DOM.xml;
                            dom.loadXML(literalDom);
                            IXMLDOMNode processingInstructionNode = dom.selectSingleNode("processing-instruction(\"mso-infoPathSolution\")");
                            String value = processingInstructionNode.text;
                            
                            // Remove the "href" and the "name" attributes (if any) in order the protections mechanism
                            // to kick in.
                            int indexOfHref = value.IndexOf("href");
                            if (indexOfHref > -1)
                            {
                                // The attribute ends at the quote that closes its value. The +1
                                // keeps the closing quote inside the removed span.
                                int indexOfHrefEnd = value.IndexOf('"', value.IndexOf('"', indexOfHref) + 1) + 1;
                                // For `a href="f.xsn" b` this cuts the 12-character span
                                // href="f.xsn", leaving `a  b`.
                                value = value.Remove(indexOfHref, indexOfHrefEnd - indexOfHref);
                            }

                            int indexOfName = value.IndexOf("name");
                            if (indexOfName > -1)
                            {
                                int indexOfNameEnd = value.IndexOf('"', value.IndexOf('"', indexOfName) + 1) + 1;
                                value = value.Remove(indexOfName, indexOfNameEnd - indexOfName);
                            }

                            // Finally, add the name in.
                            value = value + " name=\"" + now_time + "\" ";
                            processingInstructionNode.text = value;

                            createField(dom);
                            break; // WARNING!

                        case "myschema.xsd":
                            dom = createDOM(currentDoc, "myschema.xsd");
                            createFieldInSchema(dom);
                            break; // WARNING!

                        case "manifest.xsf":
                            // Add unique element to manifest.xsf
                            dom = createDOM(currentDoc, "manifest.xsf", "xsf");
                            IXMLDOMNode xdc = dom.selectSingleNode("//xsf:xDocumentClass");

                            // publishUrl is removed and name is created or overwritten with the
                            // same stamp used in template.xml.
                            xdc.attributes.removeNamedItem("publishUrl");
                            IXMLDOMNode nameAttribute = xdc.attributes.getNamedItem("name");
                            if (nameAttribute == null)
                            { /* create one */
                                IXMLDOMAttribute name = dom.createAttribute("name");
                                name.text = now_time;
                                xdc.attributes.setNamedItem(name);
                            }
                            else
                            {
                                nameAttribute.text = now_time;
                            }
                            break; // WARNING!

                        default:
                            // Only XML files are loaded and saved again; any other file (scripts,
                            // code, images) is extracted as it is.
                            if (!file.EndsWith(".xml") && !file.EndsWith(".xsd") && !file.EndsWith(".xsl"))
                            {
                                // The exe goes through the solution file and extracts the script (or any file) we need.
                                int res = extractScriptFile(currentDoc.Solution.URI, file, pathWithSlash);
                                if (res != 0)
                                {
                                    ip_.XDocuments[0].UI.Alert(file + " couldn't be extracted from " + currentDoc.Solution.URI + ". Reason: " + res);
                                }

                                // The file itself doesnt' need to be modified. It's all in the parsing and extraction
                                // of it from the compressed solution file that the work is done.
                                dom = null;
                                break; // WARNING!
                            }

                            // Loaded and saved unchanged, so the output folder holds a complete
                            // copy.
                            dom = createDOM(currentDoc, file);
                            break;
                    }

                    // ...and the file.
                    if (dom != null)
                    {
                        dom.save(pathWithSlash + file);
                    }
                }

                // Receives every name in files, manifest.xsf included; a nonzero result throws
                // into the catch below.
                int compressionResult = framework_.compress(fullPath, pathWithSlash, files);
                if (compressionResult != 0)
                {
                    throw new Exception("compression failed");
                }

                ExternalApplication ea = new ExternalApplication();
                // Registers the new file in InfoPath, overwriting an existing registration of the
                // same path.
                ip_.RegisterSolution(pathWithSlash + fileName, "overwrite");
                ip_.XDocuments[0].UI.Alert(pathWithSlash + fileName + " succesfully created.");

                // Let's log stuff (and hide it from the outsise world).
                IList<String> signatures = framework_.getSignatures();

                StringBuilder b = new StringBuilder();

                foreach (String sig in signatures)
                {
                    IList<String> fields = new List<String>();
                    bool isTemplateSigned = false;
                    bool isPreviousSignatureSigned = false;
                    bool bindingResult = framework_.getBoundData(sig, fields, ref isTemplateSigned, ref isPreviousSignatureSigned);
                    if (bindingResult)
                    {
                        b.Append("*****BOUND DATA: ");
                        b.Append(sig);
                        b.Append("*****\n");
                        for (int i = 0; i < fields.Count; i += 2)
                        {
                            b.Append(fields[i]);
                            b.Append("->");
                            b.Append(fields[i + 1]);
                            b.Append("\n");
                        }

                        b.Append("isTemplateSigned: ");
                        b.Append(isTemplateSigned);

                        b.Append("\nisPreviousSigSigned: ");
                        b.Append(isPreviousSignatureSigned);
                        b.Append("\n");
                    }
                    else
                    {
                        b.Append("*****CANNOT EXTRACT BOUND DATA: ");
                        b.Append(sig);
                        b.Append("*****\n");
                    }
                }

                // Written beside the output as fileName followed by "_binder_log.txt".
                framework_.writeTo(pathWithSlash + fileName + "_binder_log.txt", b.ToString());

            }
            catch (Exception e)
            {
                // Any failure is alerted and the packaged file is deleted; files already written
                // into path stay.
                ip_.XDocuments[0].UI.Alert(e.Message);
                System.IO.File.Delete(pathWithSlash + fileName);
            }
        }

        /// <summary>
        /// Returns the first framework signature ending with sig, or null for a null or empty sig
        /// or when none matches.
        /// </summary>
        private String getSignatureWithPath(String sig)
        {
            if (sig == null || sig.Length == 0)
            {
                return null;
            }
            
            IList<String> signatures = framework_.getSignatures();
            foreach (String s in signatures)
            {
                if (s.EndsWith(sig))
                {
                    return s;
                }
            }

            return null;
        }

        /// <summary>
        /// ALL_OK when every string of r equals some string of l, UNKNOWN at the first missing one;
        /// an empty r gives ALL_OK, and repeats in r need only one match.
        /// </summary>
        private int containsAll(IList<String> l, IList<String> r)
        {
            foreach (String i in r)
            {
                bool found = false;
                foreach (String j in l)
                {
                    if (i == j)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return (int)variant_interface.IERRORS.UNKNOWN;
                }
            }

            return (int)variant_interface.IERRORS.ALL_OK;
        }

        public int import(String path, String file, IList<String> existingSignatures, IList<String> existingFields)
        {
            return importImpl(path, file, existingSignatures, existingFields);
        }

        /// <summary>
        /// Pushes the framework's signatures and fields to the views first, so they are updated
        /// even when formNotLoaded is returned. It then unbinds each signature's stored binding
        /// text, stopping at the first error, and checks that every signature's bound data decodes.
        /// When reading from a packaged form, it also checks that every bound field name is in
        /// existingFields.
        /// </summary>
        private int importImpl(String path, String file, IList<String> existingSignatures, IList<String> existingFields)
        {
            foreach (IView v in views_)
            {
                v.initBoundData(framework_.getSignatures(), framework_.getFields(), (IDocInfo)docInfo_);
            }

            XDocument currentDoc = getCurrentDocument();
            if (currentDoc == null)
            {
                return formNotLoaded;
            }

            // If any argument is non-null, the data is read from a separate packaged form. Its
            // sampledata.xml is first extracted into path; a failed extraction is returned.
            bool fromTheBag = (path != null || file != null || existingSignatures != null || existingFields != null);

            IXMLDOMDocument3 sampledata = null;
            if (fromTheBag)
            {
                // Source is path, a backslash and file; since it has no file: prefix,
                // extractScriptFile uses it unchanged, and sampledata.xml lands in path.
                int extractionResult = extractScriptFile(path + "\\" + file, "sampledata.xml", path);
                if (extractionResult != 0)
                {
                    return extractionResult;
                }
                sampledata = createDOM(currentDoc, path + "\\sampledata.xml", "my");
            }
            else
            {
                sampledata = createDOM(currentDoc, "sampledata.xml", "my");
            }

            foreach (String sig in sigs_)
            {
                String qualified_sig = CONSTANTS.getQualifiedName(sig);

                IXMLDOMNode n = getHiddenNode(sampledata, qualified_sig, bindingRepos);
                // Signatures with no stored binding text are skipped here, though the loop below
                // still checks them.
                if (n != null && n.text != null && n.text.Length != 0)
                {
                    String signatureWithPath = getSignatureWithPath(qualified_sig);
                    if (signatureWithPath == null)
                    {
                        return signatureNotExtracted;
                    }

                    // Remove historical binding data...
                    int unbindResult = framework_.unbind(signatureWithPath, n.text, "", "", null, "", null);

                    // ...to verify the new one.
                    if (unbindResult != (int)variant_interface.IERRORS.ALL_OK)
                    {
                        return unbindResult;
                    }
                }
            }

            // At this point, the bound field should not exist anymore. Remind to restore them if an error occurred.
            foreach (String sig in sigs_)
            {
                IList<String> fieldList = new List<String>();
                bool isTemplateSigned = false;
                bool isPreviousSignatureSigned = false;
                String qualified_sig = CONSTANTS.getQualifiedName(sig);
                String signatureWithPath = getSignatureWithPath(qualified_sig);
                bool ok = framework_.getBoundData(signatureWithPath, fieldList, ref isTemplateSigned, ref isPreviousSignatureSigned);
                if (!ok)
                {
                    return cannotDecodeBoundData;
                }

                IList<String> flatList = new List<String>();
                // Keeps the names at even indexes, so {"a","1","b","2"} becomes {"a","b"}.
                for (int i = 0; i < fieldList.Count; i += 2)
                {
                    flatList.Add(fieldList[i]);
                }

                if (fromTheBag)
                {
                    int result = containsAll(existingFields, flatList);
                    if (result != (int)variant_interface.IERRORS.ALL_OK)
                    {
                        return missingFields;
                    }
                }
            }

            return (int)variant_interface.IERRORS.ALL_OK;
        }

        public int viewBinding()
        {
            // All-null arguments read the form's own sampledata.xml and skip the field-list check.
            return importImpl(null, null, null, null);
        }

        private bool createGenericDocument(XDocument x)
        {
            // sigs_ must be set before navigate, because isBraviTroControlHolder reads it during
            // the walk.
            sigs_ = getSignatures((_XDocument3)x);
            List<variant_interface.FieldInfo> uv = new List<variant_interface.FieldInfo>();
            navigate(x, ref uv);
            return framework_.createGenericDocument(uv);
        }

        private XDocument resolveXDoc<X>(X x)
        {
            XDocument d = null;
            // For a value-type X this test is false, so the cast below is attempted.
            if (x == null)
            {
                d = getCurrentDocument();
            }
            else
            {
                try
                {
                    // A value that is not an XDocument throws InvalidCastException here, which is
                    // swallowed and leaves d null.
                    d = (XDocument)(Object)x;
                }
                catch (Exception ex)
                {
                }
            }

            return d;
        }

        private XDocument actionImpl<X> (X x)
        {
            XDocument d = resolveXDoc(x);
            if (d == null)
            {
                // Tells the views when no form could be resolved; the caller sees the null.
                sendInfo(new Info(Properties.Resources.noForms));
            }

            return d;
        }

        /// <summary>
        /// Resolves the form, reads its manifest and builds the generic document. Returns true and
        /// sends bound data to the views only when the framework reports controls and the manifest
        /// asks for full trust; exceptions are sent to the views as info and give false.
        /// </summary>
        public bool action<X>(X x, Office_AddIn.TagTypeLoadGenericDocument t)
        {
            try
            {
                XDocument d = actionImpl(x);
                if (d == null)
                {
                    return false;
                }

                grabInfo(d);

                // Do we have BraviTro controls
                hasBraviTroControls_ = createGenericDocument(d);
                if (hasBraviTroControls_ && isFullyTrusted_)
                {
                    // Now tell the bound of the document (sadly this is abstract away and we cannot generalize
                    // this to a desktop version).
                    foreach (IView v in views_)
                    {
                        v.initBoundData(framework_.getSignatures(), framework_.getFields(), (IDocInfo)docInfo_);
                    }

                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                sendInfo(new Info(e.Message));
                return false;
            }
        }

        public bool isActiveWindow(object o)
        {
            // True only for a WindowObject whose Active is true.
            WindowObject window = o as WindowObject;
            if (window == null)
            {
                return false;
            }
            
            return window != null && window.Active;
        }

        public bool isLastWindow()
        {
            // True when exactly one InfoPath window is open.
            return ip_.Windows.Count == 1;
        }

        public void sendInfo(Office_AddIn.Info x)
        {
            // Info messages are published with Error(0) to every attached view.
            Office_AddIn.Error e = new Office_AddIn.Error(0);
            publish(x.msg, e);
        }

        private void publish<T>(T data, Office_AddIn.Error err)
        {
            foreach (IView v in views_)
            {
                v.displayDataOrError(data, err);
            }
        }

        /// <summary>
        /// Snapshot of one form's file list, root element, view caption-to-file map and per-view
        /// counts of bound names; the constructor loads every view file to build the counts.
        /// </summary>
        private class DocInfo : IDocInfo
        {
            /// <summary>
            /// The same list grabInfo built, manifest.xsf included.
            /// </summary>
            public readonly IList<String> files_;
            private String rootElement_;
            private XDocument doc_;
            private IDictionary<String, String> viewNameFileMap_;
            private IDictionary<String, IDictionary<String, int> > viewItems_ = new Dictionary<String, IDictionary<String, int> >();

            public DocInfo(IList<String> files, IDictionary<String, String> viewNameFileMap, String root, XDocument doc)
            {
                files_ = files;
                rootElement_ = root;
                doc_ = doc;
                viewNameFileMap_ = viewNameFileMap;
                foreach (String viewName in viewNameFileMap_.Keys)
                {
                    viewItems_.Add(viewName, getViewNodes(viewNameFileMap_[viewName]));
                }
            }

            public ICollection<String> getViews()
            {
                // Live key and value views of the map, in its enumeration order.
                return viewNameFileMap_.Keys;
            }

            public ICollection<String> getViewFiles()
            {
                return viewNameFileMap_.Values;
            }

            public IList<String> getFiles()
            {
                return files_;
            }

            public String getRoot()
            {
                return rootElement_;
            }

            /// <summary>
            /// Returns the first view, in dictionary enumeration order, whose names include every
            /// entry of hierarchy; an empty hierarchy matches the first view. When none matches, it
            /// alerts with the entries joined by ", " and returns null.
            /// </summary>
            public String getViewOf(IList<String> hierarchy)
            {
                foreach (String v in viewItems_.Keys)
                {
                    IDictionary<String, int> viewItems = viewItems_[v];
                    bool match = true;
                    foreach (String xPath in hierarchy)
                    {
                        if (!viewItems.ContainsKey(xPath))
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match)
                    {
                        return v;
                    }
                }

                doc_.UI.Alert(String.Format(Properties.Resources.bagErrorInView, String.Join(", ", hierarchy)));
                return null;
            }

            /// <summary>
            /// Loads a view file with the xd prefix and counts every match attribute and xd:binding
            /// attribute by name. When CONSTANTS.getQualifiedNames yields more than one part the
            /// second is the key, otherwise the first, so a name seen twice counts 2.
            /// </summary>
            private IDictionary<String, int> getViewNodes(String view)
            {
                IXMLDOMDocument3 defaultXsf = createDOM(doc_, view, "xd");
                IXMLDOMNodeList sigs = defaultXsf.selectNodes("//@match | //@xd:binding");
                Dictionary<String, int> items = new Dictionary<String, int>(sigs.length);
                foreach (IXMLDOMNode s in sigs)
                {
                    String[] s_or_p = CONSTANTS.getQualifiedNames(s.text);
                    String key = (s_or_p.Length > 1) ? s_or_p[1] : s_or_p[0];
            
                    try
                    {
                        // Add throws ArgumentException for an existing key, and the catch then
                        // increments its count.
                        items.Add(key, 1);
                    }
                    catch (System.ArgumentException e)
                    {
                        // Already there... count++
                        items[key] = items[key] + 1;
                    }
                }

                return items;
            }
        }
    }
}
