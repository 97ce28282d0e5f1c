using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace M4ConfigNamespace
{
    public enum CustomTTResult
    {
        ManualTT,
        SkipTT,
        Cancel
    }

    public struct FileStruct
    {
        public string filename;
        public FileType filetype;
    }

    public enum FileType
    {
        DIRECTORY,
        FILE
    }

    public struct M4FirmwareVersion
    {
        public Version Version;
        public Char SelectionStatus;
        public Char Status;
        public Char Error;
	}

    public enum RPNames
    {
        Status,
        Player,
        Config
    }

    public enum StatusFileModes
    {
        TimeDateMode,
        FirmwareMode
    }

    public enum StatusType
    {
        Normal,
        Error,
        Success
    }

    public struct UserPass
    {
        public string username;
        public string password;
    }

    public enum WizardResult
    {
        Finished,
        Canceled,
        Error
    }

    public delegate void WizardReturnEventHandler(object sender, WizardReturnEventArgs e);

    /// <summary>
    /// What a wizard reports when it ends: how it ended and the data its pages filled in.
    /// </summary>
    public class WizardReturnEventArgs : EventArgs
    {
        public WizardReturnEventArgs(WizardResult result, object data)
        {
            Result = result;
            Data = data;
        }

        public WizardResult Result { get; private set; }
        public object Data { get; private set; }
    }

    /// <summary>
    /// One installed package of the controller, as the firmware versions list shows it.
    /// </summary>
    public class ServiceVersion
    {
        public string ServiceName { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
    }
}

namespace M4ConfigNamespace.PlayerConfigurationReference
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://standards.privifen.com/ResourceProperties.wsdl", ConfigurationName="PlayerConfigurationReference.IResourceProperties")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface IResourceProperties
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/GetResourcePropertyDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetResourcePropertyDocumentResponse GetResourcePropertyDocument(GetResourcePropertyDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/GetResourcePropertyDocument", ReplyAction="*")]
        System.IAsyncResult BeginGetResourcePropertyDocument(GetResourcePropertyDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        GetResourcePropertyDocumentResponse EndGetResourcePropertyDocument(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/GetResourcePropertySchema", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetResourcePropertySchemaResponse GetResourcePropertySchema(GetResourcePropertySchemaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/GetResourcePropertySchema", ReplyAction="*")]
        System.IAsyncResult BeginGetResourcePropertySchema(GetResourcePropertySchemaRequest request, System.AsyncCallback callback, object asyncState);
        
        GetResourcePropertySchemaResponse EndGetResourcePropertySchema(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/GetResourceProperty", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetResourcePropertyResponse GetResourceProperty(GetResourcePropertyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/GetResourceProperty", ReplyAction="*")]
        System.IAsyncResult BeginGetResourceProperty(GetResourcePropertyRequest request, System.AsyncCallback callback, object asyncState);
        
        GetResourcePropertyResponse EndGetResourceProperty(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/GetMultipleResourceProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetMultipleResourcePropertiesResponse GetMultipleResourceProperties(GetMultipleResourcePropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/GetMultipleResourceProperties", ReplyAction="*")]
        System.IAsyncResult BeginGetMultipleResourceProperties(GetMultipleResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMultipleResourcePropertiesResponse EndGetMultipleResourceProperties(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/QueryResourceProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        QueryResourcePropertiesResponse1 QueryResourceProperties(QueryResourcePropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/QueryResourceProperties", ReplyAction="*")]
        System.IAsyncResult BeginQueryResourceProperties(QueryResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState);
        
        QueryResourcePropertiesResponse1 EndQueryResourceProperties(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/SetResourceProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SetResourcePropertiesResponse SetResourceProperties(SetResourcePropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/SetResourceProperties", ReplyAction="*")]
        System.IAsyncResult BeginSetResourceProperties(SetResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState);
        
        SetResourcePropertiesResponse EndSetResourceProperties(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/PutResourcePropertyDocument", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PutResourcePropertyDocumentResponse PutResourcePropertyDocument(PutResourcePropertyDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/PutResourcePropertyDocument", ReplyAction="*")]
        System.IAsyncResult BeginPutResourcePropertyDocument(PutResourcePropertyDocumentRequest request, System.AsyncCallback callback, object asyncState);
        
        PutResourcePropertyDocumentResponse EndPutResourcePropertyDocument(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/ResetController", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ResetPlayerResponse ResetPlayer(ResetPlayerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/ResetController", ReplyAction="*")]
        System.IAsyncResult BeginResetPlayer(ResetPlayerRequest request, System.AsyncCallback callback, object asyncState);
        
        ResetPlayerResponse EndResetPlayer(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/ResetControllerMemory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ResetMemoryResponse ResetMemory(ResetMemoryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/ResetControllerMemory", ReplyAction="*")]
        System.IAsyncResult BeginResetMemory(ResetMemoryRequest request, System.AsyncCallback callback, object asyncState);
        
        ResetMemoryResponse EndResetMemory(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action="http://localhost:8080/Install", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        InstallResponse Install(InstallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://localhost:8080/Install", ReplyAction="*")]
        System.IAsyncResult BeginInstall(InstallRequest request, System.AsyncCallback callback, object asyncState);
        
        InstallResponse EndInstall(System.IAsyncResult result);
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://standards.privifen.com/ResourceProperties.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    public enum InstallType
    {
        Pl4Bootload,
        Gamma,
        TranslationTable,
        DebianPackage
    }
}

namespace M4ConfigNamespace.PlayerControlReference
{
    [System.Runtime.Serialization.DataContractAttribute(Name="FaultCodeType", Namespace="http://standards.privifen.com/schemas/playerservices/SoapFaultDetails_1_0.xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum FaultCodeType
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MethodNotSupported,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidParameter,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParameterOutofRange,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FileNotFound,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationError,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TargetNotFound,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IOError,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CryptographicError,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidData,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDenied,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="FileSpecMode", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum FileSpecMode
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UniqueFilename,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BestMatchFilename,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PlayMode", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum PlayMode
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Continuous,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repeat,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectedFrame,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleStep,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PlayState", Namespace="http://standards.privifen.com/schemas/playerservices/playercontrol_1_0.wsdl")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum PlayState
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Playing,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stopped,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused,
    }
}
