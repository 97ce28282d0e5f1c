/*
 * Edits one floating-point XML property through a spin box. The constructor hands its controls to
 * the base class, then reads the schema default, the range facets, the current value and the name.
 * Each edit is written back to XElem in invariant culture and marks the editor modified; a
 * ModulePitch edit also flags the translation table for update. GetXml returns a detached copy of
 * the element, and the delete button removes both the editor and its element through ParentRecord.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;
using System.Collections.Generic;

namespace M4ConfigNamespace
{
    public partial class FloatEditor : PropertyEditorBase
    {
        /// <summary>
        /// Set only when the schema gives a default, otherwise it stays 0.
        /// </summary>
        public double DefaultValue;
        public double MinValue;
        public double MaxValue;

        public FloatEditor(XmlElement elem)
        {
            InitializeComponent();
            XElem = elem;
            DeletePropButton = DeletePropertyButton;
            PropBorder = PropNameBorder;
            PropName = PropertyName;
            // Starts with the full double range so that any bound the schema leaves out stays
            // open.
            MinValue = double.MinValue;
            MaxValue = double.MaxValue;
            // SetDefaults must run before SetRange, or its full-range bounds would overwrite the
            // schema facets.
            SetDefaults();
            SetRange();
            // The value is set only after the final bounds are in place.
            SetValue();
            SetName();
        }

        public void SetValue()
        {
            // convert the value to a double and put it in the box
            CultureInfo usCulture = new CultureInfo("en-us");
            // Uses en-US parsing so "." is the decimal separator whatever the user's locale; "1.5"
            // gives 1.5.
            SpinBox.Value = Convert.ToDouble(XElem.InnerText, usCulture);
        }

        public void SetDefaults()
        {
            // SchemaInfo.SchemaElement is set only when the document was validated against a
            // schema, so XElem must come from a validated document.
            if (XElem.SchemaInfo.SchemaElement.DefaultValue != null)
            {
                CultureInfo usCulture = new CultureInfo("en-us");
                DefaultValue = Convert.ToDouble(XElem.SchemaInfo.SchemaElement.DefaultValue, usCulture);
            }

            SpinBox.MinValue = MinValue;
            SpinBox.MaxValue = MaxValue;
        }

        private void SpinBox_ValueChanged(object sender, RoutedEventArgs e)
        {
            // Changes raised before the control is loaded, such as the one from SetValue in the
            // constructor, do not rewrite XElem. SetModified below still runs for them.
            if (IsLoaded)
            {
                // Invariant culture writes "." again, so 2.5 becomes "2.5" and matches the en-US
                // parse in SetValue.
                XElem.InnerText = SpinBox.Value?.ToString(CultureInfo.InvariantCulture);

                if (XElem.Name == "ModulePitch")
                {
                    TranslationTableNeedsUpdate(true);
                }
            }

            SetModified(true);
        }

        public void SetRange()
        {
            CultureInfo usCulture = new CultureInfo("en-us");

            try
            {
                // The casts require a simple type with restriction content. Only FormatException
                // is caught below, so any other type throws InvalidCastException to the caller.
                XmlSchemaSimpleType t = (XmlSchemaSimpleType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;
                XmlSchemaSimpleTypeRestriction r = (XmlSchemaSimpleTypeRestriction)t.Content;
                foreach (XmlSchemaObject obj in r.Facets)
                {
                    XmlSchemaFacet facet = (XmlSchemaFacet)obj;

                    // Only inclusive bounds are applied; exclusive facets and all other facets are
                    // ignored.
                    switch (facet.GetType().ToString())
                    {
                        case "System.Xml.Schema.XmlSchemaMinInclusiveFacet":
                            SpinBox.MinValue = Convert.ToDouble(facet.Value, usCulture);
                            break;
                        case "System.Xml.Schema.XmlSchemaMaxInclusiveFacet":
                            SpinBox.MaxValue = Convert.ToDouble(facet.Value, usCulture);
                            break;
                    }
                }
            }
            catch (FormatException)
            {
                // A bad facet value ends the loop, but bounds already applied are kept.
                Trace.WriteLine("Exception thrown while trying to convert value for: " + XElem.Name);
            }
        }

        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            if (ParentRecord.PropertyList != null)
            {
                // Detaches the editor from the list, then deletes its element, then refreshes the
                // add-property list and the delete buttons.
                ParentRecord.PropertyList.Items.Remove(this);
                ParentRecord.DeleteChild(XElem);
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
            // The element belongs to a new document and has no parent, but it keeps the name and
            // namespace of XElem. A null spin box value gives empty text.
            XmlDocument doc = new XmlDocument();
            XmlElement property = doc.CreateElement(XElem.Name, XElem.NamespaceURI);
            property.InnerText = Convert.ToString(SpinBox.Value, CultureInfo.InvariantCulture);
            return property;
        }

        private void SpinBox_GotFocus(object sender, RoutedEventArgs e)
        {
            GotFocusEv();
            // The name border turns blue while the spin box has focus and black again when focus
            // leaves.
            PropNameBorder.Background = Brushes.Blue;
        }

        private void SpinBox_LostFocus(object sender, RoutedEventArgs e)
        {
            LostFocusEv();
            PropNameBorder.Background = Brushes.Black;
        }

        private void PropNameBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PutEditorIntoFocus(this);
            // Handled stops the click from bubbling to parent elements after focus moves here.
            e.Handled = true;
        }


    }
}
