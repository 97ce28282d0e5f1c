/*
 * Shows one complex XML element as a list of child editors, keeping the list, the element's XML
 * and the schema in step. Element children that have element children of their own become nested
 * RecordEditors; the rest get a leaf editor chosen by schema type code. From the schema sequence
 * the record works out which child names may still be added (count below maxOccurs) and which
 * editors may be deleted (count above minOccurs). A new child is inserted at its place in schema
 * order and the document is validated. The change then goes up the ParentRecord chain to the main
 * window, as do the modified and translation-table flags. GetXml rebuilds the tree from the
 * editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media;
using System.Xml.Schema;
using System.Windows.Input;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for RecordEditor.xaml
    /// </summary>
    public partial class RecordEditor : PropertyEditorBase
    {
        public XmlSchemaInfo SchemaInfo;
        public string PropertyDescription;
        /// <summary>
        /// Schema element declarations from this record's sequence that can still be added. It is
        /// rebuilt by UpdateAddPropertyList and read to build and answer the add menu.
        /// </summary>
        XmlSchemaObjectCollection addPropertyList;
        /// <summary>
        /// Child element names in the order the schema sequence declares them. It stays null when
        /// the content particle is not a sequence.
        /// </summary>
        string[] elementListOrder;
        public M4ConfigWindow MainWindow;
        /// <summary>
        /// MainWindow is stored before Initialize because building the children passes it on to
        /// nested records.
        /// </summary>
        public RecordEditor(XmlElement elem, M4ConfigWindow mainWin)
        {           
            this.InitializeComponent();

            XElem = elem;
            DeletePropButton = DeletePropertyButton;
            PropBorder = PropNameBorder;
            PropName = PropertyName;
            MainWindow = mainWin;
            
            Initialize();            
        }
        /// <summary>
        /// Works depth-first: a nested record counts as valid only if all of its editors are, and
        /// the scan stops at the first invalid one. An empty list counts as error free.
        /// </summary>
        public bool IsErrorFree()
        {
            bool retBool = true;
            foreach (PropertyEditorBase prop in PropertyList.Items)
            {
                if (prop is RecordEditor)
                    retBool = ((RecordEditor)prop).IsErrorFree();
                else
                    retBool = prop.IsValid;
                if (retBool == false)
                    break;
            }
            return retBool;
        }
        public void Initialize()
        {
            PropertyName.Content = XElem.Name;
            // Children are added first because the add list and the delete buttons are computed by
            // counting the editors this creates.
            AddChildren();
            SetName();
            // The collection must exist before UpdateAddPropertyList, which starts by clearing it.
            addPropertyList = new XmlSchemaObjectCollection();
            UpdateAddPropertyList();
            
            UpdateListItemDeleteButtons();
            SetElementListOrder();
        }
        public void UpdateListItemDeleteButtons()
        {
            foreach (PropertyEditorBase elem in PropertyList.Items)
            {
                XmlSchemaParticle element = elem.XElem.SchemaInfo.SchemaElement;
                // Example: with minOccurs 1 and two editors of that element, both show a delete
                // button. Once one is gone the count is 1 and the remaining button is collapsed.
                if (element.MinOccurs < GetElementCount(elem.XElem.SchemaInfo.SchemaElement.Name))
                {
                    elem.DeletePropButton.Visibility = Visibility.Visible;
                }
                else
                {
                    elem.DeletePropButton.Visibility = Visibility.Collapsed;
                }
            }
        }
        public void SetElementListOrder()
        {
            XmlSchemaComplexType complexType = (XmlSchemaComplexType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;

            if (complexType.ContentTypeParticle is XmlSchemaSequence)
            {
                XmlSchemaSequence seq = (XmlSchemaSequence)complexType.ContentTypeParticle;
                int count = 0;
                elementListOrder = new string[seq.Items.Count];
                foreach (XmlSchemaElement elem in seq.Items)
                {
                    elementListOrder[count] = elem.Name;
                    count++;
                }
            }
        }
        public void UpdateAddPropertyList()
        {
            addPropertyList.Clear();
            XmlSchemaComplexType complexType = (XmlSchemaComplexType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;
            if (complexType.ContentTypeParticle is XmlSchemaSequence)
            {
                XmlSchemaSequence sequence = (XmlSchemaSequence)complexType.ContentTypeParticle;
                foreach (XmlSchemaObject obj in sequence.Items)
                {
                    XmlSchemaElement elem = ((XmlSchemaElement)obj);                
                    int elemCount = GetElementCount(elem.Name);
                    // An unbounded element has MaxOccurs of decimal.MaxValue, so it stays addable.
                    // With maxOccurs 2 and two editors present, it drops out of the list.
                    if (elem.MaxOccurs > elemCount)
                    {
                        addPropertyList.Add(elem);

                    }
                }
            }
            if (addPropertyList.Count == 0)
            {
                AddPropertyButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                AddPropertyButton.Visibility = Visibility.Visible;
            }
        }
        public void DeleteChild(XmlElement deleteElem)
        {
            // Only the XML child is removed; the editor list and the add and delete state are left
            // unchanged.
            XElem.RemoveChild(deleteElem);
        }
        /// <summary>
        /// Counts editors in PropertyList by the name of their schema declaration, not XML
        /// children, so the result reflects the list as currently shown.
        /// </summary>
        private int GetElementCount(string name)
        {
            int retCount = 0;
            foreach (PropertyEditorBase prop in PropertyList.Items)
            {
                if (prop.XElem.SchemaInfo.SchemaElement.Name == name)
                {
                    retCount++;
                }
            }
            return retCount;
        }
        public void RefreshList(XmlElement newElement)
        {
            // Each level passes up the parent node of what it received, which is its own element.
            // The main window therefore gets the root record's direct child that contains the new
            // element. Example: a child added two levels below the root reaches MainWindow.Update
            // as the element of the root's child record, while one added in the root itself is
            // passed as is.
            if (ParentRecord != null)
                ParentRecord.RefreshList(newElement?.ParentNode as XmlElement);
            else
            {
                MainWindow.Update(newElement);
            }
        }
        public int AddSingleChild(XmlElement newElem, bool insert)
        {
            // The presence of any element child, not the schema type, decides between a nested
            // record and a leaf editor. Text and comment nodes are ignored.
            bool hasChildren = false;
            foreach (XmlNode node in newElem.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    hasChildren = true;
                    break;
                }
            }

            if (hasChildren)
            {
                RecordEditor newRecord = new RecordEditor(newElem, MainWindow);
                // ParentRecord is set only after the nested record's constructor has already built
                // its own children.
                newRecord.ParentRecord = this;
                newRecord.MainWindow = MainWindow;
                PropertyList.Items.Add(newRecord);
                newRecord.AnnotBox = AnnotBox;
            }
            else
            {
                if (newElem.SchemaInfo.SchemaElement != null)
                {
                    switch (newElem.SchemaInfo.SchemaElement.ElementSchemaType.TypeCode)
                    {
                        case XmlTypeCode.Int:
                            return AddIntegerEditor(newElem, insert, System.Int32.MinValue, System.Int32.MaxValue);

                        case XmlTypeCode.UnsignedInt:
                            return AddIntegerEditor(newElem, insert, 0, System.Int32.MaxValue);

                        case XmlTypeCode.Short:
                            return AddIntegerEditor(newElem, insert, System.Int16.MinValue, System.Int16.MaxValue);

                        case XmlTypeCode.UnsignedShort:
                            return AddIntegerEditor(newElem, insert, 0, System.UInt16.MaxValue);

                        case XmlTypeCode.Byte:
                            return AddIntegerEditor(newElem, insert, System.SByte.MinValue, System.SByte.MaxValue);

                        case XmlTypeCode.UnsignedByte:
                            return AddIntegerEditor(newElem, insert, 0, System.Byte.MaxValue);

                        // A string becomes a combo box or a text box depending on its facets.
                        // Booleans always use the combo box, which offers true and false.
                        case XmlTypeCode.String:
                            return MakeStringTypeDecision(newElem, insert);
                            
                        case XmlTypeCode.Boolean:
                            return AddComboBoxEditor(newElem, insert);

                        case XmlTypeCode.Float:
                            return AddFloatEditor(newElem, insert);

                        default:
                            return AddTextEditor(newElem, insert);
                           
                    }
                }
                else
                    return AddTextEditor(newElem, insert);
            }
            // Nested records return 0 here; leaf editors return their index in PropertyList from
            // the calls above.
            return 0;
        }
        public void AddChildren()
        {
            // Element children are added in document order, so the list follows the XML.
            foreach (XmlNode node in XElem.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    AddSingleChild((XmlElement)node, false);
                }
            }
        }
        /// <summary>
        /// A string restricted by enumeration gets a combo box. A restriction by other facets,
        /// such as a pattern or a length, or one with no facets, gets a text box. Any other shape
        /// adds no editor and returns 0.
        /// </summary>
        public int MakeStringTypeDecision(XmlElement strElem, bool insert)
        {
            if (strElem.SchemaInfo.SchemaElement.ElementSchemaType is XmlSchemaSimpleType)
            {
                XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)strElem.SchemaInfo.SchemaElement.ElementSchemaType;
                if (simpleType.Content is XmlSchemaSimpleTypeRestriction)
                {
                    XmlSchemaSimpleTypeRestriction typeRestriction = (XmlSchemaSimpleTypeRestriction)simpleType.Content;
                    if (typeRestriction.Facets.Count > 0)
                    {
                        // One enumeration facet is enough: a type with both a pattern and an
                        // enumeration gets a combo box.
                        if (typeRestriction.Facets.OfType<XmlSchemaEnumerationFacet>().Any())
                        {
                            return AddComboBoxEditor(strElem, insert);
                        }
                        else
                        {
                            return AddTextEditor(strElem, insert);                            
                        }
                    }
                    else
                    {
                        return AddTextEditor(strElem, insert);
                    }
                }
            }
            return 0;
        }
        public int AddFloatEditor(XmlElement xElem, bool insert)
        {
            FloatEditor floatEditor = new FloatEditor(xElem);
            floatEditor.ParentRecord = this;
            // ParentRecord links the leaf editor back to this record. ItemCollection.Add returns
            // the new item's index, which goes back to AddSingleChild; the same holds for the
            // three Add methods below.
            return PropertyList.Items.Add(floatEditor);
        }
        public int AddComboBoxEditor(XmlElement xElem, bool insert)
        {
            ComboBoxEditor comboEditor = new ComboBoxEditor(xElem);
            comboEditor.ParentRecord = this;
            return PropertyList.Items.Add(comboEditor);
        }
        public int AddTextEditor(XmlElement xElem, bool insert)
        {
            TextEditor textEditor = new TextEditor(xElem);
            textEditor.ParentRecord = this;
            return PropertyList.Items.Add(textEditor);
        }
        public int AddIntegerEditor(XmlElement xElem, bool insert, int min, int max)
        {
            IntegerEditor intEditor = new IntegerEditor(xElem, min, max);
            intEditor.ParentRecord = this;
            return PropertyList.Items.Add(intEditor);
        }
        /// <summary>
        /// Pushes one shared annotation box down through every nested record, so a selection at any
        /// depth writes into the same box.
        /// </summary>
        public void SetAnnotBox(AnnotationBox annotBox)
        {
            AnnotBox = annotBox;
            foreach (PropertyEditorBase prop in PropertyList.Items)
            {
                if(prop is RecordEditor)
                {
                    prop.AnnotBox = annotBox;
                    ((RecordEditor)prop).SetAnnotBox(annotBox);
                }
                else
                {
                    prop.AnnotBox = annotBox;
                }
            }
        }
        private void PropertyList_LostFocus(object sender, RoutedEventArgs e)
        {
            foreach (PropertyEditorBase prop in PropertyList.SelectedItems)
            {
                prop.PropBorder.Background = Brushes.Black;
            }
            // Clearing the selection raises SelectionChanged with nothing selected, which the
            // handler below ignores.
            PropertyList.SelectedItem = null;            
        }
        private void PropertyList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PropertyList.SelectedItems.Count > 0)
            {
                // Only the first selected editor is shown in the annotation box and highlighted.
                PropertyEditorBase selectedProp = PropertyList.SelectedItems[0] as PropertyEditorBase;
                selectedProp.AnnotBox.PropertyName.Content = selectedProp.PropName.Content;
                selectedProp.AnnotBox.PropertyDescription.Text = selectedProp.PropDescription;
                selectedProp.PropBorder.Background = Brushes.Blue;
            }
        }
        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            if (ParentRecord.PropertyList != null)
            {
                // The editor is removed from the parent list before the recount because both
                // updates count PropertyList items rather than XML children.
                ParentRecord.PropertyList.Items.Remove(this);
                XElem.ParentNode.RemoveChild(XElem);
                ParentRecord.UpdateAddPropertyList();
                ParentRecord.UpdateListItemDeleteButtons();               
            }
            else
            {
                MessageBox.Show("Error: Can't find ParentList", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        public override XmlElement GetXml()
        {
            // Each child editor's GetXml returns an element owned by another XmlDocument, so it
            // cannot be appended here directly. Instead an element of the same name is created in
            // this document and the child's InnerXml is copied into it. Items of any other editor
            // type are left out.
            XmlDocument retXml = new XmlDocument();

            XmlElement createdElem = retXml.CreateElement(XElem.Name, XElem.NamespaceURI);
            for (int i = 0; i < PropertyList.Items.Count; i++)
            {
                if (PropertyList.Items[i] is RecordEditor)
                {
                    XmlElement editorElem = ((RecordEditor)PropertyList.Items[i]).GetXml();
                    XmlElement insertElem = retXml.CreateElement(editorElem.Name);
                    insertElem.InnerXml = editorElem.InnerXml;
                    createdElem.AppendChild(insertElem);                
                }
                else if (PropertyList.Items[i] is IntegerEditor)
                {
                    XmlElement editorElem = ((IntegerEditor)PropertyList.Items[i]).GetXml();
                    XmlElement insertElem = retXml.CreateElement(editorElem.Name);
                    insertElem.InnerXml = editorElem.InnerXml;
                    createdElem.AppendChild(insertElem); 
                }
                else if (PropertyList.Items[i] is TextEditor)
                {
                    XmlElement editorElem = ((TextEditor)PropertyList.Items[i]).GetXml();               
                    XmlElement insertElem = retXml.CreateElement(editorElem.Name);
                    insertElem.InnerXml = editorElem.InnerXml;
                    createdElem.AppendChild(insertElem);                    
                }
                else if (PropertyList.Items[i] is ComboBoxEditor)
                {
                    XmlElement editorElem = ((ComboBoxEditor)PropertyList.Items[i]).GetXml();
                    XmlElement insertElem = retXml.CreateElement(editorElem.Name);
                    insertElem.InnerXml = editorElem.InnerXml;
                    createdElem.AppendChild(insertElem); 
                }
                else if (PropertyList.Items[i] is FloatEditor)
                {
                    XmlElement editorElem = ((FloatEditor)PropertyList.Items[i]).GetXml();
                    XmlElement insertElem = retXml.CreateElement(editorElem.Name);
                    insertElem.InnerXml = editorElem.InnerXml;
                    createdElem.AppendChild(insertElem); 
                }
            }
            return createdElem;
        }
        private void AddPropertyButton_Click(object sender, RoutedEventArgs e)
        {            
            // The menu is rebuilt on every click so it matches the current add list.
            AddPropertyButton.ContextMenu.Items.Clear();
            foreach (XmlSchemaObject obj in addPropertyList)
            {
                XmlSchemaElement xsElem = (XmlSchemaElement)obj;
                System.Windows.Controls.MenuItem mi = new System.Windows.Controls.MenuItem();
                // A WPF name takes no '-' or '.', which XML names may hold.
                mi.Name = xsElem.Name.Replace('-', '_').Replace('.', '_');
                mi.Header = xsElem.Name;
                mi.Click += MenuItemClicked;
                AddPropertyButton.ContextMenu.Items.Add(mi);
            }
            // Opening the menu from code makes a left click show it.
            AddPropertyButton.ContextMenu.IsOpen = true;
        }
        private void MenuItemClicked(object sender, RoutedEventArgs e)
        {
            HeaderedItemsControl item = (HeaderedItemsControl)e.Source;
            string text = item.Header.ToString();

            // The declaration is found by matching the clicked header against the names in the add
            // list.
            XmlSchemaElement newSchemaElem = new XmlSchemaElement();
            foreach (XmlSchemaObject obj in addPropertyList)
            {
                XmlSchemaElement tempElem = (XmlSchemaElement)obj;
                if (tempElem.Name == text)
                {
                    newSchemaElem = tempElem;
                }
            }

            XmlDocument createDoc = XElem.OwnerDocument;
            XmlElement newElem = createDoc.CreateElement(newSchemaElem.Name, XElem.NamespaceURI);

            // A declared default becomes the text; otherwise the element is filled with the
            // skeleton from AddDefaultChildElements.
            if (newSchemaElem.DefaultValue != null)
            {
                newElem.InnerText = newSchemaElem.DefaultValue;
            }            
            else
            {
                AddDefaultChildElements(newElem, newSchemaElem);
            }
                               
            // elementIndex is one past the chosen name's position in schema order. Example: with
            // order A, B, C and B chosen it is 2, so the search below looks for an existing C.
            // With C chosen it is 3, which equals the length and sends the element to the end.
            int elementIndex = 0;
            bool found = false;
            for (int i = 0; i < elementListOrder.GetLength(0) && found == false; i++)
            {
                if (elementListOrder[i] == text)
                {
                    elementIndex = i + 1;
                    found = true;
                }
            }

            found = false;

            bool lastNode = false;
            XmlNode insertAfterNode = XElem.ChildNodes[0];

            // This finds the first existing child whose name comes later in the sequence; the new
            // element is placed before it. If none exists, or the chosen name is last in the
            // sequence, it is appended after the last child.
            for(int i = elementIndex; i < elementListOrder.GetLength(0) && found == false; i++)
            {
                foreach(XmlNode elem in this.XElem.ChildNodes)
                {
                    if (elem.Name == elementListOrder[i])
                    {
                        insertAfterNode = elem;
                        found = true;
                        break;
                    }
                }
                if (found == false && i == elementListOrder.GetLength(0) - 1)
                {
                    lastNode = true;
                }
            }

            if (lastNode || elementIndex == elementListOrder.GetLength(0))
            {
                // A record with no children left takes the new element as its only child.
                insertAfterNode = XElem.LastChild;
                XElem.InsertAfter(newElem, insertAfterNode);
            }
            else
            {
                insertAfterNode.ParentNode.InsertBefore(newElem, insertAfterNode);
            }

            // The whole owning document is validated with the new element in place. Only on
            // success is the change passed up through RefreshList; otherwise the status bar shows
            // the exception's message.
            Exception ex;
            if (ValidateDocument(out ex))
            {
                RefreshList(newElem);
            }
            else
            {
                MainWindow.statusBar.SetLabel("Couldn't Add Item", StatusType.Error, ex.Message);                
            }
        }
        public void ScrollItemIntoView(XmlElement finderElem)
        {
            foreach (PropertyEditorBase prop in PropertyList.Items)
            {
                // Editors are matched by reference to the XmlElement, and only this record's
                // direct editors are searched.
                if (prop.XElem == finderElem)
                {
                    PropertyList.ScrollIntoView(prop);                    
                    break;
                }
            }
        }
        private void AddDefaultChildElements(XmlElement newElem, XmlSchemaElement newSchemaElem)
        {
            // Builds a skeleton for a new complex element: every element of its sequence, optional
            // ones included, is created once. Each gets its default as text or, failing that, its
            // own children built the same way. Example: children Width with default 640 and Depth
            // with none give Width holding 640 and an empty Depth.
            if (newSchemaElem.ElementSchemaType is XmlSchemaComplexType)
            {
                XmlSchemaSequence sequence = (XmlSchemaSequence)((XmlSchemaComplexType)newSchemaElem.ElementSchemaType).Particle;
                foreach (XmlSchemaObject obj in sequence.Items)
                {
                    XmlSchemaElement xSchemaElem = (XmlSchemaElement)obj;
                    XmlElement xElem = this.XElem.OwnerDocument.CreateElement(xSchemaElem.Name, this.XElem.NamespaceURI);

                    if (xSchemaElem.DefaultValue != null)
                    {
                        xElem.InnerText = xSchemaElem.DefaultValue;
                    }
                    else
                    {
                        AddDefaultChildElements(xElem, xSchemaElem);
                    }
                    newElem.AppendChild(xElem);
                }
            }
        }
        private void AddPropertyButton_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both right-button events are marked handled so they are not routed further from this
            // button.
            e.Handled = true;
        }

        private void AddPropertyButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private bool ValidateDocument(out Exception ex)
        {
            // XmlDocument.Validate checks the tree from the document element against the
            // document's schemas and updates the schema info of its nodes, which the editors read
            // through SchemaInfo. Because a handler is given, schema errors go to
            // ValidationCallback instead of being thrown. The catches turn exceptions Validate can
            // still throw, such as InvalidOperationException when no schemas are set, into a false
            // result and ex.
            bool returnValue = false;
            ex = null;
            XmlDocument xd = this.XElem.OwnerDocument;
            try
            {
                xd.Validate(ValidationCallback, xd.DocumentElement);
                returnValue = true;
            }
            catch (ArgumentException schex)
            {
                ex = schex;
            }
            catch (InvalidOperationException invex)
            {
                ex = invex;
            }
            catch (XmlSchemaValidationException xmlsEx)
            {
                ex = xmlsEx;
            }

            return returnValue;
        }
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            // The same fixed text is shown for every error reported.
            MainWindow.statusBar.SetLabel("Couldn't validate Configuration", StatusType.Error, "Couldn't validate the Configuration against the schema");
        }
        public void SetModified(bool isModified)
        {
            // The modified and translation-table flags climb the ParentRecord chain, so only the
            // root record talks to MainWindow.
            if (ParentRecord != null)
                ParentRecord.SetModified(isModified);
            else
                MainWindow.SetModified(isModified);
        }
        public void TranslationTableNeedsUpdate(bool update)
        {
            if (ParentRecord != null)
                ParentRecord.TranslationTableNeedsUpdate(update);
            else
                MainWindow.TranslationTableNeedsUpdate(update);
        }
        private void PropNameBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PutEditorIntoFocus(this);
            // Handled stops the press from bubbling to ancestor elements' MouseDown handlers.
            e.Handled = true;
        }    
    }
}
