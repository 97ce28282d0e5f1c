/*
 * Edits the text value of one XML element in a text box and checks it against the pattern facets
 * of the element's schema type. The constructor wires the shared base-class controls, then fills
 * the box with the schema default, builds the validation regex and loads the element's own text,
 * in that order. Each text change recolors the box, sets IsValid and marks the editor modified.
 * Once the control is loaded and the text passes, the change is also written back to the element.
 * GetXml returns a copy of the current value, and the delete button removes the element from its
 * parent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Schema;
using System.Text.RegularExpressions;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for TextEditor.xaml
    /// </summary>
    public partial class TextEditor : PropertyEditorBase
    {
        /// <summary>
        /// Anchored validation pattern built by SetRange. It stays null when the schema gives no
        /// pattern, and then any text is accepted.
        /// </summary>
        Regex regex;
        public TextEditor(XmlElement elem)
        {
            InitializeComponent();

            XElem = elem;

            // assign these for the base class functions
            DeletePropButton = DeletePropertyButton;
            PropBorder = PropNameBorder;
            PropName = PropertyName;

            // Order matters: SetRange runs before SetValue so the loaded text is checked against
            // the pattern. SetValue then replaces the default with the element's text, even when
            // that text is empty. IsLoaded is still false here, so none of these assignments write
            // back into XElem.
            SetDefaults();
            SetRange();
            SetValue();
            SetName();
        }

        #region Event Handlers

        private void Textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The patterns are anchored in SetRange, so the whole text must match one.
            if (regex != null)
            {
                if (regex.IsMatch(Textbox.Text))
                {
                    TextboxBorder.Background = System.Windows.Media.Brushes.White;
                    TextboxBorder.ToolTip = null;
                    
                    // Text set before the Loaded event, such as the constructor's assignments,
                    // only updates the visuals; only edits made after loading reach the element.
                    if (this.IsLoaded)
                    {
                        // An empty box is written to the element as null instead of an empty
                        // string.
                        if (Textbox.Text.Length > 0)
                            XElem.InnerText = Textbox.Text;
                        else
                            XElem.InnerText = null;
                        // A change to any of these three elements flags that the translation table
                        // must be updated.
                        if (XElem.Name == "TranslationTable" || XElem.Name == "InterleaveMask" || XElem.Name=="InterleaveConfig")
                        {
                            TranslationTableNeedsUpdate(true);
                        }
                    }

                    IsValid = true;
                }
                else
                {
                    TextboxBorder.Background = System.Windows.Media.Brushes.Red;
                    TextboxBorder.ToolTip = "The text must match the format: \n\n" + regex.ToString();
                    IsValid = false;
                }
            }
            else if (this.IsLoaded)
            {
                XElem.InnerText = Textbox.Text;
            }

            // Runs for every change, valid or not, including the assignments made in the
            // constructor.
            SetModified(true);
        }

        private void Textbox_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (regex != null)
            {
                if (regex.IsMatch(Textbox.Text))
                {
                    TextboxBorder.Background = System.Windows.Media.Brushes.White;
                    Textbox.Style = (Style)Resources["ValidTextEditorTextBox"];
                }
                else
                {
                    TextboxBorder.Background = System.Windows.Media.Brushes.Black;
                    Textbox.Style = (Style)Resources["InvalidTextEditorTextBox"];
                }
            }
        }


        public void SetValue()
        {
            Textbox.Text = XElem.InnerText;
        }

        public void SetDefaults()
        {
            if (XElem.SchemaInfo.SchemaElement.DefaultValue != null)
            {
                Textbox.Text = XElem.SchemaInfo.SchemaElement.DefaultValue;
            }
        }

        public void SetRange()
        {
            try
            {
                // A complex type makes this cast throw. The catch below only traces the message,
                // so regex stays null and the text goes unchecked.
                XmlSchemaSimpleType xmlSchemaSimpleType = (XmlSchemaSimpleType)XElem.SchemaInfo.SchemaElement.ElementSchemaType;

                if (xmlSchemaSimpleType.Content is XmlSchemaSimpleTypeRestriction)
                {
                    XmlSchemaSimpleTypeRestriction restriction = (XmlSchemaSimpleTypeRestriction)xmlSchemaSimpleType.Content;

                    foreach (XmlSchemaObject xsObj in restriction.Facets)
                    {
                        XmlSchemaFacet facet = (XmlSchemaFacet)xsObj;

                        if (facet is XmlSchemaPatternFacet)
                        {
                            // Each pattern facet replaces the previous one, so with several facets
                            // the last one wins. The anchors force a whole-text match: for
                            // example, "[0-9]+" accepts "12" but rejects "12a".
                            regex = new Regex("^(" + facet.Value + ")$");
                        }
                    }
                }
                else if (xmlSchemaSimpleType.Content is XmlSchemaSimpleTypeUnion)
                {
                    XmlSchemaSimpleTypeUnion union = (XmlSchemaSimpleTypeUnion)xmlSchemaSimpleType.Content;

                    // If no member type has a pattern facet, the joined pattern has no
                    // alternatives and the resulting regex matches any text.
                    String regexOptions = "";

                    foreach (XmlSchemaSimpleType baseType in union.BaseMemberTypes)
                    {
                        if (baseType.Content is XmlSchemaSimpleTypeRestriction)
                        {
                            XmlSchemaSimpleTypeRestriction baseRestriction = (XmlSchemaSimpleTypeRestriction)baseType.Content;

                            foreach (XmlSchemaObject xsObj in baseRestriction.Facets)
                            {
                                XmlSchemaFacet facet = (XmlSchemaFacet)xsObj;
                                if (facet is XmlSchemaPatternFacet)
                                {
                                    XmlSchemaPatternFacet patternFacet = (XmlSchemaPatternFacet)facet;
                                    if (regexOptions.Length > 0)
                                    {
                                        regexOptions += "|";
                                    }
                                    // Each member's pattern is anchored and joined with "|". For
                                    // example, "[0-9]+" and "0x[0-9A-F]+" become
                                    // "^([0-9]+)$|^(0x[0-9A-F]+)$".
                                    regexOptions += "^(" + patternFacet.Value + ")$";
                                }
                            }
                        }

                    }
                    regex = new Regex(regexOptions);
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            // Removing the element edits the document directly; the parent record then refreshes
            // its list.
            if (ParentRecord.PropertyList != null)
            {
                XElem.ParentNode.RemoveChild(XElem);
                ParentRecord.RefreshList(null);
            }
            else
            {
                MessageBox.Show("Error: Can't find ParentList", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        
        private void Textbox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows this property's name and description in the shared annotation box and
            // highlights the name border while the text box has focus; LostFocus clears both.
            AnnotBox.PropertyName.Content = PropertyName.Content;
            AnnotBox.PropertyDescription.Text = PropDescription;
            PropNameBorder.Background = Brushes.Blue;
        }

        private void Textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            AnnotBox.PropertyName.Content = "";
            AnnotBox.PropertyDescription.Text = "";
            PropNameBorder.Background = Brushes.Black;
        }

        #endregion

        #region Other Functions
        
        public override XmlElement GetXml()
        {
            // The copy belongs to a new XmlDocument, so a caller must import it before adding it
            // to another document. Empty text gives an element with no content.
            XmlDocument doc = new XmlDocument();
            XmlElement e = doc.CreateElement(XElem.Name, XElem.NamespaceURI);
            if (Textbox.Text.Length > 0)
            {                
                e.InnerText = Textbox.Text;
            }
            return e;
        }
        #endregion

        private void PropNameBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PutEditorIntoFocus(this);
            // Marks the click as handled so it does not bubble to parent elements after this
            // editor takes focus.
            e.Handled = true;
        }

    }
}
