#pragma warning disable 1591

namespace M4ConfigNamespace.PlayerConfigurationReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ResourcePropertiesClient : System.ServiceModel.ClientBase<IResourceProperties>, IResourceProperties {
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginGetResourcePropertyDocumentDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndGetResourcePropertyDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onGetResourcePropertyDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginGetResourcePropertySchemaDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndGetResourcePropertySchemaDelegate;
        
        private System.Threading.SendOrPostCallback onGetResourcePropertySchemaCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginGetResourcePropertyDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndGetResourcePropertyDelegate;
        
        private System.Threading.SendOrPostCallback onGetResourcePropertyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginGetMultipleResourcePropertiesDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndGetMultipleResourcePropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onGetMultipleResourcePropertiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginQueryResourcePropertiesDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndQueryResourcePropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onQueryResourcePropertiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginSetResourcePropertiesDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndSetResourcePropertiesDelegate;
        
        private System.Threading.SendOrPostCallback onSetResourcePropertiesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginPutResourcePropertyDocumentDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndPutResourcePropertyDocumentDelegate;
        
        private System.Threading.SendOrPostCallback onPutResourcePropertyDocumentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginResetPlayerDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndResetPlayerDelegate;
        
        private System.Threading.SendOrPostCallback onResetPlayerCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginResetMemoryDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndResetMemoryDelegate;
        
        private System.Threading.SendOrPostCallback onResetMemoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.BeginOperationDelegate onBeginInstallDelegate;
        
        private System.ServiceModel.ClientBase<IResourceProperties>.EndOperationDelegate onEndInstallDelegate;
        
        private System.Threading.SendOrPostCallback onInstallCompletedDelegate;
        
        private System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentCompletedEventArgs> getResourcePropertyDocumentCompletedHandler;
        
        private System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaCompletedEventArgs> getResourcePropertySchemaCompletedHandler;
        
        private System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyCompletedEventArgs> getResourcePropertyCompletedHandler;
        
        private System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesCompletedEventArgs> getMultipleResourcePropertiesCompletedHandler;
        
        private System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesCompletedEventArgs> queryResourcePropertiesCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> setResourcePropertiesCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> putResourcePropertyDocumentCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> resetPlayerCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> resetMemoryCompletedHandler;
        
        private System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> installCompletedHandler;
        
        public ResourcePropertiesClient() {
        }
        
        public ResourcePropertiesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ResourcePropertiesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ResourcePropertiesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ResourcePropertiesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentCompletedEventArgs> GetResourcePropertyDocumentCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getResourcePropertyDocumentCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getResourcePropertyDocumentCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaCompletedEventArgs> GetResourcePropertySchemaCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getResourcePropertySchemaCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getResourcePropertySchemaCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyCompletedEventArgs> GetResourcePropertyCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getResourcePropertyCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getResourcePropertyCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesCompletedEventArgs> GetMultipleResourcePropertiesCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getMultipleResourcePropertiesCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getMultipleResourcePropertiesCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesCompletedEventArgs> QueryResourcePropertiesCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.queryResourcePropertiesCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.queryResourcePropertiesCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetResourcePropertiesCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setResourcePropertiesCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setResourcePropertiesCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> PutResourcePropertyDocumentCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.putResourcePropertyDocumentCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.putResourcePropertyDocumentCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetPlayerCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.resetPlayerCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.resetPlayerCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ResetMemoryCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.resetMemoryCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.resetMemoryCompletedHandler -= value;
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InstallCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.installCompletedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.installCompletedHandler -= value;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.GetResourcePropertyDocument(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest request) {
            return base.Channel.GetResourcePropertyDocument(request);
        }
        
