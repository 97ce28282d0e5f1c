namespace M4ConfigNamespace.PlayerConfigurationReference {
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System;
    using System.ComponentModel;
    
    
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class QueryResourcePropertiesRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public string expression;
        
        public QueryResourcePropertiesRequest() {
        }
        
        public QueryResourcePropertiesRequest(string expression) {
            this.expression = expression;
        }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class QueryResourcePropertiesResponse1 {
        
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse QueryResourcePropertiesResponse;
        
        public QueryResourcePropertiesResponse1() {
        }
        
        public QueryResourcePropertiesResponse1(M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse QueryResourcePropertiesResponse) {
            this.QueryResourcePropertiesResponse = QueryResourcePropertiesResponse;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://standards.privifen.com/ResourceProperties.xsd")]
    public class Delete : object, INotifyPropertyChanged {
        private string expressionField;
        private System.Xml.XmlQualifiedName propertyNameField;
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [XmlAttributeAttribute()]
        public string expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
                this.RaisePropertyChanged("expression");
            }
        }
        
        [XmlAttributeAttribute()]
        public System.Xml.XmlQualifiedName propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
                this.RaisePropertyChanged("propertyName");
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
    public class Update : object, INotifyPropertyChanged {
        private System.Xml.XmlElement anyField;
        private string expressionField;
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
        
        [XmlAttributeAttribute()]
        public string expression {
            get {
                return this.expressionField;
            }
            set {
                this.expressionField = value;
                this.RaisePropertyChanged("expression");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [MessageContractAttribute(WrapperName="setPropertyComponents", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SetResourcePropertiesRequest {
        
        [XmlElementAttribute("Insert", typeof(Insert))]
        [XmlElementAttribute("Update", typeof(Update))]
        [XmlElementAttribute("Delete", typeof(Delete))]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public object[] Items;
        
        public SetResourcePropertiesRequest() {
        }
        
        public SetResourcePropertiesRequest(object[] Items) {
            this.Items = Items;
        }
    }
    
    [MessageContractAttribute(WrapperName="SetResourcePropertiesResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SetResourcePropertiesResponse {
    }
    
    [MessageContractAttribute(WrapperName="propertyDocument", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PutResourcePropertyDocumentRequest {
        
        [MessageBodyMemberAttribute(Namespace="", Order=0)]
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        public PutResourcePropertyDocumentRequest() {
        }
        
        public PutResourcePropertyDocumentRequest(System.Xml.XmlElement Any) {
            this.Any = Any;
        }
    }
    
    [MessageContractAttribute(WrapperName="ResetPlayer", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ResetPlayerRequest {
    }
    
    [MessageContractAttribute(WrapperName="ResetPlayerResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ResetPlayerResponse {
    }
    
    [MessageContractAttribute(WrapperName="ResetMemory", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ResetMemoryRequest {
    }
    
    [MessageContractAttribute(WrapperName="ResetMemoryResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ResetMemoryResponse {
    }
    
    [MessageContractAttribute(WrapperName="Install", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class InstallRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public M4ConfigNamespace.PlayerConfigurationReference.InstallType type;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=1)]
        public string uniqueFilename;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=2)]
        public uint CRC32;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=3)]
        public ushort address;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=4)]
        public bool deleteFile;
        
        public InstallRequest() {
        }
        
        public InstallRequest(M4ConfigNamespace.PlayerConfigurationReference.InstallType type, string uniqueFilename, uint CRC32, ushort address, bool deleteFile) {
            this.type = type;
            this.uniqueFilename = uniqueFilename;
            this.CRC32 = CRC32;
            this.address = address;
            this.deleteFile = deleteFile;
        }
    }
    
    [MessageContractAttribute(WrapperName="InstallResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class InstallResponse {
    }
}
