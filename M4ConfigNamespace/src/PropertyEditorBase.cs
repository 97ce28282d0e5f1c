/*
 * Base for the editor controls that each show one XML element of a record. It holds the element,
 * its parent RecordEditor and shared UI pieces. It removes itself from both the parent's list and
 * its XML, fills the annotation box on focus, and forwards modified and translation-table flags to
 * the owning record once loaded. Tab and Shift+Tab walk the nested RecordEditor lists: they take
 * the next or previous sibling, climb to ancestor records at the edge of a list, descend into a
 * record's first or last leaf, and focus the result by editor type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Schema;
using DevComponents.WpfEditors;


namespace M4ConfigNamespace
{
    public class PropertyEditorBase : UserControl
    {
        // These variables are shared amongst other editor components in this namespace.
        public XmlElement XElem;
        /// <summary>
        /// The record whose PropertyList contains this editor; a null here ends every upward search
        /// in the focus tracker.
        /// </summary>
        public RecordEditor ParentRecord;
        public AnnotationBox AnnotBox;
        public Button DeletePropButton;
        public Border PropBorder;
        public Label PropName;
        /// <summary>
        /// Filled by SetName from schema documentation; it stays null when there is none, and then
        /// no tool tip is set.
        /// </summary>
        public string PropDescription;
        public bool IsModified = false;
        public bool IsValid = true;


        /// <summary>
        /// Gets the XmlElement associated with this PropertyEditor
        /// </summary>
        /// <returns>The XmlElement instance for this instance.</returns>
        public virtual XmlElement GetXml()
        {
            return XElem;
        }

        /// <summary>
        /// Removes the editor from its parent's list before deleting the XML child, then has the
        /// parent refresh its addable-property list and per-item delete buttons. A null
        /// PropertyList shows an error box instead and changes nothing.
        /// </summary>
        public void DeleteItem()
        {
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

        #region control applied tool tip
        public void GotFocusEv()
        {
            // Copies this editor's display name and description into the shared annotation box;
            // LostFocusEv blanks both.
            AnnotBox.PropertyName.Content = this.PropName.Content;
            AnnotBox.PropertyDescription.Text = PropDescription;
        }

        public void LostFocusEv()
        {

            AnnotBox.PropertyName.Content = "";
            AnnotBox.PropertyDescription.Text = "";
        }
        #endregion
        
        #region methods for finding XML annotation documentation

        /// <summary>
        /// Developer use only. Sets the Name and Description value of this property
        /// by looking inside the XML Schema for <xs:appinfo> and <xs:documentation> tags
        /// Dont' Use __EVER__
        /// Annotations should be part of the Instance XML, NOT the Schema
        /// </summary>
        public void SetName()
        {
            PropName.Content = XElem.Name;

            // SchemaInfo.SchemaElement is only populated when the owning document has been
            // validated against its schema.
            if (XElem.SchemaInfo.SchemaElement.Annotation != null)
            {
                XmlSchemaObjectCollection annots = XElem.SchemaInfo.SchemaElement.Annotation.Items;
                
                // Each appinfo overwrites the display name, and each documentation item overwrites
                // the description, using the first markup node's value. With repeats the last one
                // wins, and with no appinfo the element name set above stays.
                foreach (XmlSchemaObject o in annots)
                {
                    if (o is XmlSchemaAppInfo)
                    {
                        XmlSchemaAppInfo local = (XmlSchemaAppInfo)o;
                        PropName.Content = local.Markup[0].Value;
                    }
                    else
                        if (o is XmlSchemaDocumentation)
                        {
                            XmlSchemaDocumentation local = (XmlSchemaDocumentation)o;
                            PropDescription = local.Markup[0].Value;
                        }
                }
            }
            
            // Only display a tool tip if PropDescription has been filled in
            if (PropDescription != null)
            {
                this.ToolTip = PropDescription;
            }
        }

        #endregion

        #region Modified State

        /// <summary>
        /// Sets the IsModified flag
        /// </summary>
        /// <param name="isModified">Set this value, default</param>
        public void SetModified(bool isModified)
        {
            // Calls made before the control has loaded are dropped, so no flag reaches the record
            // until then.
            if (this.IsLoaded)
            {
                // A record handles the flag through RecordEditor's SetModified; any other editor
                // hands it to its parent record.
                if (this is RecordEditor)
                    ((RecordEditor)this).SetModified(isModified);
                else
                {
                    ParentRecord.SetModified(isModified);
                }
            }

        }

        /// <summary>
        /// Sets the TranslationTableNeedsUpdate flag.
        /// Use this when the translation table value needs to update but we're
        /// otherwise not dirty.
        /// </summary>
        /// <param name="update">TRUE if TT is dirty</param>
        public void TranslationTableNeedsUpdate(bool update)
        {
            // Same loaded gate and routing as SetModified, carrying the translation-table flag
            // instead.
            if (this.IsLoaded)
            {
                if (this is RecordEditor)
                    ((RecordEditor)this).TranslationTableNeedsUpdate(update);
                else
                {
                    ParentRecord.TranslationTableNeedsUpdate(update);
                }
            }
        }

        public void UserControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The wheel event is re-raised on the parent record only when that record is itself
            // nested inside another record.
            if (ParentRecord != null && ParentRecord.ParentRecord != null)
            {
                ParentRecord.RaiseEvent(e);
            }
        }

        #endregion

        #region Element Focus Tracker
        private void Editor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Tab)
            {
                // Only non-record editors handle Tab; records, and events whose sender is a
                // record, fall through to default focus handling.
                if (ParentRecord != null && !(sender is RecordEditor))
                {
                    if (this is RecordEditor)
                        return;

                    // Plain Tab moves forward one item and exactly Shift moves back one; any other
                    // modifier combination leaves the key unhandled.
                    if(Keyboard.Modifiers == 0)
                    {
                        object tmp = SelectSiblingFromCurrentItem(this, +1);

                        // Landing on a record descends to its first leaf editor, or its last when
                        // moving backward. An empty record yields null, and focus stays put.
                        if (tmp is RecordEditor)
                            tmp = FindEdgeItemInRecord(tmp as RecordEditor, false);

                        PutEditorIntoFocus(tmp);

                        // Marked handled even when no target was found, so Tab at either end of
                        // the tree leaves focus where it is.
                        e.Handled = true;
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        object tmp = SelectSiblingFromCurrentItem(this, -1);

                        if (tmp is RecordEditor)
                            tmp = FindEdgeItemInRecord(tmp as RecordEditor, true);

                        PutEditorIntoFocus(tmp);

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the item stepsAway positions from listItem in its parent's list, or climbs
        /// through FindNextEditorItem when that falls past either end. Example: for the last of
        /// three items in record R, where R is first of two in the root, +1 gives index 3, which is
        /// out of range, so the root's item 1 is returned.
        /// </summary>
        private object SelectSiblingFromCurrentItem(Object listItem, int stepsAway)
        {
            PropertyEditorBase prop = listItem as PropertyEditorBase;

            if (prop.ParentRecord == null)
            {
                return null;
            }

            int index = prop.ParentRecord.PropertyList.Items.IndexOf(listItem);

            if (index + stepsAway >= 0 && index + stepsAway < prop.ParentRecord.PropertyList.Items.Count)
            {
                return prop.ParentRecord.PropertyList.Items.GetItemAt(index + stepsAway);
            }
            else
            {
                return FindNextEditorItem(prop.ParentRecord, stepsAway);
            }
        }

        private Object FindNextEditorItem(Object editorListItem, int steps)
        {
            // Looks in the list of the record that contains editorListItem; at the top record, an
            // out-of-range step means there is no next item.
            RecordEditor tmpParent = (editorListItem as PropertyEditorBase).ParentRecord;
            if (tmpParent == null)
                return null;

            int index = tmpParent.PropertyList.Items.IndexOf(editorListItem);

            // Check to see if siblings of this list item are available.
            int count = tmpParent.PropertyList.Items.Count;
            if(index + steps < count && index + steps >= 0)
                return tmpParent.PropertyList.Items.GetItemAt(index + steps);

            // Otherwise the search repeats one level up, stepping from tmpParent within its own
            // parent's list, so it keeps climbing until a list has room or the top is reached.
            if (tmpParent.ParentRecord == null)
                return null;
            
            // Check to see if siblings of the next record up are available.
            //We've already checked the availability of this item's siblings.
            return SelectSiblingFromCurrentItem(tmpParent, steps);
        }

        /// <summary>
        /// Descends through nested records to the first leaf, or the last when lastItem is true; it
        /// returns null if any record on the way is empty.
        /// </summary>
        private Object FindEdgeItemInRecord(RecordEditor recordEditor, bool lastItem)
        {
            // First determine if this recordEditor contains any children
            if (recordEditor.PropertyList.Items.Count > 0)
            {
                Object ret = null;
                if(lastItem)
                    ret = recordEditor.PropertyList.Items[recordEditor.PropertyList.Items.Count - 1];
                else
                    ret = recordEditor.PropertyList.Items[0];

                if (ret is RecordEditor)
                    return FindEdgeItemInRecord(ret as RecordEditor, lastItem);
                else
                    return ret;
            }

            return null;
        }

        private Object FindParentsNextSibling(Object editorListItem, int stepsAway)
        {
            if ((editorListItem as PropertyEditorBase).ParentRecord == null)
            {
                return null;
            }

            RecordEditor parentsParent = (editorListItem as PropertyEditorBase).ParentRecord;
            int index = parentsParent.PropertyList.Items.IndexOf(parentsParent);

            if (index + stepsAway < parentsParent.PropertyList.Items.Count && index + stepsAway >= 0)
            {
                return parentsParent.PropertyList.Items[index + stepsAway];
            }
            else
            {
                return FindNextEditorItem(parentsParent, stepsAway);
            }
        }

        /// <summary>
        /// Focuses the editor's inner input control by type. A record focuses its first item
        /// recursively, and null, an empty record or an unknown type changes nothing.
        /// </summary>
        public void PutEditorIntoFocus(object obj)
        {
            if (obj is ComboBoxEditor)
            {
                (obj as ComboBoxEditor).PropertyComboBox.Focus();
            }
            else if (obj is FloatEditor)
            {
                (obj as FloatEditor).SpinBox.FocusInput();
            }
            else if (obj is IntegerEditor)
            {
                (obj as IntegerEditor).SpinBox.FocusInput();
            }
            else if (obj is RecordEditor)
            {
                RecordEditor tempRecord = obj as RecordEditor;
                if (tempRecord.PropertyList.Items.Count > 0)
                {
                    this.PutEditorIntoFocus(tempRecord.PropertyList.Items[0]);
                }
            }
            else if (obj is TextEditor)
            {
                (obj as TextEditor).Textbox.Focus();
                (obj as TextEditor).Textbox.SelectAll();
            }
        }
        #endregion
    }
}