        public System.Xml.XmlElement GetResourcePropertyDocument() {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest();
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).GetResourcePropertyDocument(inValue);
            return retVal.Any;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginGetResourcePropertyDocument(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResourcePropertyDocument(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetResourcePropertyDocument(System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentRequest();
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginGetResourcePropertyDocument(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndGetResourcePropertyDocument(System.IAsyncResult result) {
            return base.Channel.EndGetResourcePropertyDocument(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.XmlElement EndGetResourcePropertyDocument(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndGetResourcePropertyDocument(result);
            return retVal.Any;
        }
        
        private System.IAsyncResult OnBeginGetResourcePropertyDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetResourcePropertyDocument(callback, asyncState);
        }
        
        private object[] OnEndGetResourcePropertyDocument(System.IAsyncResult result) {
            System.Xml.XmlElement retVal = this.EndGetResourcePropertyDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetResourcePropertyDocumentCompleted(object state) {
            if ((this.getResourcePropertyDocumentCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.getResourcePropertyDocumentCompletedHandler(this, new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourcePropertyDocumentAsync() {
            this.GetResourcePropertyDocumentAsync(null);
        }
        
        public void GetResourcePropertyDocumentAsync(object userState) {
            if ((this.onBeginGetResourcePropertyDocumentDelegate == null)) {
                this.onBeginGetResourcePropertyDocumentDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginGetResourcePropertyDocument);
            }
            if ((this.onEndGetResourcePropertyDocumentDelegate == null)) {
                this.onEndGetResourcePropertyDocumentDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndGetResourcePropertyDocument);
            }
            if ((this.onGetResourcePropertyDocumentCompletedDelegate == null)) {
                this.onGetResourcePropertyDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourcePropertyDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginGetResourcePropertyDocumentDelegate, null, this.onEndGetResourcePropertyDocumentDelegate, this.onGetResourcePropertyDocumentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.GetResourcePropertySchema(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest request) {
            return base.Channel.GetResourcePropertySchema(request);
        }
        
        public System.Xml.XmlElement GetResourcePropertySchema() {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest();
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).GetResourcePropertySchema(inValue);
            return retVal.Any;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginGetResourcePropertySchema(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResourcePropertySchema(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetResourcePropertySchema(System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaRequest();
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginGetResourcePropertySchema(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndGetResourcePropertySchema(System.IAsyncResult result) {
            return base.Channel.EndGetResourcePropertySchema(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.XmlElement EndGetResourcePropertySchema(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndGetResourcePropertySchema(result);
            return retVal.Any;
        }
        
        private System.IAsyncResult OnBeginGetResourcePropertySchema(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetResourcePropertySchema(callback, asyncState);
        }
        
        private object[] OnEndGetResourcePropertySchema(System.IAsyncResult result) {
            System.Xml.XmlElement retVal = this.EndGetResourcePropertySchema(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetResourcePropertySchemaCompleted(object state) {
            if ((this.getResourcePropertySchemaCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.getResourcePropertySchemaCompletedHandler(this, new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertySchemaCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourcePropertySchemaAsync() {
            this.GetResourcePropertySchemaAsync(null);
        }
        
        public void GetResourcePropertySchemaAsync(object userState) {
            if ((this.onBeginGetResourcePropertySchemaDelegate == null)) {
                this.onBeginGetResourcePropertySchemaDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginGetResourcePropertySchema);
            }
            if ((this.onEndGetResourcePropertySchemaDelegate == null)) {
                this.onEndGetResourcePropertySchemaDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndGetResourcePropertySchema);
            }
            if ((this.onGetResourcePropertySchemaCompletedDelegate == null)) {
                this.onGetResourcePropertySchemaCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourcePropertySchemaCompleted);
            }
            base.InvokeAsync(this.onBeginGetResourcePropertySchemaDelegate, null, this.onEndGetResourcePropertySchemaDelegate, this.onGetResourcePropertySchemaCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.GetResourceProperty(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest request) {
            return base.Channel.GetResourceProperty(request);
        }
        
        public System.Xml.XmlElement GetResourceProperty(System.Xml.XmlQualifiedName propertyName) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest();
            inValue.propertyName = propertyName;
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).GetResourceProperty(inValue);
            return retVal.Property;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginGetResourceProperty(M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResourceProperty(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetResourceProperty(System.Xml.XmlQualifiedName propertyName, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyRequest();
            inValue.propertyName = propertyName;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginGetResourceProperty(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndGetResourceProperty(System.IAsyncResult result) {
            return base.Channel.EndGetResourceProperty(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.XmlElement EndGetResourceProperty(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndGetResourceProperty(result);
            return retVal.Property;
        }
        
        private System.IAsyncResult OnBeginGetResourceProperty(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Xml.XmlQualifiedName propertyName = ((System.Xml.XmlQualifiedName)(inValues[0]));
            return this.BeginGetResourceProperty(propertyName, callback, asyncState);
        }
        
        private object[] OnEndGetResourceProperty(System.IAsyncResult result) {
            System.Xml.XmlElement retVal = this.EndGetResourceProperty(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetResourcePropertyCompleted(object state) {
            if ((this.getResourcePropertyCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.getResourcePropertyCompletedHandler(this, new M4ConfigNamespace.PlayerConfigurationReference.GetResourcePropertyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetResourcePropertyAsync(System.Xml.XmlQualifiedName propertyName) {
            this.GetResourcePropertyAsync(propertyName, null);
        }
        
        public void GetResourcePropertyAsync(System.Xml.XmlQualifiedName propertyName, object userState) {
            if ((this.onBeginGetResourcePropertyDelegate == null)) {
                this.onBeginGetResourcePropertyDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginGetResourceProperty);
            }
            if ((this.onEndGetResourcePropertyDelegate == null)) {
                this.onEndGetResourcePropertyDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndGetResourceProperty);
            }
            if ((this.onGetResourcePropertyCompletedDelegate == null)) {
                this.onGetResourcePropertyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourcePropertyCompleted);
            }
            base.InvokeAsync(this.onBeginGetResourcePropertyDelegate, new object[] {
                        propertyName}, this.onEndGetResourcePropertyDelegate, this.onGetResourcePropertyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.GetMultipleResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest request) {
            return base.Channel.GetMultipleResourceProperties(request);
        }
        
        public System.Xml.XmlElement[] GetMultipleResourceProperties(System.Xml.XmlQualifiedName[] propertyName) {
            M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest();
            inValue.propertyName = propertyName;
            M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).GetMultipleResourceProperties(inValue);
            return retVal.Property;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginGetMultipleResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMultipleResourceProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMultipleResourceProperties(System.Xml.XmlQualifiedName[] propertyName, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesRequest();
            inValue.propertyName = propertyName;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginGetMultipleResourceProperties(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndGetMultipleResourceProperties(System.IAsyncResult result) {
            return base.Channel.EndGetMultipleResourceProperties(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Xml.XmlElement[] EndGetMultipleResourceProperties(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesResponse retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndGetMultipleResourceProperties(result);
            return retVal.Property;
        }
        
        private System.IAsyncResult OnBeginGetMultipleResourceProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Xml.XmlQualifiedName[] propertyName = ((System.Xml.XmlQualifiedName[])(inValues[0]));
            return this.BeginGetMultipleResourceProperties(propertyName, callback, asyncState);
        }
        
        private object[] OnEndGetMultipleResourceProperties(System.IAsyncResult result) {
            System.Xml.XmlElement[] retVal = this.EndGetMultipleResourceProperties(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMultipleResourcePropertiesCompleted(object state) {
            if ((this.getMultipleResourcePropertiesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.getMultipleResourcePropertiesCompletedHandler(this, new M4ConfigNamespace.PlayerConfigurationReference.GetMultipleResourcePropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMultipleResourcePropertiesAsync(System.Xml.XmlQualifiedName[] propertyName) {
            this.GetMultipleResourcePropertiesAsync(propertyName, null);
        }
        
        public void GetMultipleResourcePropertiesAsync(System.Xml.XmlQualifiedName[] propertyName, object userState) {
            if ((this.onBeginGetMultipleResourcePropertiesDelegate == null)) {
                this.onBeginGetMultipleResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginGetMultipleResourceProperties);
            }
            if ((this.onEndGetMultipleResourcePropertiesDelegate == null)) {
                this.onEndGetMultipleResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndGetMultipleResourceProperties);
            }
            if ((this.onGetMultipleResourcePropertiesCompletedDelegate == null)) {
                this.onGetMultipleResourcePropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMultipleResourcePropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginGetMultipleResourcePropertiesDelegate, new object[] {
                        propertyName}, this.onEndGetMultipleResourcePropertiesDelegate, this.onGetMultipleResourcePropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse1 M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.QueryResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest request) {
            return base.Channel.QueryResourceProperties(request);
        }
        
        public M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse QueryResourceProperties(string expression) {
            M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest();
            inValue.expression = expression;
            M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse1 retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).QueryResourceProperties(inValue);
            return retVal.QueryResourcePropertiesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginQueryResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryResourceProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginQueryResourceProperties(string expression, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesRequest();
            inValue.expression = expression;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginQueryResourceProperties(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse1 M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndQueryResourceProperties(System.IAsyncResult result) {
            return base.Channel.EndQueryResourceProperties(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse EndQueryResourceProperties(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse1 retVal = ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndQueryResourceProperties(result);
            return retVal.QueryResourcePropertiesResponse;
        }
        
        private System.IAsyncResult OnBeginQueryResourceProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string expression = ((string)(inValues[0]));
            return this.BeginQueryResourceProperties(expression, callback, asyncState);
        }
        
        private object[] OnEndQueryResourceProperties(System.IAsyncResult result) {
            M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesResponse retVal = this.EndQueryResourceProperties(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryResourcePropertiesCompleted(object state) {
            if ((this.queryResourcePropertiesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.queryResourcePropertiesCompletedHandler(this, new M4ConfigNamespace.PlayerConfigurationReference.QueryResourcePropertiesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryResourcePropertiesAsync(string expression) {
            this.QueryResourcePropertiesAsync(expression, null);
        }
        
        public void QueryResourcePropertiesAsync(string expression, object userState) {
            if ((this.onBeginQueryResourcePropertiesDelegate == null)) {
                this.onBeginQueryResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginQueryResourceProperties);
            }
            if ((this.onEndQueryResourcePropertiesDelegate == null)) {
                this.onEndQueryResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndQueryResourceProperties);
            }
            if ((this.onQueryResourcePropertiesCompletedDelegate == null)) {
                this.onQueryResourcePropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryResourcePropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginQueryResourcePropertiesDelegate, new object[] {
                        expression}, this.onEndQueryResourcePropertiesDelegate, this.onQueryResourcePropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.SetResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest request) {
            return base.Channel.SetResourceProperties(request);
        }
        
        public void SetResourceProperties(object[] Items) {
            M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest();
            inValue.Items = Items;
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).SetResourceProperties(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginSetResourceProperties(M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetResourceProperties(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetResourceProperties(object[] Items, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesRequest();
            inValue.Items = Items;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginSetResourceProperties(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.SetResourcePropertiesResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndSetResourceProperties(System.IAsyncResult result) {
            return base.Channel.EndSetResourceProperties(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndSetResourceProperties(System.IAsyncResult result) {
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndSetResourceProperties(result);
        }
        
        private System.IAsyncResult OnBeginSetResourceProperties(object[] inValues, System.AsyncCallback callback, object asyncState) {
            object[] Items = ((object[])(inValues[0]));
            return this.BeginSetResourceProperties(Items, callback, asyncState);
        }
        
        private object[] OnEndSetResourceProperties(System.IAsyncResult result) {
            this.EndSetResourceProperties(result);
            return null;
        }
        
        private void OnSetResourcePropertiesCompleted(object state) {
            if ((this.setResourcePropertiesCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.setResourcePropertiesCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetResourcePropertiesAsync(object[] Items) {
            this.SetResourcePropertiesAsync(Items, null);
        }
        
        public void SetResourcePropertiesAsync(object[] Items, object userState) {
            if ((this.onBeginSetResourcePropertiesDelegate == null)) {
                this.onBeginSetResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginSetResourceProperties);
            }
            if ((this.onEndSetResourcePropertiesDelegate == null)) {
                this.onEndSetResourcePropertiesDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndSetResourceProperties);
            }
            if ((this.onSetResourcePropertiesCompletedDelegate == null)) {
                this.onSetResourcePropertiesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetResourcePropertiesCompleted);
            }
            base.InvokeAsync(this.onBeginSetResourcePropertiesDelegate, new object[] {
                        Items}, this.onEndSetResourcePropertiesDelegate, this.onSetResourcePropertiesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.PutResourcePropertyDocument(M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest request) {
            return base.Channel.PutResourcePropertyDocument(request);
        }
        
        public void PutResourcePropertyDocument(System.Xml.XmlElement Any) {
            M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest();
            inValue.Any = Any;
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).PutResourcePropertyDocument(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginPutResourcePropertyDocument(M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPutResourcePropertyDocument(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginPutResourcePropertyDocument(System.Xml.XmlElement Any, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentRequest();
            inValue.Any = Any;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginPutResourcePropertyDocument(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.PutResourcePropertyDocumentResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndPutResourcePropertyDocument(System.IAsyncResult result) {
            return base.Channel.EndPutResourcePropertyDocument(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndPutResourcePropertyDocument(System.IAsyncResult result) {
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndPutResourcePropertyDocument(result);
        }
        
        private System.IAsyncResult OnBeginPutResourcePropertyDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Xml.XmlElement Any = ((System.Xml.XmlElement)(inValues[0]));
            return this.BeginPutResourcePropertyDocument(Any, callback, asyncState);
        }
        
        private object[] OnEndPutResourcePropertyDocument(System.IAsyncResult result) {
            this.EndPutResourcePropertyDocument(result);
            return null;
        }
        
        private void OnPutResourcePropertyDocumentCompleted(object state) {
            if ((this.putResourcePropertyDocumentCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.putResourcePropertyDocumentCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PutResourcePropertyDocumentAsync(System.Xml.XmlElement Any) {
            this.PutResourcePropertyDocumentAsync(Any, null);
        }
        
        public void PutResourcePropertyDocumentAsync(System.Xml.XmlElement Any, object userState) {
            if ((this.onBeginPutResourcePropertyDocumentDelegate == null)) {
                this.onBeginPutResourcePropertyDocumentDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginPutResourcePropertyDocument);
            }
            if ((this.onEndPutResourcePropertyDocumentDelegate == null)) {
                this.onEndPutResourcePropertyDocumentDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndPutResourcePropertyDocument);
            }
            if ((this.onPutResourcePropertyDocumentCompletedDelegate == null)) {
                this.onPutResourcePropertyDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPutResourcePropertyDocumentCompleted);
            }
            base.InvokeAsync(this.onBeginPutResourcePropertyDocumentDelegate, new object[] {
                        Any}, this.onEndPutResourcePropertyDocumentDelegate, this.onPutResourcePropertyDocumentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.ResetPlayer(M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest request) {
            return base.Channel.ResetPlayer(request);
        }
        
        public void ResetPlayer() {
            M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest();
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).ResetPlayer(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginResetPlayer(M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetPlayer(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetPlayer(System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerRequest();
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginResetPlayer(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.ResetPlayerResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndResetPlayer(System.IAsyncResult result) {
            return base.Channel.EndResetPlayer(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetPlayer(System.IAsyncResult result) {
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndResetPlayer(result);
        }
        
        private System.IAsyncResult OnBeginResetPlayer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginResetPlayer(callback, asyncState);
        }
        
        private object[] OnEndResetPlayer(System.IAsyncResult result) {
            this.EndResetPlayer(result);
            return null;
        }
        
        private void OnResetPlayerCompleted(object state) {
            if ((this.resetPlayerCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.resetPlayerCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetPlayerAsync() {
            this.ResetPlayerAsync(null);
        }
        
        public void ResetPlayerAsync(object userState) {
            if ((this.onBeginResetPlayerDelegate == null)) {
                this.onBeginResetPlayerDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginResetPlayer);
            }
            if ((this.onEndResetPlayerDelegate == null)) {
                this.onEndResetPlayerDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndResetPlayer);
            }
            if ((this.onResetPlayerCompletedDelegate == null)) {
                this.onResetPlayerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetPlayerCompleted);
            }
            base.InvokeAsync(this.onBeginResetPlayerDelegate, null, this.onEndResetPlayerDelegate, this.onResetPlayerCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.ResetMemory(M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest request) {
            return base.Channel.ResetMemory(request);
        }
        
        public void ResetMemory() {
            M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest();
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).ResetMemory(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginResetMemory(M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginResetMemory(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginResetMemory(System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryRequest();
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginResetMemory(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.ResetMemoryResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndResetMemory(System.IAsyncResult result) {
            return base.Channel.EndResetMemory(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndResetMemory(System.IAsyncResult result) {
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndResetMemory(result);
        }
        
        private System.IAsyncResult OnBeginResetMemory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginResetMemory(callback, asyncState);
        }
        
        private object[] OnEndResetMemory(System.IAsyncResult result) {
            this.EndResetMemory(result);
            return null;
        }
        
        private void OnResetMemoryCompleted(object state) {
            if ((this.resetMemoryCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.resetMemoryCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ResetMemoryAsync() {
            this.ResetMemoryAsync(null);
        }
        
        public void ResetMemoryAsync(object userState) {
            if ((this.onBeginResetMemoryDelegate == null)) {
                this.onBeginResetMemoryDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginResetMemory);
            }
            if ((this.onEndResetMemoryDelegate == null)) {
                this.onEndResetMemoryDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndResetMemory);
            }
            if ((this.onResetMemoryCompletedDelegate == null)) {
                this.onResetMemoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnResetMemoryCompleted);
            }
            base.InvokeAsync(this.onBeginResetMemoryDelegate, null, this.onEndResetMemoryDelegate, this.onResetMemoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.InstallResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.Install(M4ConfigNamespace.PlayerConfigurationReference.InstallRequest request) {
            return base.Channel.Install(request);
        }
        
        public void Install(M4ConfigNamespace.PlayerConfigurationReference.InstallType type, string uniqueFilename, uint CRC32, ushort address, bool deleteFile) {
            M4ConfigNamespace.PlayerConfigurationReference.InstallRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.InstallRequest();
            inValue.type = type;
            inValue.uniqueFilename = uniqueFilename;
            inValue.CRC32 = CRC32;
            inValue.address = address;
            inValue.deleteFile = deleteFile;
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).Install(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.BeginInstall(M4ConfigNamespace.PlayerConfigurationReference.InstallRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInstall(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginInstall(M4ConfigNamespace.PlayerConfigurationReference.InstallType type, string uniqueFilename, uint CRC32, ushort address, bool deleteFile, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.InstallRequest inValue = new M4ConfigNamespace.PlayerConfigurationReference.InstallRequest();
            inValue.type = type;
            inValue.uniqueFilename = uniqueFilename;
            inValue.CRC32 = CRC32;
            inValue.address = address;
            inValue.deleteFile = deleteFile;
            return ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).BeginInstall(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        M4ConfigNamespace.PlayerConfigurationReference.InstallResponse M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties.EndInstall(System.IAsyncResult result) {
            return base.Channel.EndInstall(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void EndInstall(System.IAsyncResult result) {
            ((M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties)(this)).EndInstall(result);
        }
        
        private System.IAsyncResult OnBeginInstall(object[] inValues, System.AsyncCallback callback, object asyncState) {
            M4ConfigNamespace.PlayerConfigurationReference.InstallType type = ((M4ConfigNamespace.PlayerConfigurationReference.InstallType)(inValues[0]));
            string uniqueFilename = ((string)(inValues[1]));
            uint CRC32 = ((uint)(inValues[2]));
            ushort address = ((ushort)(inValues[3]));
            bool deleteFile = ((bool)(inValues[4]));
            return this.BeginInstall(type, uniqueFilename, CRC32, address, deleteFile, callback, asyncState);
        }
        
        private object[] OnEndInstall(System.IAsyncResult result) {
            this.EndInstall(result);
            return null;
        }
        
        private void OnInstallCompleted(object state) {
            if ((this.installCompletedHandler != null)) {
                System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.InvokeAsyncCompletedEventArgs)(state));
                this.installCompletedHandler(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InstallAsync(M4ConfigNamespace.PlayerConfigurationReference.InstallType type, string uniqueFilename, uint CRC32, ushort address, bool deleteFile) {
            this.InstallAsync(type, uniqueFilename, CRC32, address, deleteFile, null);
        }
        
        public void InstallAsync(M4ConfigNamespace.PlayerConfigurationReference.InstallType type, string uniqueFilename, uint CRC32, ushort address, bool deleteFile, object userState) {
            if ((this.onBeginInstallDelegate == null)) {
                this.onBeginInstallDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.BeginOperationDelegate(this.OnBeginInstall);
            }
            if ((this.onEndInstallDelegate == null)) {
                this.onEndInstallDelegate = new System.ServiceModel.ClientBase<M4ConfigNamespace.PlayerConfigurationReference.IResourceProperties>.EndOperationDelegate(this.OnEndInstall);
            }
            if ((this.onInstallCompletedDelegate == null)) {
                this.onInstallCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInstallCompleted);
            }
            base.InvokeAsync(this.onBeginInstallDelegate, new object[] {
                        type,
                        uniqueFilename,
                        CRC32,
                        address,
                        deleteFile}, this.onEndInstallDelegate, this.onInstallCompletedDelegate, userState);
        }
    }
}
