// Stand-in for the Discovery part of the Microsoft.ServiceModel.Samples library, which no package
// registry serves. The probe itself is sent and answered through .NET's System.ServiceModel.Discovery
// (WS-Discovery 1.1 over SOAP-over-UDP).
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.ServiceModel.Samples.Discovery
{
    public class ContactTypeCollection : Collection<XmlQualifiedName>
    {
    }

    public class ScopeCollection : Collection<Uri>
    {
    }

    /// <summary>What a probe asks for: services of these types within these scopes.</summary>
    public class MatchCriteria
    {
        public ContactTypeCollection Types { get; set; }

        public ScopeCollection Scopes { get; set; }
    }

    /// <summary>Called once for each service that answers a probe.</summary>
    public delegate void IncrementalResultsCallback(IAsyncResult asyncResult, ServiceProperties serviceProperties);

    /// <summary>What a service said of itself in its probe match.</summary>
    public class ServiceProperties
    {
        public ServiceProperties()
        {
            AnyElements = new Collection<XmlElement>();
            XAddrs = new Collection<Uri>();
            Types = new ContactTypeCollection();
        }

        public Collection<XmlElement> AnyElements { get; private set; }

        public EndpointAddress EndpointAddress { get; set; }

        public Collection<Uri> XAddrs { get; private set; }

        public ContactTypeCollection Types { get; private set; }
    }

    /// <summary>
    /// Probes for services; the probe goes to the WS-Discovery multicast address, or to the address
    /// that the application setting DiscoveryProbeAddress names (e.g. soap.udp://127.0.0.1:3702).
    /// </summary>
    public class ServiceFinder
    {
        private class Probe : IAsyncResult
        {
            private readonly ManualResetEvent done = new ManualResetEvent(false);

            public DiscoveryClient Client;

            public object AsyncState { get; set; }

            public WaitHandle AsyncWaitHandle
            {
                get { return done; }
            }

            public bool CompletedSynchronously
            {
                get { return false; }
            }

            public bool IsCompleted { get; private set; }

            public void Complete()
            {
                IsCompleted = true;
                done.Set();
            }
        }

        public IAsyncResult BeginProbe(MatchCriteria criteria, TimeSpan timeout, int maxResults, IncrementalResultsCallback callback, AsyncCallback finished, object state)
        {
            string address = ConfigurationManager.AppSettings["DiscoveryProbeAddress"];
            UdpDiscoveryEndpoint endpoint = string.IsNullOrEmpty(address)
                ? new UdpDiscoveryEndpoint(DiscoveryVersion.WSDiscovery11)
                : new UdpDiscoveryEndpoint(DiscoveryVersion.WSDiscovery11, new Uri(address));
            Probe probe = new Probe { AsyncState = state, Client = new DiscoveryClient(endpoint) };

            FindCriteria find = new FindCriteria { Duration = timeout, MaxResults = maxResults };
            foreach (XmlQualifiedName type in criteria.Types ?? new ContactTypeCollection())
            {
                find.ContractTypeNames.Add(type);
            }
            foreach (Uri scope in criteria.Scopes ?? new ScopeCollection())
            {
                find.Scopes.Add(scope);
            }

            probe.Client.FindProgressChanged += (sender, e) =>
            {
                if (callback != null)
                {
                    callback(probe, ToServiceProperties(e.EndpointDiscoveryMetadata));
                }
            };
            probe.Client.FindCompleted += (sender, e) =>
            {
                probe.Complete();
                probe.Client.Close();
                if (finished != null)
                {
                    finished(probe);
                }
            };
            probe.Client.FindAsync(find, probe);
            return probe;
        }

        public void CancelProbe(IAsyncResult result)
        {
            Probe probe = (Probe)result;
            if (!probe.IsCompleted)
            {
                probe.Client.CancelAsync(probe);
            }
        }

        private static ServiceProperties ToServiceProperties(EndpointDiscoveryMetadata metadata)
        {
            ServiceProperties properties = new ServiceProperties { EndpointAddress = metadata.Address };
            XmlDocument doc = new XmlDocument();
            foreach (XElement extension in metadata.Extensions)
            {
                properties.AnyElements.Add((XmlElement)doc.ReadNode(extension.CreateReader()));
            }
            foreach (Uri uri in metadata.ListenUris)
            {
                properties.XAddrs.Add(uri);
            }
            foreach (XmlQualifiedName type in metadata.ContractTypeNames)
            {
                properties.Types.Add(type);
            }
            return properties;
        }
    }
}
