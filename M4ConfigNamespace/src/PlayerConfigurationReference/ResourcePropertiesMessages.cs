namespace M4ConfigNamespace.PlayerConfigurationReference {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System;
    using System.ComponentModel;
    
    [MessageContractAttribute(WrapperName="GetResourcePropertyDocument", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetResourcePropertyDocumentRequest {
    }
    
    [MessageContractAttribute(WrapperName="GetResourcePropertySchema", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetResourcePropertySchemaRequest {
    }
    
    [MessageContractAttribute(WrapperName="PutResourcePropertyDocumentResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PutResourcePropertyDocumentResponse {
    }
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.privifen.com/ResourceProperties.xsd")]
    public class QueryResourcePropertiesResponse : object, INotifyPropertyChanged {
        private System.Xml.XmlNode[] nodesField;
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [XmlTextAttribute()]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlNode[] Nodes {
            get {
                return this.nodesField;
            }
            set {
                this.nodesField = value;
                this.RaisePropertyChanged("Nodes");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.privifen.com/ResourceProperties.xsd")]
    public class Insert {
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetResourcePropertyDocumentCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetResourcePropertyDocumentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Xml.XmlElement Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetResourcePropertySchemaCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetResourcePropertySchemaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Xml.XmlElement Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetResourcePropertyCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetResourcePropertyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Xml.XmlElement Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlElement)(this.results[0]));
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetMultipleResourcePropertiesCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetMultipleResourcePropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Xml.XmlElement[] Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlElement[])(this.results[0]));
            }
        }
    }
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class QueryResourcePropertiesCompletedEventArgs : AsyncCompletedEventArgs {
        
        private object[] results;
        
        public QueryResourcePropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse)(this.results[0]));
            }
        }
    }
}
