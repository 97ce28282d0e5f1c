/*
 * Edits one schema-typed XML element whose value comes from a fixed set of choices: the
 * enumeration values of a restricted string type, or true and false for a boolean. The constructor
 * fills the choices from the schema, then selects the schema default and the element's current
 * text in turn. A selection change writes the chosen item back into the element's text and marks
 * the edit as modified. GetXml returns a detached copy of the element holding the selected value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for ComboBoxEditor.xaml
    /// </summary>
    public partial class ComboBoxEditor : PropertyEditorBase
    {                      
        public ComboBoxEditor(XmlElement elem)
        {
            this.InitializeComponent();

            // XElem is assigned first because each Set call below reads it.
            XElem = elem;            
            DeletePropButton = DeletePropertyButton;
            PropBorder = PropNameBorder;
            PropName = PropertyName;
            
            SetRange();
            SetDefaults();
            SetName();
            // SetValue runs after SetDefaults, so element text that matches a choice replaces the
            // default selection. Example: with choices low and high, default low and text high,
            // high ends up selected.
            SetValue();
        }  
        public void SetValue()
        {
            // Setting SelectedItem raises SelectionChanged, whose handler overwrites InnerText
            // with the item. The saved text is put back so the element keeps its text as loaded.
            string xml = XElem.InnerText;
            PropertyComboBox.SelectedItem = XElem.InnerText;
            XElem.InnerText = xml;
        }
        /// <summary>
        /// If the schema gives a default value it is selected first, once SetRange has filled the
        /// choices, and SetValue then selects the element's current text. InnerText is restored
        /// because the selection raises SelectionChanged.
        /// </summary>
        public void SetDefaults()
        {
            string xml = XElem.InnerText;
            if (XElem.SchemaInfo.SchemaElement.DefaultValue != null)
            {
                PropertyComboBox.SelectedItem = XElem.SchemaInfo.SchemaElement.DefaultValue;
            }
            XElem.InnerText = xml;
        }
        public void SetRange()
        {
            string xml = XElem.InnerText;
            try
            {
                // Choices come only from enumeration facets, and other facets such as a pattern
                // are skipped. Any exception, for instance from a cast when the type is not a
                // simple type or its content is not a restriction, is swallowed and leaves
                // whatever items were added so far.
                XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;
                if (simpleType.TypeCode == XmlTypeCode.String)
                {
                    XmlSchemaSimpleTypeRestriction restriction = (XmlSchemaSimpleTypeRestriction)simpleType.Content;
                    foreach (XmlSchemaObject obj in restriction.Facets)
                    {
                        XmlSchemaFacet facetType = (XmlSchemaFacet)obj;
                        if (facetType is XmlSchemaEnumerationFacet)
                        {
                            PropertyComboBox.Items.Add(((XmlSchemaEnumerationFacet)facetType).Value);
                        }
                    }
                }
                else if (simpleType.TypeCode == XmlTypeCode.Boolean)
                {
                    PropertyComboBox.Items.Add("true");
                    PropertyComboBox.Items.Add("false");
                }
            }
            catch
            { }
            XElem.InnerText = xml;
        }
        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteItem();
        }
        public override XmlElement GetXml()
        {
            // Each call makes a new XmlDocument, so the returned element is not part of the edited
            // document; RecordEditor.GetXml copies its InnerXml into its own tree.
            XmlDocument createDoc = new XmlDocument();

            XmlElement createdElem = createDoc.CreateElement(XElem.Name, XElem.NamespaceURI);

            // Before the control is loaded, the element is returned with no text. With nothing
            // selected, the element keeps its own text.
            if (this.IsLoaded == true)
                createdElem.InnerText = (PropertyComboBox.SelectedItem ?? XElem.InnerText).ToString();

            return createdElem;
        }
        private void PropertyComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            GotFocusEv();
            // Blue marks the focused editor's name, the same highlight RecordEditor uses for a
            // selected item; LostFocus puts back black.
            PropNameBorder.Background = Brushes.Blue;
        }

        private void PropertyComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            LostFocusEv();
            PropNameBorder.Background = Brushes.Black;
        }

        private void PropertyComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetModified(true);
            // The translation table is flagged only once the control is loaded, so the selections
            // made during construction do not flag it.
            if (this.IsLoaded == true && this.XElem.Name == "NumberOfFaces")
            {
                TranslationTableNeedsUpdate(true);
            }
            XElem.InnerText = e.AddedItems[0].ToString();
        }
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }
        private void PropNameBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PutEditorIntoFocus(this);
            // Marking the event handled stops it from bubbling to ancestor elements' MouseDown
            // handlers.
            e.Handled = true;
        }
    }
}
