namespace M4ConfigNamespace.PlayerControlReference {

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SignId;
        
        public GetZoneListRequestBody() {
        }
        
        public GetZoneListRequestBody(string SignId) {
            this.SignId = SignId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetZoneListResponse", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl" +
            "", Order=0)]
        public GetZoneListResponseBody Body;
        
        public GetZoneListResponse() {
        }
        
        public GetZoneListResponse(GetZoneListResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Zone[] GetZoneListResult;
        
        public GetZoneListResponseBody() {
        }
        
        public GetZoneListResponseBody(Zone[] GetZoneListResult) {
            this.GetZoneListResult = GetZoneListResult;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SignId;
        
        public GetZoneRequestBody() {
        }
        
        public GetZoneRequestBody(string SignId) {
            this.SignId = SignId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetZone", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl" +
            "", Order=0)]
        public GetZoneRequestBody Body;
        
        public GetZoneRequest() {
        }
        
        public GetZoneRequest(GetZoneRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Zone GetZoneResult;
        
        public GetZoneResponseBody() {
        }
        
        public GetZoneResponseBody(Zone GetZoneResult) {
            this.GetZoneResult = GetZoneResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class GetZoneResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetZoneResponse", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl" +
            "", Order=0)]
        public GetZoneResponseBody Body;
        
        public GetZoneResponse() {
        }
        
        public GetZoneResponse(GetZoneResponseBody Body) {
            this.Body = Body;
        }
    }
}
