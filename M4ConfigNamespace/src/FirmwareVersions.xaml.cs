/*
 * Shows the firmware package versions read from a status XML element. Each child named Package
 * becomes a ServiceVersion built from its Name, Version and Status children. Two package names
 * also fill dedicated labels. The list is display-only: click handlers swallow mouse events and
 * any selection is cleared at once. An expander switches the window between a short and a tall
 * height.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;

namespace M4ConfigNamespace
{
    /// <summary>
    /// Interaction logic for FirmwareVersions.xaml
    /// </summary>
    public partial class FirmwareVersions : Window
    {

        private List<ServiceVersion> serviceVersions;
        private XmlElement statusElem;

        public FirmwareVersions(XmlElement statusElement)
        {
            // Stored before PopulateList, which reads it.
            statusElem = statusElement;
            InitializeComponent();
            // Runs after InitializeComponent because it writes the labels and ServiceList.
            PopulateList();
        }

        public void PopulateList()
        {
            serviceVersions = new List<ServiceVersion>();
            // The foreach casts every child to XmlElement, so a text or comment child throws
            // InvalidCastException.
            foreach(XmlElement elem in statusElem.ChildNodes)
            {
                if(elem.Name == "Package")
                {
                    ServiceVersion sv = new ServiceVersion();
                    // Child elements other than Name, Version and Status are ignored; a repeated
                    // one overwrites the earlier value.
                    foreach(XmlElement infoElem in elem.ChildNodes)
                    {
                        if(infoElem.Name == "Name")
                        {
                            sv.ServiceName = infoElem.InnerText;
                        }
                        else if (infoElem.Name == "Version")
                        {
                            sv.Version = infoElem.InnerText;
                        }
                        else if (infoElem.Name == "Status")
                        {
                            sv.Status = infoElem.InnerText;
                        }
                    }

                    // To maintain compatibility with older firmware versions, try and detect
                    // M4 VERSION and RFS version and display it in the appropriate location.
                    if (sv.ServiceName.ToLower() == "M4-GalaxyProRev".ToLower())
                    {
                        // The M4 package name is compared case-insensitively, for example
                        // "m4-galaxyprorev" matches. If several packages match, the last one wins
                        // the label.
                        M4VersionLabel.Content = sv.Version;
                    }
                    else if (sv.ServiceName == "rfs")
                    {
                        // Unlike the M4 check, this comparison is case-sensitive, so only the
                        // exact "rfs" fills the label.
                        RFSVersionLabel.Content = sv.Version;
                    }

                    // Every Package is added to the list, including the two also shown in labels.
                    serviceVersions.Add(sv);
                }
            }

            // Setup the service list
            foreach(ServiceVersion sv in serviceVersions)
            {
                ServiceList.Items.Add(sv);
            }
        }


        private void ServiceList_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marking the event handled keeps the ListBox from selecting the clicked row.
            e.Handled = true;
        }

        private void ServiceList_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void ServiceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection raises SelectionChanged again with nothing selected, which
            // leaves the list unselected.
            ServiceList.SelectedItem = null;
        }

        private void ServiceListExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            // Collapsed height leaves room for the version labels only; 340 when expanded shows
            // the list.
            Height = 140;
            ServiceListExpander.Header = "Show Full Package List";
        }

        private void ServiceListExpander_Expanded(object sender, RoutedEventArgs e)
        {
            Height = 340;
            ServiceListExpander.Header = "Hide Package List";
        }
    }
}
