/*
 * Binds one integer XML element to a spin box inside a property editor. The constructor wires the
 * base class's controls, then applies the caller's limits, the schema default, any inclusive
 * facets from the element's schema type, and finally the element's text as the value. Edits flow
 * back into the element's text and mark the editor modified, and four size-related names also flag
 * the translation table for an update. GetXml builds a detached copy of the element from the spin
 * box value, and the delete button removes both the editor and its element from the parent record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for IntegerEditor.xaml
    /// </summary>
    public partial class IntegerEditor : PropertyEditorBase
    {
        /// <summary>
        /// Taken from the schema element's default when it has one; otherwise it stays 0.
        /// </summary>
        public int DefaultValue;
        public int MinValue;
        public int MaxValue;

        /// <summary>
        /// The element must carry schema information from validation, since SetDefaults and
        /// SetRange read SchemaInfo.SchemaElement without a null check.
        /// </summary>
        public IntegerEditor(XmlElement elem, int min, int max):base()
        {
            InitializeComponent();
            XElem = elem;
            DeletePropButton = DeletePropertyButton;
            PropBorder = PropNameBorder;
            PropName = PropertyName;
            MinValue = min;
            MaxValue = max;
            // Order matters: SetDefaults applies min and max first, SetRange then overrides them
            // with any schema facets, and SetValue runs once the final limits are in place.
            SetDefaults();
            SetRange();
            SetValue();
            SetName();
        }
                
        public void SetValue()
        {
            // Convert.ToInt32 throws FormatException on empty or non-numeric text, so the element
            // must already hold a number.
            SpinBox.Value = Convert.ToInt32(XElem.InnerText);
        }

        public void SetDefaults()
        {
            // Save default value if present
            if (XElem.SchemaInfo.SchemaElement.DefaultValue != null)
            {
                // The schema default is text, so "10" becomes 10; non-integer text would throw
                // here.
                DefaultValue = Convert.ToInt32(XElem.SchemaInfo.SchemaElement.DefaultValue);
            }
            // Set limits to schema limits
            SpinBox.MinValue = MinValue;
            SpinBox.MaxValue = MaxValue;
        }

        public void SetRange()
        {
            // Any failure is swallowed, such as a complex type, content that is not a restriction,
            // or a facet value outside Int32. The limits from SetDefaults then stay, except for
            // any facets applied before the throw.
            try
            {
                // Create an XmpSchemaType class from the SchemaType
                XmlSchemaSimpleType simple =
                   (XmlSchemaSimpleType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;

                // Check to see if there is any content (like a min and max value)
                if (simple != null)
                {
                    // Cast the content into XmlSchemaSimpleTypeRestriction
                    // to access the Facets
                    XmlSchemaSimpleTypeRestriction content =
                       (XmlSchemaSimpleTypeRestriction)
                          simple.Content;
                    // Now we have to check through the Facets
                    // to find the Min and Max values
                    foreach (XmlSchemaObject o in content.Facets)
                    {
                        // Check the type
                        XmlSchemaFacet facet = (XmlSchemaFacet)o;
                        // Only inclusive facets are read; minExclusive and maxExclusive leave the
                        // limits unchanged.
                        if (facet is XmlSchemaMinInclusiveFacet)
                        {
                            SpinBox.MinValue = Convert.ToInt32(facet.Value);
                        }
                        else if (facet is XmlSchemaMaxInclusiveFacet)
                        {
                            SpinBox.MaxValue = Convert.ToInt32(facet.Value);
                        }
                    }
                }
            }
            catch
            { }
        }

        // Delete this property from its container
        private void DeletePropertyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The steps run in order: remove the editor from the list, then the element from the
            // record, then refresh the add-property list and the delete buttons so they reflect
            // the removal.
            if (ParentRecord.PropertyList != null)
            {
                ParentRecord.PropertyList.Items.Remove(this);
                ParentRecord.DeleteChild(XElem);
                ParentRecord.UpdateAddPropertyList();
                ParentRecord.UpdateListItemDeleteButtons();
            }
            else
            {
                MessageBox.Show("Error: Can't find ParentList", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void SpinBox_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // Changes raised before the control has loaded, such as those from the constructor,
            // are ignored, so filling the editor neither rewrites the element nor marks it
            // modified.
            if (IsLoaded)
            {
                // A cleared box stores an empty element, as GetXml writes it.
                XElem.InnerText = SpinBox.Value.ToString();
                SetModified(true);
                // Only these four size names flag the translation table; other integer properties
                // just mark the record modified.
                if ((XElem.Name == "Height") || (XElem.Name == "Width")
                    || (XElem.Name == "ModuleHeight") || (XElem.Name == "ModuleWidth"))
                {
                    TranslationTableNeedsUpdate(true);
                }
            }
        }

        public override XmlElement GetXml()
        {
            // The new element belongs to a fresh XmlDocument, so a caller must import it before
            // inserting it into another document. It keeps only the name and namespace and takes
            // its text from the spin box.
            XmlDocument doc = new XmlDocument();
            XmlElement newElem = doc.CreateElement(XElem.Name, XElem.NamespaceURI);
            newElem.InnerText = SpinBox.Value.ToString();
            return newElem;
        }

        private void SpinBox_GotFocus(object sender, RoutedEventArgs e)
        {
            GotFocusEv();
            // A blue name border marks the focused editor; LostFocus turns it back to black.
            PropNameBorder.Background = Brushes.Blue;
        }

        private void SpinBox_LostFocus(object sender, RoutedEventArgs e)
        {
            LostFocusEv();
            PropNameBorder.Background = Brushes.Black;
        }

        private void PropNameBorder_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            PutEditorIntoFocus(this);
            // Marking the event handled stops the mouse-down from bubbling to parent elements.
            e.Handled = true;
        }
    }
}
