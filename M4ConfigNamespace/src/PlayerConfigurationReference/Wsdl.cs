namespace M4ConfigNamespace.PlayerConfigurationReference {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResourcePropertyDocumentResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    public class GetResourcePropertyDocumentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        public GetResourcePropertyDocumentResponse() {
        }
        
        public GetResourcePropertyDocumentResponse(System.Xml.XmlElement Any) {
            this.Any = Any;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResourcePropertySchemaResponse", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    public class GetResourcePropertySchemaResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        public GetResourcePropertySchemaResponse() {
        }
        
        public GetResourcePropertySchemaResponse(System.Xml.XmlElement Any) {
            this.Any = Any;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetResourcePropertyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public System.Xml.XmlQualifiedName propertyName;

        public GetResourcePropertyRequest() {
        }
        
        public GetResourcePropertyRequest(System.Xml.XmlQualifiedName propertyName) {
            this.propertyName = propertyName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetResourcePropertyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        public System.Xml.XmlElement Property;

        public GetResourcePropertyResponse() {
        }
        
        public GetResourcePropertyResponse(System.Xml.XmlElement Property) {
            this.Property = Property;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="propertyNames", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    public class GetMultipleResourcePropertiesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("propertyName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlQualifiedName[] propertyName;

        public GetMultipleResourcePropertiesRequest() {
        }
        
        public GetMultipleResourcePropertiesRequest(System.Xml.XmlQualifiedName[] propertyName) {
            this.propertyName = propertyName;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Properties", WrapperNamespace="http://standards.privifen.com/ResourceProperties.xsd", IsWrapped=true)]
    public class GetMultipleResourcePropertiesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Property", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement[] Property;

        public GetMultipleResourcePropertiesResponse() {
        }
        
        public GetMultipleResourcePropertiesResponse(System.Xml.XmlElement[] Property) {
            this.Property = Property;
        }
    }
}
